// A stand-in of the Unity engine: its vector, rotation and rectangle math (x right, y up, z forward).
using System;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;
		
		public Vector3(float _x, float _y, float _z) { x = _x; y = _y; z = _z; }
		
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 right { get { return new Vector3(1, 0, 0); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		
		public float sqrMagnitude { get { return x*x + y*y + z*z; } }
		public float magnitude { get { return (float)Math.Sqrt(sqrMagnitude); } }
		public Vector3 normalized
		{
			get
			{
				float m = magnitude;
				return m > 1e-5f ? this/m : zero;
			}
		}
		
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x+b.x, a.y+b.y, a.z+b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x-b.x, a.y-b.y, a.z-b.z); }
		public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
		public static Vector3 operator *(Vector3 a, float f) { return new Vector3(a.x*f, a.y*f, a.z*f); }
		public static Vector3 operator *(float f, Vector3 a) { return a*f; }
		public static Vector3 operator /(Vector3 a, float f) { return new Vector3(a.x/f, a.y/f, a.z/f); }
		
		public static float Dot(Vector3 a, Vector3 b) { return a.x*b.x + a.y*b.y + a.z*b.z; }
		public static Vector3 Cross(Vector3 a, Vector3 b) { return new Vector3(a.y*b.z - a.z*b.y, a.z*b.x - a.x*b.z, a.x*b.y - a.y*b.x); }
		public static float Distance(Vector3 a, Vector3 b) { return (a-b).magnitude; }
		public static Vector3 Scale(Vector3 a, Vector3 b) { return new Vector3(a.x*b.x, a.y*b.y, a.z*b.z); }
		
		public override string ToString() { return string.Format("({0:0.0}, {1:0.0}, {2:0.0})", x, y, z); }
	}
	
	public struct Vector2
	{
		public float x, y;
		
		public Vector2(float _x, float _y) { x = _x; y = _y; }
	}
	
	/// <summary>
	/// Unit quaternion; Euler(x, y, z) turns by z about z, then x about x, then y about y.
	/// </summary>
	public struct Quaternion
	{
		public float x, y, z, w;
		
		public Quaternion(float _x, float _y, float _z, float _w) { x = _x; y = _y; z = _z; w = _w; }
		
		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }
		
		public static Quaternion operator *(Quaternion a, Quaternion b)
		{
			return new Quaternion(a.w*b.x + a.x*b.w + a.y*b.z - a.z*b.y,
			                      a.w*b.y - a.x*b.z + a.y*b.w + a.z*b.x,
			                      a.w*b.z + a.x*b.y - a.y*b.x + a.z*b.w,
			                      a.w*b.w - a.x*b.x - a.y*b.y - a.z*b.z);
		}
		
		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			Vector3 u = new Vector3(q.x, q.y, q.z);
			Vector3 t = 2f*Vector3.Cross(u, v);
			return v + q.w*t + Vector3.Cross(u, t);
		}
		
		public static Quaternion Inverse(Quaternion q) { return new Quaternion(-q.x, -q.y, -q.z, q.w); }
		
		public static Quaternion AngleAxis(float angle, Vector3 axis)
		{
			double h = angle*Math.PI/360.0;
			Vector3 a = axis.normalized*(float)Math.Sin(h);
			return new Quaternion(a.x, a.y, a.z, (float)Math.Cos(h));
		}
		
		public static Quaternion Euler(float _x, float _y, float _z)
		{
			return AngleAxis(_y, Vector3.up)*AngleAxis(_x, Vector3.right)*AngleAxis(_z, Vector3.forward);
		}
		
		public static Quaternion Euler(Vector3 e) { return Euler(e.x, e.y, e.z); }
		
		public Vector3 eulerAngles
		{
			get
			{
				// Rows of the rotation matrix that the (y, x, z) order leaves readable.
				float m02 = 2*(x*z + w*y), m22 = 1 - 2*(x*x + y*y), m12 = 2*(y*z - w*x);
				float m10 = 2*(x*y + w*z), m11 = 1 - 2*(x*x + z*z), m00 = 1 - 2*(y*y + z*z), m20 = 2*(x*z - w*y);
				double ex = Math.Asin(Math.Clamp(-m12, -1f, 1f)), ey, ez;
				if(Math.Abs(m12) < 0.99999f)
				{
					ey = Math.Atan2(m02, m22);
					ez = Math.Atan2(m10, m11);
				}
				else
				{
					ey = Math.Atan2(-m20, m00);
					ez = 0;
				}
				return new Vector3(degrees(ex), degrees(ey), degrees(ez));
			}
		}
		
		static float degrees(double r)
		{
			float d = (float)(r*180.0/Math.PI) % 360f;
			return d < 0 ? d + 360f : d;
		}
		
		public static Quaternion LookRotation(Vector3 forward) { return LookRotation(forward, Vector3.up); }
		
		public static Quaternion LookRotation(Vector3 forward, Vector3 up)
		{
			Vector3 f = forward.normalized;
			if(f.sqrMagnitude == 0) return identity;
			Vector3 r = Vector3.Cross(up, f).normalized;
			if(r.sqrMagnitude == 0) r = Vector3.Cross(Math.Abs(f.y) < 0.9f ? Vector3.up : Vector3.forward, f).normalized;
			Vector3 u = Vector3.Cross(f, r);
			// The matrix with columns r, u, f turned into a quaternion.
			float t = r.x + u.y + f.z;
			if(t > 0)
			{
				float s = (float)Math.Sqrt(t + 1)*2;
				return new Quaternion((u.z - f.y)/s, (f.x - r.z)/s, (r.y - u.x)/s, s/4);
			}
			if(r.x > u.y && r.x > f.z)
			{
				float s = (float)Math.Sqrt(1 + r.x - u.y - f.z)*2;
				return new Quaternion(s/4, (u.x + r.y)/s, (f.x + r.z)/s, (u.z - f.y)/s);
			}
			if(u.y > f.z)
			{
				float s = (float)Math.Sqrt(1 + u.y - r.x - f.z)*2;
				return new Quaternion((u.x + r.y)/s, s/4, (f.y + u.z)/s, (f.x - r.z)/s);
			}
			float s2 = (float)Math.Sqrt(1 + f.z - r.x - u.y)*2;
			return new Quaternion((f.x + r.z)/s2, (f.y + u.z)/s2, s2/4, (r.y - u.x)/s2);
		}
	}
	
	public struct Rect
	{
		public float x, y, width, height;
		
		public Rect(float _x, float _y, float _width, float _height) { x = _x; y = _y; width = _width; height = _height; }
	}
	
	public struct Color
	{
		public float r, g, b, a;
		
		public Color(float _r, float _g, float _b) : this(_r, _g, _b, 1f) { }
		public Color(float _r, float _g, float _b, float _a) { r = _r; g = _g; b = _b; a = _a; }
		
		/// <summary>
		/// Prints only r, g and b to two places, unlike Unity, whose Color text also includes
		/// alpha.
		/// </summary>
		public override string ToString() { return string.Format("({0:0.00}, {1:0.00}, {2:0.00})", r, g, b); }
	}
	
	public static class Mathf
	{
		public static float Clamp(float value, float min, float max) { return value < min ? min : (value > max ? max : value); }
	}
}
