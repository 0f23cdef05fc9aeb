// Stand-in for the Unity engine's static services: time, screen, application, saved preferences
// (one plain file), resources, input, random numbers, the device's activity indicator, the social
// API and the attributes the scripts carry.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime { get; internal set; }
		public static float time { get { return (float)Host.time; } }
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 1136 by 640 and 326 dpi in this stub, while Unity reports the device's real
		/// screen.
		/// </summary>
		public static int width { get { return 1136; } }
		public static int height { get { return 640; } }
		public static float dpi { get { return 326; } }
	}

	public enum RuntimePlatform { Android, IPhonePlayer }

	public static class Application
	{
		public static int targetFrameRate;
		/// <summary>
		/// Always Android here, unlike Unity, which reports the platform the player runs on.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static void LoadLevel (string name) { Host.RequestScene (name); }
		public static void Quit () { Host.quitRequested = true; }
	}

	/// <summary>Kept in one plain file, one "key=type:value" line each, written on every change.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;

		static string file { get { return Path.Combine (Host.dataFolder, "PlayerPrefs.txt"); } }

		static Dictionary<string, string> Values {
			get {
				if (values == null) {
					values = new Dictionary<string, string> ();
					if (File.Exists (file))
						foreach (var line in File.ReadAllLines (file)) {
							int eq = line.IndexOf ('=');
							if (eq > 0) values[line.Substring (0, eq)] = line.Substring (eq + 1);
						}
				}
				return values;
			}
		}

		internal static void Reload () { values = null; }

		static void Save ()
		{
			Directory.CreateDirectory (Host.dataFolder);
			// The file is rewritten on every set or delete here, while Unity writes preferences to
			// disk on PlayerPrefs.Save or when the application quits.
			File.WriteAllLines (file, Values.Select (kv => kv.Key + "=" + kv.Value));
		}

		public static int GetInt (string key, int defaultValue = 0)
		{
			string v;
			return Values.TryGetValue (key, out v) && v.StartsWith ("i:") ? int.Parse (v.Substring (2)) : defaultValue;
		}

		public static string GetString (string key, string defaultValue = "")
		{
			string v;
			return Values.TryGetValue (key, out v) && v.StartsWith ("s:") ? v.Substring (2) : defaultValue;
		}

		public static void SetInt (string key, int value) { Values[key] = "i:" + value; Save (); }

		public static void SetString (string key, string value) { Values[key] = "s:" + value.Replace ('\n', ' '); Save (); }

		public static void DeleteAll () { Values.Clear (); Save (); }
	}

	public static class Resources
	{
		/// <summary>A text asset from Resources/&lt;path&gt;.csv beside the program, or null.</summary>
		public static Object Load (string path)
		{
			string file = Path.Combine (AppContext.BaseDirectory, "Resources", path + ".csv");
			return File.Exists (file) ? new TextAsset { name = path, text = File.ReadAllText (file) } : null;
		}

		/// <summary>The prefab that a layout registered for the path, or null.</summary>
		public static T Load<T> (string path) where T : Object
		{
			Func<GameObject> build;
			// Each call builds a new object here, while Unity's Resources.Load returns the loaded
			// prefab asset itself.
			return typeof(T) == typeof(GameObject) && Host.prefabs.TryGetValue (path, out build) ? new GameObject (build) as T : Load (path) as T;
		}
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		public static bool GetKeyDown (KeyCode key) { return Host.keysDown.Contains (key); }
	}

	public static class Random
	{
		internal static System.Random source = new System.Random ();
		public static int Range (int min, int max) { return max <= min ? min : source.Next (min, max); }
		/// <summary>
		/// Never returns max here, while Unity's float Range includes both ends.
		/// </summary>
		public static float Range (float min, float max) { return min + (float)source.NextDouble () * (max - min); }
	}

	public enum AndroidActivityIndicatorStyle { Small, InversedSmall }

	/// <summary>The device's activity indicator: nothing is drawn here.</summary>
	public static class Handheld
	{
		public static void SetActivityIndicatorStyle (AndroidActivityIndicatorStyle style) { }
		public static void StartActivityIndicator () { }
		public static void StopActivityIndicator () { }
	}

	public static class Social
	{
		public static SocialPlatforms.ISocialPlatform Active { get; set; } = new SocialPlatforms.Local ();
		public static SocialPlatforms.ILocalUser localUser { get { return Active.localUser; } }
		public static void ReportScore (long score, string board, Action<bool> callback) { Active.ReportScore (score, board, callback); }
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame { }

	public sealed class HideInInspector : Attribute { }

	public sealed class ExecuteInEditMode : Attribute { }

	[AttributeUsage (AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public RequireComponent (Type type) { }
	}

	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu (string menuName) { }
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		bool authenticated { get; }
		void Authenticate (Action<bool> callback);
	}

	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }
		void ReportScore (long score, string board, Action<bool> callback);
	}

	/// <summary>The default platform: nobody is signed in and nothing is reported.</summary>
	public class Local : ISocialPlatform, ILocalUser
	{
		public ILocalUser localUser { get { return this; } }
		public bool authenticated { get { return false; } }
		public void Authenticate (Action<bool> callback) { callback (false); }
		public void ReportScore (long score, string board, Action<bool> callback) { callback (false); }
	}
}
