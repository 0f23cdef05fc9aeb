// The host side of the engine stand-in, for the start and the tests: scene layouts and prefabs
// by name, the frame loop (fixed 1/60 s steps), messages by name, coroutines, 2D motion and
// trigger contacts, scene loads, the back key and taps.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		public const float Step = 1f / 60;

		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action> ();
		internal static readonly Dictionary<string, Func<GameObject>> prefabs = new Dictionary<string, Func<GameObject>> ();
		static readonly List<GameObject> objects = new List<GameObject> ();
		static readonly HashSet<GameObject> kept = new HashSet<GameObject> ();
		static readonly List<Coroutine> routines = new List<Coroutine> ();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo> ();
		static HashSet<(int, int)> contacts = new HashSet<(int, int)> ();
		static readonly List<Action> later = new List<Action> ();
		static readonly HashSet<KeyCode> keysPressed = new HashSet<KeyCode> ();
		internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode> ();
		static int building;
		static long frame;
		static string pendingScene;
		internal static double time;
		internal static bool quitRequested;
		internal static string dataFolder = AppContext.BaseDirectory;

		/// <summary>Where messages, toasts, alerts and posts are printed.</summary>
		public static TextWriter Out = Console.Out;
		/// <summary>Exceptions that scripts threw, logged and passed over as Unity does.</summary>
		public static readonly List<Exception> Errors = new List<Exception> ();

		public static string Scene { get; private set; }
		public static bool QuitRequested { get { return quitRequested; } }
		public static IEnumerable<GameObject> Objects { get { return objects.ToList (); } }

		public static void Say (string text) { Out.WriteLine (text); }

		public static void RegisterScene (string name, Action build) { scenes[name] = build; }

		public static void RegisterPrefab (string path, Func<GameObject> build) { prefabs[path] = build; }

		/// <summary>Destroys everything, resets time and reads the saved preferences from the folder.</summary>
		public static void Reset (string folder, int seed)
		{
			foreach (var o in objects.ToList ()) Destroy (o);
			kept.Clear ();
			routines.Clear ();
			later.Clear ();
			contacts.Clear ();
			Errors.Clear ();
			pendingScene = null;
			quitRequested = false;
			time = 0;
			Time.timeScale = 1;
			dataFolder = folder;
			PlayerPrefs.Reload ();
			Random.source = new System.Random (seed);
			Social.Active = new SocialPlatforms.Local ();
		}

		public static void Later (Action action) { later.Add (action); }

		public static void Press (KeyCode key) { keysPressed.Add (key); }

		/// <summary>Taps the active object of that name in view, as NGUI's camera does; false when there is none.</summary>
		public static bool Tap (string name)
		{
			var go = objects.FirstOrDefault (o => o.name == name && o.activeInHierarchy && InView (o));
			if (go == null) return false;
			go.SendMessage ("OnPress", true);
			go.SendMessage ("OnPress", false);
			go.SendMessage ("OnClick");
			return true;
		}

		/// <summary>False when the object lies beyond the far plane of the main camera, which draws it.</summary>
		public static bool InView (GameObject go)
		{
			var cam = Camera.main;
			return cam == null || go.transform.position.z - cam.transform.position.z <= cam.farClipPlane;
		}

		/// <summary>Sends a message to every behaviour of every active object.</summary>
		public static void Broadcast (string message, object value = null)
		{
			foreach (var go in objects.ToList ())
				if (go.activeInHierarchy) go.SendMessage (message, value);
		}

		public static void Load (string scene)
		{
			RequestScene (scene);
			LoadPending ();
		}

		public static void Run (float seconds)
		{
			for (int i = (int)Math.Round (seconds / Step); i > 0; i--) Frame ();
		}

		public static void Frame ()
		{
			frame++;
			Time.deltaTime = Step * Time.timeScale;
			time += Time.deltaTime;
			keysDown.UnionWith (keysPressed);
			keysPressed.Clear ();
			foreach (var action in later.ToList ()) {
				later.Remove (action);
				Guard (action);
			}
			foreach (var b in Behaviours ())
				if (!b.started) {
					b.started = true;
					Call (b, "Start");
				}
			foreach (var b in Behaviours ())
				if (b.started) Call (b, "Update");
			foreach (var r in routines.ToList ())
				if (!r.done && r.frame != frame && time >= r.wakeAt - 1e-6) Resume (r);
			routines.RemoveAll (r => r.done);
			// Motion and OnTriggerEnter2D run here, after Update and the coroutines, as one step
			// of the frame's deltaTime; Unity runs physics and trigger messages before Update.
			Physics ();
			foreach (var b in Behaviours ())
				if (b.started) Call (b, "LateUpdate");
			keysDown.Clear ();
			LoadPending ();
		}

		static IEnumerable<MonoBehaviour> Behaviours ()
		{
			foreach (var go in objects.ToList ())
				foreach (var b in go.components.OfType<MonoBehaviour> ().ToList ())
					if (!b.destroyed && b.awoken && b.enabled && go.activeInHierarchy) yield return b;
		}

		internal static void RequestScene (string name)
		{
			if (scenes.ContainsKey (name)) pendingScene = name;
			else Say ("no scene named " + name);
		}

		static void LoadPending ()
		{
			if (pendingScene == null) return;
			string name = pendingScene;
			pendingScene = null;
			foreach (var o in objects.ToList ())
				if (!kept.Contains (Root (o))) Destroy (o);
			Scene = name;
			Build (scenes[name]);
		}

		static GameObject Root (GameObject go)
		{
			while (go.transform.parent is not null) go = go.transform.parent.gameObject;
			return go;
		}

		static GameObject Build (Func<GameObject> build)
		{
			int start = objects.Count;
			building++;
			GameObject root;
			try {
				root = build ();
			} finally {
				building--;
			}
			if (building == 0) AwakeFrom (start);
			return root;
		}

		static void Build (Action build) { Build (() => { build (); return null; }); }

		internal static Object Instantiate (Object original)
		{
			var go = original as GameObject;
			// Only objects that carry a prefab builder can be copied here; Unity's Instantiate
			// clones any object or component.
			if (go?.prefab == null) throw new NotSupportedException ("only prefabs from Resources are instantiated");
			return Build (go.prefab);
		}

		internal static void Register (GameObject go) { objects.Add (go); }

		internal static void Keep (Object o)
		{
			var go = o is Component ? ((Component)o).gameObject : o as GameObject;
			kept.Add (Root (go));
		}

		/// <summary>
		/// Removal happens at once, and no OnDisable or OnDestroy is called; Unity waits until the
		/// end of the frame to destroy the object and calls OnDestroy.
		/// </summary>
		internal static void Destroy (Object o)
		{
			if (o is null || o.destroyed) return;
			var go = o as GameObject;
			if (go == null) {
				var c = (Component)o;
				c.destroyed = true;
				c.gameObject.components.Remove (c);
				return;
			}
			foreach (var child in go.transform.children.ToList ()) Destroy (child.gameObject);
			go.transform.parent = null;
			go.destroyed = true;
			foreach (var c in go.components) c.destroyed = true;
			objects.Remove (go);
			kept.Remove (go);
		}

		internal static IEnumerable<Component> Find (Type type)
		{
			foreach (var go in objects.ToList ())
				if (go.activeInHierarchy)
					foreach (var c in go.components)
						if (type.IsInstanceOfType (c) && (!(c is Behaviour) || ((Behaviour)c).enabled)) yield return c;
		}

		static void AwakeFrom (int start)
		{
			for (int i = start; i < objects.Count; i++) Awake (objects[i]);
		}

		static void Awake (GameObject go)
		{
			if (!go.activeInHierarchy) return;
			foreach (var b in go.components.OfType<MonoBehaviour> ().ToList ())
				if (!b.awoken && !b.destroyed) {
					b.awoken = true;
					Call (b, "Awake");
					if (b.enabled) Call (b, "OnEnable");
				}
		}

		internal static void Added (Component c)
		{
			if (building == 0 && c is MonoBehaviour && c.gameObject.activeInHierarchy) Awake (c.gameObject);
		}

		internal static void Activated (GameObject go)
		{
			if (building > 0) return;
			foreach (var b in go.GetComponentsInChildren<MonoBehaviour> ())
				if (b.awoken && b.enabled) Call (b, "OnEnable");
			foreach (var t in go.GetComponentsInChildren<Transform> ()) Awake (t.gameObject);
		}

		internal static void Deactivated (GameObject go)
		{
			foreach (var r in routines)
				if (!r.owner.gameObject.activeInHierarchy) r.done = true;
		}

		internal static MethodInfo FindMethod (Type type, string name)
		{
			MethodInfo m;
			if (!methods.TryGetValue ((type, name), out m)) {
				for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
					m = t.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault (x => x.Name == name && x.GetParameters ().Length <= 1);
				methods[(type, name)] = m;
			}
			return m;
		}

		/// <summary>Calls a message on a behaviour if its type, or a base type, has a method of that name.</summary>
		internal static void Call (MonoBehaviour b, string message, object value = null)
		{
			var m = FindMethod (b.GetType (), message);
			if (m == null) return;
			Guard (() => m.Invoke (b, m.GetParameters ().Length == 0 ? null : new[] { value }));
		}

		static void Guard (Action action)
		{
			try {
				action ();
			} catch (Exception e) {
				while (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
				Errors.Add (e);
				Say ("exception: " + e.GetType ().Name + ": " + e.Message + " " + e.StackTrace?.Split ('\n').FirstOrDefault ()?.Trim ());
			}
		}

		internal static Coroutine StartCoroutine (MonoBehaviour owner, IEnumerator routine, string name)
		{
			var r = new Coroutine { owner = owner, routine = routine, name = name, frame = frame };
			// On an inactive object the coroutine is returned but never runs; Unity does not run
			// it either, but it logs an error.
			if (!owner.gameObject.activeInHierarchy) return r;
			routines.Add (r);
			Resume (r);
			return r;
		}

		static void Resume (Coroutine r)
		{
			if (r.owner.destroyed || !r.owner.gameObject.activeInHierarchy) {
				r.done = true;
				return;
			}
			bool more = false;
			Guard (() => more = r.routine.MoveNext ());
			if (!more) {
				r.done = true;
				return;
			}
			var wait = r.routine.Current as WaitForSeconds;
			// Only WaitForSeconds delays the routine. Any other yielded value, including a
			// Coroutine or WaitForEndOfFrame, resumes it on the next frame, whereas Unity waits
			// for a yielded Coroutine to finish.
			r.wakeAt = wait == null ? 0 : time + wait.seconds;
			r.frame = frame;
		}

		internal static void StopCoroutines (MonoBehaviour owner, string name)
		{
			foreach (var r in routines)
				if (r.owner == owner && r.name == name) r.done = true;
		}

		static void Physics ()
		{
			foreach (var body in Find (typeof(Rigidbody2D)).Cast<Rigidbody2D> ().ToList ()) {
				body.transform.position += (Vector3)(body.velocity * Time.deltaTime);
				if (body.angularVelocity != 0) body.transform.rotation *= Quaternion.Euler (0, 0, body.angularVelocity * Time.deltaTime);
			}
			var colliders = Find (typeof(Collider2D)).Cast<Collider2D> ().ToList ();
			var now = new HashSet<(int, int)> ();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++) {
					Collider2D a = colliders[i], b = colliders[j];
					if (a.gameObject == b.gameObject || (!HasBody (a) && !HasBody (b)) || !a.bounds.Intersects (b.bounds)) continue;
					var key = (a.GetInstanceID (), b.GetInstanceID ());
					now.Add (key);
					// Only entry is reported: pairs already in contact on the last step are
					// skipped, and no OnTriggerStay2D or OnTriggerExit2D is ever sent, unlike
					// Unity.
					if (contacts.Contains (key)) continue;
					if (a.gameObject.activeInHierarchy && a.enabled) a.gameObject.SendMessage ("OnTriggerEnter2D", b);
					if (b.gameObject.activeInHierarchy && b.enabled) b.gameObject.SendMessage ("OnTriggerEnter2D", a);
				}
			contacts = now;
		}

		static bool HasBody (Component c)
		{
			for (Transform t = c.transform; t is not null; t = t.parent)
				if (t.GetComponent<Rigidbody2D> () != null) return true;
			return false;
		}
	}
}
