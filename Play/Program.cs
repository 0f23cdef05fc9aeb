// The console start: registers the layouts, loads the Loading scene and reads one command a line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// Printed once at start and again for any command that matches no case below.
	/// </summary>
	const string Help = "commands: tap NAME | drag DY [SECONDS] | key escape | answer LABEL | wait SECONDS | show | quit";

	public static void Main (string[] args)
	{
		Scenes.Register ();
		Host.Load (Define.SCENE_LOADING);
		Host.Say (Help);
		string line;
		// The quit flag is tested before each read, so a quit raised by the game ends the loop
		// without waiting for more input; end of input (ReadLine returning null) or a false from
		// Command also ends it.
		while (!Host.QuitRequested && (line = Console.ReadLine ()) != null && Command (line)) { }
	}

	/// <summary>Runs one console command; false when the console should end.</summary>
	public static bool Command (string line)
	{
		// Splits into at most two parts, the command word and everything after it, so "answer
		// LABEL" keeps any spaces inside the label; "drag -120 0.5" gives "drag" and "-120 0.5".
		string[] words = line.Trim ().Split (new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
		string arg = words.Length > 1 ? words[1].Trim () : "";
		float seconds;
		switch (words.Length == 0 ? "" : words[0]) {
		case "":
			break;
		case "tap":
			if (!Host.Tap (arg)) Host.Say ("nothing named " + arg + " to tap");
			// Time advances by two steps even when nothing was tapped.
			Host.Run (2 * Host.Step);
			break;
		case "drag":
			string[] parts = arg.Split (' ', StringSplitOptions.RemoveEmptyEntries);
			float dy;
			// Default duration; the second TryParse overwrites it only when a SECONDS part is
			// given, so "drag 150" drags 150 pixels over 0.2 seconds, while "drag 150 x" prints
			// the usage.
			seconds = 0.2f;
			if (parts.Length == 0 || !float.TryParse (parts[0], NumberStyles.Float, CultureInfo.InvariantCulture, out dy)
				|| (parts.Length > 1 && !float.TryParse (parts[1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))) {
				Host.Say ("usage: drag DY [SECONDS]");
			} else if (!DragRecognizer.Drag (dy, seconds)) {
				Host.Say ("nothing to drag here");
			} else {
				// Runs for the drag's length plus two steps, which covers the recognizer's Started
				// frame and its final Ended frame.
				Host.Run (seconds + 2 * Host.Step);
			}
			break;
		case "key":
			// Any key but "escape" is refused, and time does not advance.
			if (arg != "escape") {
				Host.Say ("only the escape key is there");
				break;
			}
			Host.Press (KeyCode.Escape);
			Host.Run (2 * Host.Step);
			break;
		case "answer":
			if (!EtceteraAndroid.answer (arg)) Host.Say ("no open alert has " + arg);
			Host.Run (2 * Host.Step);
			break;
		case "wait":
			// A number that does not parse prints the usage and runs no time.
			if (float.TryParse (arg, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)) Host.Run (seconds);
			else Host.Say ("usage: wait SECONDS");
			break;
		case "show":
			Show ();
			break;
		case "quit":
			return false;
		default:
			Host.Say (Help);
			break;
		}
		// Also ends the console when the game itself asked to quit during this command.
		return !Host.QuitRequested;
	}

	/// <summary>Prints the scene's name and each active object in view that shows something.</summary>
	public static void Show ()
	{
		Host.Say ("scene " + Host.Scene);
		foreach (var go in Host.Objects.Where (o => o.activeInHierarchy && Host.InView (o))) {
			var shown = new List<string> ();
			foreach (var c in go.GetComponents<Component> ()) {
				if (c is UILabel && ((UILabel)c).text != "") shown.Add ("\"" + ((UILabel)c).text + "\"");
				if (c is UISprite) {
					var sprite = (UISprite)c;
					if (sprite.enabled && sprite.spriteName != "") shown.Add (sprite.spriteName);
					// Percentages are truncated: a fill of 0.456 prints "fill 45 %", and a sprite
					// at full fill prints no fill at all.
					if (sprite.enabled && sprite.fillAmount < 1) shown.Add ("fill " + (int)(sprite.fillAmount * 100) + " %");
				}
				if (c is UISlider) shown.Add ("bar " + (int)(((UISlider)c).value * 100) + " %");
				if (c is tk2dBaseSprite && ((tk2dBaseSprite)c).spriteName != "") shown.Add (((tk2dBaseSprite)c).spriteName);
				if (c is tk2dSpriteAnimator && ((tk2dSpriteAnimator)c).CurrentClip != null) shown.Add (((tk2dSpriteAnimator)c).CurrentClip.name);
				if (c is UIButton) shown.Add ("button");
				if (c is UIScrollView) shown.Add ("scrolled to " + c.transform.localPosition.x);
				if (c is Rigidbody2D) shown.Add ("at " + (Vector2)c.transform.position);
			}
			// Objects with nothing to report are left out of the listing.
			if (shown.Count > 0) Host.Say ("  " + go.name + ": " + string.Join (", ", shown));
		}
	}
}
