/*
 * Credits screen: applies the audio options on Awake and returns to Options on exit. Each
 * NextFrame call shows the next name sprite in the order 1 to 5, then 0, and replays its position
 * tweens.
 */
using UnityEngine;

public class Credits : MonoBehaviour
{
	public UISprite m_Mid;

	private int frame;

	public void Awake () {
		Common.SetMusic (gameObject.audio);
		Common.SetSounds (gameObject.audio);
	}

	public void OnClickExit () {
		Application.LoadLevel ("Options");
	}

	public void NextFrame () {
		frame++;

		if (frame > 5) {
			frame = 0;
		}

		m_Mid.spriteName = "Credits_Name_" + frame;
		m_Mid.MakePixelPerfect ();

		// Every tween is rewound before any starts, so they all play together from their
		// beginnings.
		TweenPosition[] tweens = m_Mid.GetComponents<TweenPosition> ();

		foreach (TweenPosition tween in tweens) {
			tween.ResetToBeginning ();
		}

		foreach (TweenPosition tween in tweens) {
			tween.PlayForward ();
		}
	}
}
