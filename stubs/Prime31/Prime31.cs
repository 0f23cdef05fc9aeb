// Stand-in for Prime31's Etcetera (the device's toasts and alerts) and Twitter plug-ins: toasts,
// alerts and posts are printed; an alert waits for the host's answer.
using System;
using System.Linq;
using UnityEngine;

public static class EtceteraAndroid
{
	static string[] buttons = new string[0];

	public static void initTTS () { }

	public static void showToast (string text, bool useShortDuration) { Host.Say ("toast: " + text); }

	public static void showAlert (string title, string message, string positiveButton, string negativeButton)
	{
		buttons = new[] { positiveButton, negativeButton }.Where (b => !string.IsNullOrEmpty (b)).ToArray ();
		Host.Say ("alert: " + (string.IsNullOrEmpty (title) ? "" : title + ": ") + message + " [" + string.Join ("] [", buttons) + "]");
	}

	/// <summary>Presses a button of the open alert; false when no open alert has it.</summary>
	public static bool answer (string label)
	{
		if (!buttons.Contains (label)) return false;
		buttons = new string[0];
		EtceteraAndroidManager.alertButtonClicked (label);
		return true;
	}
}

public static class EtceteraAndroidManager
{
	public static event Action<string> alertButtonClickedEvent;

	internal static void alertButtonClicked (string label)
	{
		if (alertButtonClickedEvent != null) alertButtonClickedEvent (label);
	}
}

public static class TwitterAndroid
{
	static string user;

	public static void init (string consumerKey, string consumerSecret) { }

	public static bool isLoggedIn () { return user != null; }

	/// <summary>Signs a local user in.</summary>
	public static void showLoginDialog ()
	{
		user = "player";
		TwitterManager.Raise (TwitterManager.loginSucceededEvent, user);
	}

	public static void postStatusUpdate (string status)
	{
		Host.Say ("twitter: " + status);
		TwitterManager.Raise (TwitterManager.requestDidFinishEvent, status);
	}
}

public static class TwitterManager
{
	public static Action<string> loginSucceededEvent;
	public static Action<string> loginFailedEvent;
	public static Action<object> requestDidFinishEvent;

	internal static void Raise<T> (Action<T> handler, T value)
	{
		if (handler != null) handler (value);
	}
}
