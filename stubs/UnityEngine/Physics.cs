// A stand-in of the Unity engine: rigidbodies, sphere colliders and the contacts between them.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Only two of Unity's four force modes; Acceleration and Impulse are missing.
	/// </summary>
	public enum ForceMode { Force, VelocityChange }
	
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public float mass = 1f;
		public float drag;
		public float angularDrag = 0.05f;
		
		public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
		{
			// Force is scaled by the frame's Time.deltaTime and applied at once, where Unity
			// applies it over the fixed physics step.
			velocity += mode == ForceMode.VelocityChange ? force : force/mass*Time.deltaTime;
		}
		
		public void AddRelativeForce(Vector3 force) { AddForce(transform.rotation*force); }
		
		/// <summary>
		/// Turned into angular velocity through the inertia of a solid sphere of the body's collider.
		/// </summary>
		public void AddRelativeTorque(Vector3 torque)
		{
			Collider c = GetComponent<Collider>();
			float r = c == null ? 1f : c.worldRadius;
			angularVelocity += transform.rotation*torque/(0.4f*mass*r*r)*Time.deltaTime;
		}
		
		internal void move(float dt)
		{
			velocity *= Math.Max(0f, 1f - drag*dt);
			angularVelocity *= Math.Max(0f, 1f - angularDrag*dt);
			transform.position += velocity*dt;
			float turn = angularVelocity.magnitude*dt*180f/(float)Math.PI;
			if(turn > 0) transform.rotation = Quaternion.AngleAxis(turn, angularVelocity)*transform.rotation;
		}
	}
	
	/// <summary>
	/// A sphere of radius (times the object's scale) around its object, moving with the Rigidbody on
	/// its object or the nearest parent's.
	/// </summary>
	public class Collider : Component
	{
		/// <summary>
		/// Unity's base Collider has no radius; here every collider is a sphere, as Unity's
		/// SphereCollider is.
		/// </summary>
		public float radius = 0.5f;
		internal Rigidbody body;
		internal Vector3 before, after;
		internal float size;
		
		internal float worldRadius
		{
			get
			{
				Vector3 s = transform.lossyScale;
				return radius*Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z)));
			}
		}
	}
	
	public struct ContactPoint
	{
		public Vector3 point;
		public Vector3 normal;
		public Collider otherCollider;
	}
	
	public class Collision
	{
		public ContactPoint[] contacts;
	}
	
	public static class Physics
	{
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		
		/// <summary>
		/// Contacts are only reported: unlike Unity, bodies are never pushed apart nor their
		/// velocities changed, and layers are not consulted, where Unity's collision matrix can
		/// skip pairs.
		/// </summary>
		internal static void step()
		{
			float dt = Time.deltaTime;
			List<Collider> colliders = new List<Collider>();
			List<Rigidbody> bodies = new List<Rigidbody>();
			foreach(GameObject go in Application.objects)
			{
				if(!go.active) continue;
				foreach(Component c in go.components)
				{
					if(c is Rigidbody) bodies.Add((Rigidbody)c);
					else if(c is Collider) colliders.Add((Collider)c);
				}
			}
			foreach(Collider c in colliders)
			{
				c.before = c.transform.position;
				c.body = null;
				for(Transform t = c.transform; t != null && c.body == null; t = t.parent) c.body = t.gameObject.rigidbody;
			}
			foreach(Rigidbody b in bodies) b.move(dt);
			foreach(Collider c in colliders)
			{
				c.after = c.transform.position;
				c.size = c.worldRadius;
			}
			
			foreach((Collider a, Collider b) in new List<(Collider, Collider)>(touching))
			{
				if(a == null || b == null || !a.gameObject.active || !b.gameObject.active)
				{
					touching.Remove((a, b));
				}
				else if((a.after - b.after).magnitude < a.size + b.size)
				{
					report("OnCollisionStay", a, b, a.after, b.after);
				}
				else
				{
					touching.Remove((a, b));
					report("OnCollisionExit", a, b, a.after, b.after);
				}
			}
			
			// Pairs are only tried where their paths overlap along x.
			colliders.Sort((p, q) => (Math.Min(p.before.x, p.after.x) - p.size).CompareTo(Math.Min(q.before.x, q.after.x) - q.size));
			for(int i = 0; i < colliders.Count; i++)
			{
				Collider a = colliders[i];
				float reach = Math.Max(a.before.x, a.after.x) + a.size;
				for(int j = i + 1; j < colliders.Count; j++)
				{
					Collider b = colliders[j];
					if(Math.Min(b.before.x, b.after.x) - b.size > reach) break;
					if(a.body == b.body || touching.Contains((a, b)) || touching.Contains((b, a))) continue;
					float t = entry(a.before - b.before, a.after - b.after, a.size + b.size);
					if(t < 0) continue;
					touching.Add((a, b));
					report("OnCollisionEnter", a, b, a.before + (a.after - a.before)*t, b.before + (b.after - b.before)*t);
				}
			}
		}
		
		/// <summary>
		/// When, within the step, a path that starts outside the distance r first comes within it;
		/// -1 when it doesn't.
		/// </summary>
		static float entry(Vector3 d0, Vector3 d1, float r)
		{
			Vector3 d = d1 - d0;
			float c = d0.sqrMagnitude - r*r;
			if(c < 0) return -1;
			float a = d.sqrMagnitude, b = 2*Vector3.Dot(d0, d);
			float disc = b*b - 4*a*c;
			if(a == 0 || disc < 0) return -1;
			float t = (-b - (float)Math.Sqrt(disc))/(2*a);
			return t >= 0 && t <= 1 ? t : -1;
		}
		
		static void report(string message, Collider a, Collider b, Vector3 pa, Vector3 pb)
		{
			Vector3 n = (pa - pb).normalized;
			Vector3 point = pb + n*b.size;
			a.gameObject.SendMessage(message, hit(point, n, b), SendMessageOptions.DontRequireReceiver);
			b.gameObject.SendMessage(message, hit(point, -n, a), SendMessageOptions.DontRequireReceiver);
		}
		
		static Collision hit(Vector3 point, Vector3 normal, Collider other)
		{
			Collision c = new Collision();
			c.contacts = new ContactPoint[] { new ContactPoint { point = point, normal = normal, otherCollider = other } };
			return c;
		}
	}
}
