// Stand-in for the 2D Toolkit plug-in: sprites that keep their sprite name and colour, and an
// animator that plays clips by scaled time, raising frame events and completion.
using System;
using System.Linq;
using UnityEngine;

public class tk2dBaseSprite : MonoBehaviour
{
	public string spriteName = "";
	public Color color = Color.white;

	/// <summary>
	/// Only the name is stored, and nothing is looked up or drawn; tk2d resolves the name against
	/// the sprite collection.
	/// </summary>
	public void SetSprite (string name) { spriteName = name; }
}

public class tk2dSprite : tk2dBaseSprite { }

public class tk2dSlicedSprite : tk2dBaseSprite { }

public class tk2dSpriteAnimationFrame
{
	public string eventInfo = "";
}

public class tk2dSpriteAnimationClip
{
	public enum WrapMode { Loop, Once }

	public string name;
	public float fps = 10;
	public WrapMode wrapMode = WrapMode.Once;
	public tk2dSpriteAnimationFrame[] frames;

	/// <summary>A clip of the given length whose frames carry the events given as "frame:event".</summary>
	public tk2dSpriteAnimationClip (string name, int length, WrapMode wrapMode, params string[] events)
	{
		this.name = name;
		this.wrapMode = wrapMode;
		frames = Enumerable.Range (0, length).Select (i => new tk2dSpriteAnimationFrame ()).ToArray ();
		foreach (var e in events) {
			int colon = e.IndexOf (':');
			frames[int.Parse (e.Substring (0, colon))].eventInfo = e.Substring (colon + 1);
		}
	}

	public tk2dSpriteAnimationFrame GetFrame (int frame) { return frames[frame]; }
}

public class tk2dSpriteAnimation
{
	public tk2dSpriteAnimationClip[] clips;

	public tk2dSpriteAnimation (params tk2dSpriteAnimationClip[] clips) { this.clips = clips; }

	public tk2dSpriteAnimationClip GetClipByName (string name) { return clips.FirstOrDefault (c => c.name == name); }
}

public class tk2dSpriteAnimator : MonoBehaviour
{
	public tk2dSpriteAnimation Library;
	public tk2dSpriteAnimationClip DefaultClip;
	public Action<tk2dSpriteAnimator, tk2dSpriteAnimationClip, int> AnimationEventTriggered;
	public Action<tk2dSpriteAnimator, tk2dSpriteAnimationClip> AnimationCompleted;

	float clipTime;
	int frame;

	public tk2dSpriteAnimationClip CurrentClip { get; private set; }
	public bool Playing { get; private set; }

	void Awake ()
	{
		if (DefaultClip != null) Play (DefaultClip);
	}

	public void Play () { Play (CurrentClip ?? DefaultClip); }

	/// <summary>A clip that is already playing goes on; any other starts from its first frame.</summary>
	public void Play (tk2dSpriteAnimationClip clip)
	{
		if (clip == CurrentClip && Playing) return;
		CurrentClip = clip;
		PlayFromFrame (0);
	}

	public void PlayFromFrame (int frame)
	{
		if (CurrentClip == null) CurrentClip = DefaultClip;
		Playing = true;
		this.frame = frame;
		clipTime = frame;
		Enter (frame);
	}

	public void StopAndResetFrame ()
	{
		Playing = false;
		frame = 0;
		clipTime = 0;
	}

	void Enter (int frame)
	{
		var clip = CurrentClip;
		// Any frame with a non-empty eventInfo raises the event here; tk2d raises it only for
		// frames whose triggerEvent flag is set.
		if (!string.IsNullOrEmpty (clip.frames[frame].eventInfo) && AnimationEventTriggered != null) AnimationEventTriggered (this, clip, frame);
	}

	void Update ()
	{
		if (!Playing || CurrentClip == null) return;
		var clip = CurrentClip;
		clipTime += Time.deltaTime * clip.fps;
		while (Playing && clip == CurrentClip && frame + 1 <= clipTime) {
			if (frame + 1 < clip.frames.Length) {
				Enter (++frame);
			} else if (clip.wrapMode == tk2dSpriteAnimationClip.WrapMode.Loop) {
				clipTime -= clip.frames.Length;
				frame = 0;
				Enter (0);
			} else {
				Playing = false;
				if (AnimationCompleted != null) AnimationCompleted (this, clip);
			}
		}
	}
}
