using System;
using System.IO;
using System.Reflection;
using UnityEngine;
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
		typeof(Singleton<GoogleAds>).GetField ("m_Instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue (null, null);
		Locale.instance.dictionary.Clear ();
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
