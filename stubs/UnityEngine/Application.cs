// A stand-in of the Unity engine: levels, the frame loop, time, input, the recorded GUI and the
// small static services the scripts call.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Application
	{
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Object> toDestroy = new List<Object>();
		static List<MonoBehaviour> toAwake;
		static List<KeyValuePair<string, Action>> levels = new List<KeyValuePair<string, Action>>();
		static int pendingLevel = -1;
		
		public static string loadedLevelName;
		/// <summary>
		/// The stand-in's own: set by Quit, read by the host.
		/// </summary>
		public static bool hasQuit;
		
		/// <summary>
		/// The stand-in's own: the host registers each level's builder, in build order.
		/// </summary>
		public static void addLevel(string levelName, Action build)
		{
			levels.Add(new KeyValuePair<string, Action>(levelName, build));
		}
		
		public static void LoadLevel(string levelName)
		{
			pendingLevel = levels.FindIndex(l => l.Key == levelName);
			if(pendingLevel < 0) Debug.Log("Level '" + levelName + "' is not in the build");
		}
		
		public static void LoadLevel(int index) { pendingLevel = index; }
		
		public static void Quit() { hasQuit = true; }
		
		internal static void awake(MonoBehaviour b)
		{
			if(toAwake != null) toAwake.Add(b);
			else if(!b.awoken)
			{
				b.awoken = true;
				b.call("Awake");
			}
		}
		
		static void send(string message)
		{
			foreach(GameObject go in objects.ToArray())
			{
				if(!go.active || go.destroyed) continue;
				foreach(Component c in go.components.ToArray())
				{
					MonoBehaviour b = c as MonoBehaviour;
					if(b == null || !b.enabled || !go.active) continue;
					if(message == "Start")
					{
						if(b.started) continue;
						b.started = true;
					}
					else if(!b.started) continue;
					b.call(message);
				}
			}
		}
		
		/// <summary>
		/// The stand-in's own: one frame, as the engine runs it 50 times a second.
		/// </summary>
		public static void runFrame()
		{
			Input.beginFrame();
			Time.deltaTime = 0.02f*Time.timeScale;
			send("Start");
			if(Time.timeScale > 0)
			{
				send("FixedUpdate");
				Physics.step();
			}
			send("Update");
			send("LateUpdate");
			GUI.drawing = new List<string>();
			send("OnGUI");
			GUI.drawn = GUI.drawing;
			GUI.click = null;
			foreach(Object o in toDestroy.ToArray()) destroyNow(o);
			toDestroy.Clear();
			Time.realtimeSinceStartup += 0.02f;
			if(pendingLevel >= 0) load();
		}
		
		static void destroyNow(Object o)
		{
			if(o.destroyed) return;
			o.destroyed = true;
			Component c = o as Component;
			if(c != null)
			{
				c.owner.components.Remove(c);
				return;
			}
			GameObject go = (GameObject)o;
			foreach(Component comp in go.components) comp.destroyed = true;
			foreach(Transform child in go.transform.children.ToArray()) destroyNow(child.gameObject);
			go.transform.setParent(null);
			objects.Remove(go);
		}
		
		static void load()
		{
			int index = pendingLevel;
			pendingLevel = -1;
			foreach(GameObject go in objects.ToArray())
			{
				if(go.transform.parent == null && !go.kept) destroyNow(go);
			}
			loadedLevelName = levels[index].Key;
			GUI.drawn = new List<string>();
			toAwake = new List<MonoBehaviour>();
			levels[index].Value();
			List<MonoBehaviour> built = toAwake;
			toAwake = null;
			foreach(MonoBehaviour b in built) awake(b);
		}
	}
	
	public static class Time
	{
		public static float timeScale = 1f;
		public static float deltaTime = 0.02f;
		public static float realtimeSinceStartup;
	}
	
	public static class Screen
	{
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
	}
	
	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}
	
	public static class Random
	{
		static System.Random generator = new System.Random();
		
		public static int seed { set { generator = new System.Random(value); } }
		public static float value { get { return (float)generator.NextDouble(); } }
	}
	
	public static class Input
	{
		static Dictionary<string, float> axes = new Dictionary<string, float>();
		static HashSet<string> held = new HashSet<string>(), wasHeld = new HashSet<string>();
		static HashSet<string> down = new HashSet<string>(), up = new HashSet<string>();
		
		public static float GetAxis(string axisName) { float v; return axes.TryGetValue(axisName, out v) ? v : 0f; }
		public static bool GetButton(string buttonName) { return held.Contains(buttonName); }
		public static bool GetButtonDown(string buttonName) { return down.Contains(buttonName); }
		public static bool GetButtonUp(string buttonName) { return up.Contains(buttonName); }
		
		/// <summary>
		/// The stand-in's own: the host moves an axis, holds or lets go of a button.
		/// </summary>
		public static void setAxis(string axisName, float v) { axes[axisName] = v; }
		public static void press(string buttonName) { held.Add(buttonName); }
		public static void release(string buttonName) { held.Remove(buttonName); }
		
		internal static void beginFrame()
		{
			down = new HashSet<string>(held);
			down.ExceptWith(wasHeld);
			up = new HashSet<string>(wasHeld);
			up.ExceptWith(held);
			wasHeld = new HashSet<string>(held);
		}
	}
	
	/// <summary>
	/// Records what the scripts draw in a frame; the host reads it back and clicks buttons by label.
	/// </summary>
	public static class GUI
	{
		internal static List<string> drawing = new List<string>();
		/// <summary>
		/// The stand-in's own: what the last frame drew, and the label the host clicks in the next.
		/// </summary>
		public static List<string> drawn = new List<string>();
		public static string click;
		
		public static void Box(Rect position, string text) { drawing.Add("box: " + text); }
		
		public static bool Button(Rect position, string text)
		{
			// A button past the screen's right or bottom edge is neither seen nor clicked.
			if(position.x >= Screen.width || position.y >= Screen.height) return false;
			drawing.Add("button: " + text);
			return text == click;
		}
		
		public static void DrawTexture(Rect position, Texture image) { drawing.Add("movie: " + image.name); }
	}
}
