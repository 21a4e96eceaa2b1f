// A stand-in of the Unity engine: sound, film, lights, cameras and what is drawn, kept as plain state
// that the host reads back. Nothing is decoded or rendered.
using System.Collections.Generic;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		public float length;
		
		/// <summary>
		/// The stand-in's own: a named placeholder clip of a length in seconds.
		/// </summary>
		public AudioClip(string _name, float _length) { name = _name; length = _length; }
	}
	
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public float pitch = 1f;
		public bool loop;
		float playedAt = -1f;
		
		public void Play() { playedAt = Time.realtimeSinceStartup; }
		public void Stop() { playedAt = -1f; }
		
		public bool isPlaying
		{
			get { return enabled && clip != null && playedAt >= 0 && (loop || Time.realtimeSinceStartup - playedAt < clip.length); }
		}
	}
	
	public class Texture : Object
	{
	}
	
	public class MovieTexture : Texture
	{
		public float duration;
		public AudioClip audioClip;
		float playedAt = -1f;
		
		/// <summary>
		/// The stand-in's own: a named placeholder film with its sound track.
		/// </summary>
		public MovieTexture(string _name, float _duration)
		{
			name = _name;
			duration = _duration;
			audioClip = new AudioClip(_name, _duration);
		}
		
		public void Play() { playedAt = Time.realtimeSinceStartup; }
		public void Stop() { playedAt = -1f; }
		public bool isPlaying { get { return playedAt >= 0 && Time.realtimeSinceStartup - playedAt < duration; } }
	}
	
	public class Camera : Behaviour
	{
		public static Camera main
		{
			get
			{
				foreach(Camera c in FindObjectsOfType<Camera>())
				{
					if(c.enabled) return c;
				}
				return null;
			}
		}
	}
	
	public class Light : Behaviour
	{
	}
	
	public class Material : Object
	{
		public Color color = new Color(1, 1, 1);
		/// <summary>
		/// The stand-in's own: the shader values set on it.
		/// </summary>
		public Dictionary<string, float> floats = new Dictionary<string, float>();
		
		public void SetFloat(string propertyName, float value) { floats[propertyName] = value; }
	}
	
	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
	}
	
	public class GUITexture : Behaviour
	{
		public Rect pixelInset;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
	}
	
	public class GUIText : Behaviour
	{
		public string text = "";
		public int fontSize;
		public Material material = new Material();
	}
	
	public class ParticleEmitter : Component
	{
		public float minSize = 0.1f;
		public float maxSize = 0.1f;
	}
	
	public class ParticleAnimator : Component
	{
		public Vector3 force;
	}
}
