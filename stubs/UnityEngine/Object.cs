// Stand-in for the Unity engine's object model: objects, game objects, components, behaviours
// and transforms, with Unity's null on destroy. Nothing is drawn; Host runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		static int nextId;
		readonly int id = ++nextId;
		string objectName;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public int GetInstanceID () { return id; }

		static bool IsNull (Object o) { return o is null || o.destroyed; }

		public static bool operator == (Object a, Object b)
		{
			return IsNull (a) || IsNull (b) ? IsNull (a) && IsNull (b) : ReferenceEquals (a, b);
		}

		public static bool operator != (Object a, Object b) { return !(a == b); }

		public static implicit operator bool (Object o) { return !IsNull (o); }

		public override bool Equals (object o) { return o is Object ? this == (Object)o : o == null && destroyed; }

		public override int GetHashCode () { return id; }

		public static Object Instantiate (Object original) { return Host.Instantiate (original); }

		public static void Destroy (Object o) { Host.Destroy (o); }

		public static void DestroyImmediate (Object o) { Host.Destroy (o); }

		public static void DontDestroyOnLoad (Object o) { Host.Keep (o); }

		public static Object FindObjectOfType (Type type) { return Host.Find (type).FirstOrDefault (); }

		public static T[] FindObjectsOfType<T> () where T : Object { return Host.Find (typeof(T)).Cast<T> ().ToArray (); }
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		internal Func<GameObject> prefab;
		bool active = true;

		public string tag { get; set; }
		public Transform transform { get; private set; }

		public GameObject (string name)
		{
			this.name = name;
			tag = "Untagged";
			transform = AddComponent<Transform> ();
			Host.Register (this);
		}

		internal GameObject (Func<GameObject> prefab)
		{
			this.prefab = prefab;
		}

		public GameObject gameObject { get { return this; } }

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy {
			get { return active && !destroyed && (transform.parent is null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value)
		{
			if (active == value) return;
			bool was = activeInHierarchy;
			active = value;
			if (!was && activeInHierarchy) Host.Activated (this);
			else if (was && !activeInHierarchy) Host.Deactivated (this);
		}

		public T AddComponent<T> () where T : Component { return (T)AddComponent (typeof(T)); }

		public Component AddComponent (Type type)
		{
			var c = (Component)Activator.CreateInstance (type);
			c.gameObject = this;
			components.Add (c);
			Host.Added (c);
			return c;
		}

		public T GetComponent<T> () { return components.OfType<T> ().FirstOrDefault (); }

		public T[] GetComponents<T> () { return components.OfType<T> ().ToArray (); }

		public T[] GetComponentsInChildren<T> (bool includeInactive = false)
		{
			var found = new List<T> ();
			Collect (transform, includeInactive, found);
			return found.ToArray ();
		}

		static void Collect<T> (Transform t, bool includeInactive, List<T> found)
		{
			if (!includeInactive && !t.gameObject.activeInHierarchy) return;
			found.AddRange (t.gameObject.components.OfType<T> ());
			foreach (var child in t.children.ToList ()) Collect (child, includeInactive, found);
		}

		/// <summary>
		/// Matches the exact name of an active object; Unity's GameObject.Find also accepts a path
		/// with slashes.
		/// </summary>
		public static GameObject Find (string name) { return Host.Objects.FirstOrDefault (o => o.name == name && o.activeInHierarchy); }

		public void SendMessage (string message, object value = null)
		{
			// A message that no behaviour handles is passed over silently here, whereas Unity's
			// default SendMessage logs an error.
			foreach (var b in components.OfType<MonoBehaviour> ().ToList ()) Host.Call (b, message, value);
		}

		public AudioSource audio { get { return GetComponent<AudioSource> (); } }
		public Renderer renderer { get { return GetComponent<Renderer> (); } }
		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D> (); } }
		public Collider2D collider2D { get { return GetComponent<Collider2D> (); } }
		public Camera camera { get { return GetComponent<Camera> (); } }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T> () { return gameObject.GetComponent<T> (); }
		public T[] GetComponents<T> () { return gameObject.GetComponents<T> (); }
		public T[] GetComponentsInChildren<T> (bool includeInactive = false) { return gameObject.GetComponentsInChildren<T> (includeInactive); }

		public AudioSource audio { get { return gameObject.audio; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Rigidbody2D rigidbody2D { get { return gameObject.rigidbody2D; } }
		public Collider2D collider2D { get { return gameObject.collider2D; } }
		public Camera camera { get { return gameObject.camera; } }
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;

		public bool enabled {
			get { return isEnabled; }
			set {
				if (isEnabled == value) return;
				isEnabled = value;
				// Only enabling calls OnEnable; disabling calls no OnDisable here, unlike Unity.
				if (value && this is MonoBehaviour && ((MonoBehaviour)this).awoken && gameObject.activeInHierarchy) Host.Call ((MonoBehaviour)this, "OnEnable");
			}
		}
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal string name;
		internal double wakeAt;
		internal long frame;
		internal bool done;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public Coroutine StartCoroutine (IEnumerator routine) { return Host.StartCoroutine (this, routine, null); }

		public Coroutine StartCoroutine (string methodName)
		{
			var method = Host.FindMethod (GetType (), methodName);
			return Host.StartCoroutine (this, (IEnumerator)method.Invoke (this, null), methodName);
		}

		public void StopCoroutine (string methodName) { Host.StopCoroutines (this, methodName); }
	}

	public class Transform : Component, IEnumerable
	{
		internal readonly List<Transform> children = new List<Transform> ();
		Transform parentTransform;

		public Vector3 localPosition { get; set; }
		public Vector3 localScale { get; set; } = Vector3.one;
		public Quaternion rotation { get; set; } = Quaternion.identity;

		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 world = position;
				if (parentTransform is not null) parentTransform.children.Remove (this);
				parentTransform = value;
				if (value is not null) value.children.Add (this);
				position = world;
			}
		}

		internal Vector3 lossyScale {
			get { return parentTransform is null ? localScale : Vector3.Scale (parentTransform.lossyScale, localScale); }
		}

		public Vector3 position {
			// Parent rotation is ignored: the world position is the parent's position plus the
			// local offset scaled by the parent's lossy scale, whereas Unity also rotates the
			// offset.
			get { return parentTransform is null ? localPosition : parentTransform.position + Vector3.Scale (localPosition, parentTransform.lossyScale); }
			set {
				if (parentTransform is null) {
					localPosition = value;
					return;
				}
				Vector3 s = parentTransform.lossyScale, d = value - parentTransform.position;
				localPosition = new Vector3 (d.x / s.x, d.y / s.y, s.z == 0 ? d.z : d.z / s.z);
			}
		}

		public int childCount { get { return children.Count; } }

		public IEnumerator GetEnumerator () { return children.ToList ().GetEnumerator (); }
	}
}
