using UnityEngine;

/// <summary>
/// Tweens only the local y position, from "from" to "to".
/// </summary>
public class TweenPositionY : UITweener
{
	public float from;
	public float to;

	protected override void OnUpdate (float factor, bool isFinished)
	{
		Vector3 pos = transform.localPosition;
		transform.localPosition = new Vector3 (pos.x, from + (to - from) * factor, pos.z);
	}
}
