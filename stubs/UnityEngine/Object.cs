// A stand-in of the Unity engine: objects, game objects, components, transforms and scripts.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
	
	public class Object
	{
		public string name;
		internal bool destroyed;
		
		/// <summary>
		/// The stand-in's own: objects made while this is set are prefab templates, in no level.
		/// </summary>
		public static bool prefabMode;
		
		static bool isNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
		
		public static bool operator ==(Object a, Object b) { return isNull(a) ? isNull(b) : !isNull(b) && ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
		
		public static void Destroy(Object o)
		{
			if(o != null) Application.toDestroy.Add(o);
		}
		
		public static void DontDestroyOnLoad(Object o)
		{
			GameObject go = o is Component ? ((Component)o).gameObject : (GameObject)o;
			go.kept = true;
		}
		
		/// <summary>
		/// Clones the object and its children; references into the clone are pointed at the clone's
		/// own parts, the rest stay as they are.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = clone((GameObject)original, map);
			foreach(KeyValuePair<Object, Object> pair in map)
			{
				// Only public instance fields are copied, with references into the original
				// pointed at the clone. A cloned component's private fields keep what its
				// constructor sets, unlike Unity, which also copies private fields marked
				// SerializeField.
				if(!(pair.Key is Component) || pair.Key is Transform) continue;
				foreach(FieldInfo f in pair.Key.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
				{
					f.SetValue(pair.Value, remap(f.GetValue(pair.Key), map));
				}
			}
			copy.transform.localPosition = position;
			copy.transform.localRotation = rotation;
			foreach(Object o in map.Values)
			{
				// Awake runs on every cloned script even when the copy is inactive, unlike Unity,
				// which waits until the object is activated.
				if(o is MonoBehaviour) Application.awake((MonoBehaviour)o);
			}
			return copy;
		}
		
		static GameObject clone(GameObject o, Dictionary<Object, Object> map)
		{
			GameObject c = new GameObject(o.name);
			c.layer = o.layer;
			c.active = o.active;
			map[o] = c;
			map[o.transform] = c.transform;
			c.transform.localPosition = o.transform.localPosition;
			c.transform.localRotation = o.transform.localRotation;
			c.transform.localScale = o.transform.localScale;
			foreach(Component comp in o.components)
			{
				if(comp is Transform) continue;
				map[comp] = c.attach((Component)Activator.CreateInstance(comp.GetType()));
			}
			foreach(Transform child in o.transform.children)
			{
				clone(child.gameObject, map).transform.setParent(c.transform);
			}
			return c;
		}
		
		static object remap(object value, Dictionary<Object, Object> map)
		{
			Object o = value as Object;
			if(!ReferenceEquals(o, null)) return map.ContainsKey(o) ? map[o] : o;
			Array a = value as Array;
			if(a == null || !typeof(Object).IsAssignableFrom(a.GetType().GetElementType())) return value;
			Array copy = (Array)a.Clone();
			for(int i = 0; i < a.Length; i++) copy.SetValue(remap(a.GetValue(i), map), i);
			return copy;
		}
		
		/// <summary>
		/// The live, active objects holding a T; the host reads the screen through it.
		/// </summary>
		public static T[] FindObjectsOfType<T>() where T : Component
		{
			List<T> found = new List<T>();
			foreach(GameObject go in Application.objects)
			{
				// Only the first T on each object is found, unlike Unity, which returns every
				// matching component, so an object with two of them shows only one.
				T t = go.active ? go.GetComponent<T>() : null;
				if(t != null) found.Add(t);
			}
			return found.ToArray();
		}
	}
	
	public sealed class GameObject : Object
	{
		public int layer;
		internal bool active = true;
		internal bool kept;
		internal bool template;
		internal List<Component> components = new List<Component>();
		public readonly Transform transform;
		
		public GameObject(string _name)
		{
			name = _name;
			template = prefabMode;
			transform = (Transform)attach(new Transform());
			if(!template) Application.objects.Add(this);
		}
		
		internal Component attach(Component c)
		{
			c.owner = this;
			components.Add(c);
			return c;
		}
		
		public T AddComponent<T>() where T : Component, new()
		{
			return (T)AddComponent(typeof(T));
		}
		
		public Component AddComponent(string type)
		{
			foreach(Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type t = a.GetType(type);
				if(t != null) return AddComponent(t);
			}
			return null;
		}
		
		Component AddComponent(Type t)
		{
			Component c = attach((Component)Activator.CreateInstance(t));
			// Awake is not held back for an inactive object here, unlike Unity.
			if(c is MonoBehaviour && !template) Application.awake((MonoBehaviour)c);
			return c;
		}
		
		public T GetComponent<T>() where T : Component
		{
			foreach(Component c in components)
			{
				if(c is T && !c.destroyed) return (T)c;
			}
			return null;
		}
		
		public Component GetComponent(string type)
		{
			foreach(Component c in components)
			{
				if(c.GetType().Name == type && !c.destroyed) return c;
			}
			return null;
		}
		
		public T GetComponentInChildren<T>() where T : Component
		{
			T[] all = GetComponentsInChildren<T>();
			return all.Length > 0 ? all[0] : null;
		}
		
		public T[] GetComponentsInChildren<T>() where T : Component
		{
			List<T> found = new List<T>();
			collect(found);
			return found.ToArray();
		}
		
		void collect<T>(List<T> found) where T : Component
		{
			if(!active) return;
			foreach(Component c in components)
			{
				if(c is T && !c.destroyed) found.Add((T)c);
			}
			foreach(Transform child in transform.children) child.gameObject.collect(found);
		}
		
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			if(!active || destroyed) return;
			bool received = false;
			foreach(Component c in components.ToArray())
			{
				if(c is MonoBehaviour && !c.destroyed) received |= ((MonoBehaviour)c).call(methodName, value);
			}
			if(!received && options == SendMessageOptions.RequireReceiver) Debug.Log("SendMessage " + methodName + " has no receiver!");
		}
		
		public void SetActiveRecursively(bool state)
		{
			active = state;
			foreach(Transform child in transform.children) child.gameObject.SetActiveRecursively(state);
		}
		
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Light light { get { return GetComponent<Light>(); } }
	}
	
	public class Component : Object
	{
		internal GameObject owner;
		
		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		
		public T GetComponent<T>() where T : Component { return owner.GetComponent<T>(); }
		public Component GetComponent(string type) { return owner.GetComponent(type); }
		public T GetComponentInChildren<T>() where T : Component { return owner.GetComponentInChildren<T>(); }
		
		public Rigidbody rigidbody { get { return owner.rigidbody; } }
		public AudioSource audio { get { return owner.audio; } }
		public Renderer renderer { get { return owner.renderer; } }
		public Light light { get { return owner.light; } }
	}
	
	public class Behaviour : Component
	{
		public bool enabled = true;
	}
	
	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;
		
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		
		/// <summary>
		/// Runs the script's own method of that name, private or declared on a base class.
		/// </summary>
		internal bool call(string methodName, object value = null)
		{
			Type type = GetType();
			MethodInfo m;
			if(!methods.TryGetValue((type, methodName), out m))
			{
				for(Type t = type; m == null && t != typeof(MonoBehaviour); t = t.BaseType)
				{
					m = t.GetMethod(methodName, BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				}
				methods[(type, methodName)] = m;
			}
			if(m == null) return false;
			m.Invoke(this, m.GetParameters().Length == 0 ? null : new object[] { value });
			return true;
		}
	}
	
	public class Transform : Component
	{
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				setParent(value);
				// World position and rotation are kept but localScale is left unchanged, unlike
				// Unity, which also adjusts the local scale to keep the world scale.
				position = p;
				rotation = r;
			}
		}
		
		internal void setParent(Transform p)
		{
			if(!ReferenceEquals(parentTransform, null)) parentTransform.children.Remove(this);
			parentTransform = p;
			if(!ReferenceEquals(p, null)) p.children.Add(this);
		}
		
		Vector3 transformPoint(Vector3 p)
		{
			Vector3 q = localPosition + localRotation*Vector3.Scale(localScale, p);
			return parentTransform == null ? q : parentTransform.transformPoint(q);
		}
		
		Vector3 inverseTransformPoint(Vector3 w)
		{
			Vector3 q = Quaternion.Inverse(localRotation)*((parentTransform == null ? w : parentTransform.inverseTransformPoint(w)) - localPosition);
			return new Vector3(q.x/localScale.x, q.y/localScale.y, q.z/localScale.z);
		}
		
		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.transformPoint(localPosition); }
			set { localPosition = parentTransform == null ? value : parentTransform.inverseTransformPoint(value); }
		}
		
		public Quaternion rotation
		{
			get { return parentTransform == null ? localRotation : parentTransform.rotation*localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation)*value; }
		}
		
		internal Vector3 lossyScale
		{
			get { return parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale); }
		}
		
		public Vector3 localEulerAngles
		{
			get { return localRotation.eulerAngles; }
			set { localRotation = Quaternion.Euler(value); }
		}
		
		public Vector3 forward { get { return rotation*Vector3.forward; } }
		public Vector3 up { get { return rotation*Vector3.up; } }
		
		public void Rotate(Vector3 eulerAngles) { localRotation = localRotation*Quaternion.Euler(eulerAngles); }
		public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z)); }
		public void Rotate(Vector3 axis, float angle) { localRotation = localRotation*Quaternion.AngleAxis(angle, axis); }
		
		public Vector3 InverseTransformDirection(Vector3 direction) { return Quaternion.Inverse(rotation)*direction; }
		
		public Transform Find(string path)
		{
			Transform t = this;
			foreach(string part in path.Split('/'))
			{
				t = t.children.Find(c => c.gameObject.name == part);
				if(t == null) return null;
			}
			return t;
		}
	}
}
