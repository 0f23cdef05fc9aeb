// Stand-in for the Facebook SDK: init calls back, login signs a local user in, a feed post is
// printed and called back with no error.
using UnityEngine;

namespace Facebook
{
	public enum HttpMethod { POST }
}

public delegate void InitDelegate ();

public delegate void HideUnityDelegate (bool isUnityShown);

public delegate void FacebookDelegate (FBResult result);

public class FBResult
{
	/// <summary>
	/// Never set in this stub, so every callback sees a null Error; the real SDK fills it when a
	/// request fails.
	/// </summary>
	public string Error { get; private set; }
}

public static class FB
{
	public static bool IsLoggedIn { get; private set; }

	public static void Init (InitDelegate onInitComplete, HideUnityDelegate onHideUnity = null) { onInitComplete (); }

	public static void Login (string scope, FacebookDelegate callback)
	{
		IsLoggedIn = true;
		callback (new FBResult ());
	}

	public static void Feed (string toId, string link, string linkName, string linkCaption, string linkDescription, string picture,
		string mediaSource, string actionName, string actionLink, string reference,
		System.Collections.Generic.Dictionary<string, string[]> properties, FacebookDelegate callback)
	{
		Host.Say ("facebook: " + linkDescription + " " + link);
		callback (new FBResult ());
	}

	public static void API (string query, Facebook.HttpMethod method, FacebookDelegate callback, WWWForm formData)
	{
		object message;
		formData.fields.TryGetValue ("message", out message);
		Host.Say ("facebook " + query + ": " + message);
		callback (new FBResult ());
	}
}
