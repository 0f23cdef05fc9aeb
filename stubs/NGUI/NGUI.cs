// Stand-in for the NGUI plug-in: labels, sprites, buttons with their click lists, the slider,
// grids, scroll views, the UI root, spring panels and tweens. Nothing is drawn.
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public float alpha = 1;
	public int width = 100;
}

public class UILabel : UIWidget
{
	public string text = "";
}

public class UISprite : UIWidget
{
	float fill = 1;

	public string spriteName = "";

	public float fillAmount { get { return fill; } set { fill = Mathf.Clamp01 (value); } }

	public void MakePixelPerfect () { transform.localScale = Vector3.one; }
}

/// <summary>A method to call: the target and the name of one of its methods with no parameters.</summary>
public class EventDelegate
{
	readonly MonoBehaviour target;
	readonly string methodName;

	public EventDelegate (MonoBehaviour target, string methodName)
	{
		this.target = target;
		this.methodName = methodName;
	}

	public void Execute () { target.GetType ().GetMethod (methodName).Invoke (target, null); }

	public static void Execute (List<EventDelegate> list)
	{
		foreach (var d in list.ToArray ()) d.Execute ();
	}
}

public class UIButton : MonoBehaviour
{
	public enum State { Normal, Hover, Pressed, Disabled }

	public List<EventDelegate> onClick = new List<EventDelegate> ();

	public virtual void SetState (State state, bool immediate) { }

	public void OnPress (bool isPressed) { SetState (isPressed ? State.Pressed : State.Normal, false); }

	public void OnClick () { EventDelegate.Execute (onClick); }
}

public class UISlider : UIWidget
{
	public float value;
}

/// <summary>Lays its children out in one column, cellHeight apart, top first.</summary>
public class UIGrid : MonoBehaviour
{
	public float cellHeight = 200;

	public void Reposition ()
	{
		int row = 0;
		foreach (Transform child in transform) child.localPosition = new Vector3 (0, -cellHeight * row++, 0);
	}
}

public class UIScrollView : MonoBehaviour { }

public class UIRoot : MonoBehaviour
{
	public int manualHeight = 720;
}

/// <summary>Moves its object's local position toward the target frame by frame until it arrives.</summary>
public class SpringPanel : MonoBehaviour
{
	public Vector3 target;
	public float strength = 10;

	public static SpringPanel Begin (GameObject go, Vector3 pos, float strength)
	{
		var sp = go.GetComponent<SpringPanel> () ?? go.AddComponent<SpringPanel> ();
		sp.target = pos;
		sp.strength = strength;
		sp.enabled = true;
		return sp;
	}

	void Update ()
	{
		Vector3 pos = Vector3.Lerp (transform.localPosition, target, 1 - (float)Math.Exp (-strength * Time.deltaTime));
		if (Vector3.Distance (pos, target) < 0.01f) {
			pos = target;
			enabled = false;
		}
		transform.localPosition = pos;
	}
}

/// <summary>Runs from 0 to 1 over its duration once, in a loop or back and forth; a finished
/// once tween disables itself and calls its onFinished list.</summary>
public abstract class UITweener : MonoBehaviour
{
	public enum Style { Once, Loop, PingPong }

	public Style style = Style.Once;
	public float duration = 1;
	public List<EventDelegate> onFinished = new List<EventDelegate> ();

	float factor;
	int direction = 1;

	public void PlayForward ()
	{
		direction = 1;
		enabled = true;
	}

	public void ResetToBeginning ()
	{
		factor = 0;
		direction = 1;
		OnUpdate (0, false);
	}

	void Update ()
	{
		factor += direction * Time.deltaTime / Mathf.Max (duration, 1e-4f);
		bool finished = false;
		if (factor >= 1 || factor <= 0) {
			switch (style) {
			case Style.Once:
				factor = Mathf.Clamp01 (factor);
				finished = true;
				break;
			case Style.Loop:
				factor -= (float)Math.Floor (factor);
				break;
			case Style.PingPong:
				factor = Mathf.Clamp01 (factor);
				direction = -direction;
				break;
			}
		}
		OnUpdate (factor, finished);
		if (finished) {
			enabled = false;
			EventDelegate.Execute (onFinished);
		}
	}

	protected abstract void OnUpdate (float factor, bool isFinished);
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one, to = Vector3.one;

	protected override void OnUpdate (float factor, bool isFinished) { transform.localScale = from + (to - from) * factor; }
}

public class TweenPosition : UITweener
{
	public Vector3 from, to;

	protected override void OnUpdate (float factor, bool isFinished) { transform.localPosition = from + (to - from) * factor; }
}

public class TweenAlpha : UITweener
{
	public float from = 1, to = 1;

	protected override void OnUpdate (float factor, bool isFinished)
	{
		var w = GetComponent<UIWidget> ();
		if (w != null) w.alpha = from + (to - from) * factor;
	}
}
