using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>Each test starts a fresh world with its own saved data, on Play's layouts, and fails
/// when a script threw.</summary>
public abstract class GameTest : IDisposable
{
	protected readonly StringWriter output = new StringWriter ();
	readonly string folder = Path.Combine (Path.GetTempPath (), "game-test-" + Guid.NewGuid ());

	protected GameTest ()
	{
		Host.Reset (folder, 7);
		Host.Out = output;
		Scenes.Register ();
		NoAdsYet ();
		Locale.instance.dictionary.Clear ();
	}

	/// <summary>Forgets the ad wrapper, as a new start of the game does.</summary>
	protected static void NoAdsYet ()
	{
		typeof(Singleton<GoogleAds>).GetField ("m_Instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue (null, null);
	}

	/// <summary>Runs Loading through to the menu, as a first start does.</summary>
	protected void StartGame ()
	{
		Host.Load ("Loading");
		Host.Run (3.2f);
		Assert.Equal ("Menu", Host.Scene);
	}

	protected void Run (params string[] commands)
	{
		foreach (var command in commands) Program.Command (command);
	}

	/// <summary>For each "button:scene", loads the given scene, taps the button and checks the scene it opened.</summary>
	protected void TapsOpen (string from, params string[] pairs)
	{
		foreach (var pair in pairs) {
			Host.Load (from);
			Run ("tap " + pair.Split (':')[0]);
			Assert.Equal (pair.Split (':')[1], Host.Scene);
		}
	}

	protected static T Find<T> (string name) where T : Component
	{
		return GameObject.Find (name).GetComponent<T> ();
	}

	protected static string Text (string name) { return Find<UILabel> (name).text; }

	public void Dispose ()
	{
		Host.Out = Console.Out;
		if (Directory.Exists (folder)) Directory.Delete (folder, true);
		Assert.Empty (Host.Errors);
	}
}

/// <summary>Starts the game scene directly, with helpers to put things in the cat's way.</summary>
public abstract class MainTest : GameTest
{
	protected CatControl cat { get { return CatControl.instance; } }

	protected Vector2 catPos { get { return cat.transform.position; } }

	protected string catClip { get { return cat.GetComponent<tk2dSpriteAnimator> ().CurrentClip.name; } }

	protected float power { get { return Find<UISprite> ("Power").fillAmount; } }

	/// <summary>Starts as a player does: Loading, then Play from the menu once the guide was seen.</summary>
	protected MainTest ()
	{
		StartGame ();
		PlayerPrefs.SetInt ("IsFirst", 1);
		Run ("tap Play", "wait 0.1");
		Assert.Equal ("Main", Host.Scene);
	}

	/// <summary>Nothing touches the cat's body any more, so long runs go on whatever spawns.</summary>
	protected void Untouchable () { cat.GetComponent<Collider2D> ().enabled = false; }

	/// <summary>A danger from its prefab, reset as the manager resets it and put at x, y.</summary>
	protected GameObject Spawn (string type, float x, float y)
	{
		var go = (GameObject)Object.Instantiate (Prefab.instance.get ("Prefabs/Main/Enemies/" + type));
		go.transform.parent = EnemyManager.instance.parent;
		if (go.GetComponent<EnemyControl> () != null) go.GetComponent<EnemyControl> ().Reset ();
		else go.GetComponent<EnemyGroupControl> ().Reset ();
		go.transform.position = new Vector2 (x, y);
		return go;
	}

	protected GameObject Food (string type, float x, float y)
	{
		var go = (GameObject)Object.Instantiate (Prefab.instance.get ("Prefabs/Main/Foods/" + type));
		go.GetComponent<FoodControl> ().Reset ();
		go.transform.position = new Vector2 (x, y);
		return go;
	}
}
