// Stand-in for the Unity engine's built-in components and assets: 2D bodies and box colliders,
// renderers with bounds, cameras, silent audio, text assets and blank textures.
using System;

namespace UnityEngine
{
	public class Rigidbody2D : Component
	{
		public Vector2 velocity { get; set; }
		public float angularVelocity { get; set; }
	}

	/// <summary>A box collider; the world box is the object's position plus offset, times its scale.</summary>
	public class Collider2D : Behaviour
	{
		public Vector2 size = new Vector2 (1, 1);
		public Vector2 offset;

		internal Bounds bounds {
			get {
				Vector3 s = transform.lossyScale;
				Vector3 c = transform.position + Vector3.Scale (offset, s);
				return new Bounds (c, new Vector3 (Math.Abs (size.x * s.x), Math.Abs (size.y * s.y), 0));
			}
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		/// <summary>The placeholder size of what it draws, in metres at scale 1.</summary>
		public Vector2 size = new Vector2 (1, 1);

		public Bounds bounds {
			get {
				Vector3 s = transform.lossyScale;
				return new Bounds (transform.position, new Vector3 (Math.Abs (size.x * s.x), Math.Abs (size.y * s.y), 0));
			}
		}

		public bool isVisible {
			get {
				Camera cam = Camera.main;
				return enabled && gameObject.activeInHierarchy && cam != null && bounds.Intersects (cam.view);
			}
		}
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5;
		internal float farClipPlane = 1000;
		public Rect rect = new Rect (0, 0, 1, 1);

		public static Camera main {
			get {
				foreach (var c in Object.FindObjectsOfType<Camera> ())
					if (c.tag == "MainCamera") return c;
				return null;
			}
		}

		float aspect { get { return Screen.width * rect.width / (Screen.height * rect.height); } }

		internal Bounds view {
			get { return new Bounds (transform.position, new Vector3 (orthographicSize * 2 * aspect, orthographicSize * 2, 0)); }
		}

		public Vector3 WorldToScreenPoint (Vector3 p)
		{
			Vector3 d = p - transform.position;
			float vx = d.x / (orthographicSize * 2 * aspect) + 0.5f, vy = d.y / (orthographicSize * 2) + 0.5f;
			return new Vector3 ((rect.x + vx * rect.width) * Screen.width, (rect.y + vy * rect.height) * Screen.height, d.z);
		}
	}

	/// <summary>Silent: it only keeps the state that the scripts set and read.</summary>
	public class AudioSource : Behaviour
	{
		public bool mute;
		public float volume = 1;
		public float time;
		public bool isPlaying { get; private set; }

		public void Play () { isPlaying = true; }
		public void Pause () { isPlaying = false; }
		public void PlayOneShot (AudioClip clip) { }
	}

	public class AudioClip : Object
	{
		public AudioClip (string name) { this.name = name; }
	}

	public class TextAsset : Object
	{
		public string text { get; internal set; }
	}

	public enum TextureFormat { RGB24 }

	/// <summary>A blank placeholder: nothing is rendered, so there are no pixels to read.</summary>
	public class Texture2D : Object
	{
		public Texture2D (int width, int height, TextureFormat format, bool mipmap) { }
		public void ReadPixels (Rect source, int destX, int destY) { }
		public void Apply () { }
		public byte[] EncodeToPNG () { return new byte[0]; }
	}

	public class WWWForm
	{
		public readonly System.Collections.Generic.Dictionary<string, object> fields = new System.Collections.Generic.Dictionary<string, object> ();
		public void AddField (string field, string value) { fields[field] = value; }
		public void AddBinaryData (string field, byte[] data, string fileName) { fields[field] = data; }
	}
}
