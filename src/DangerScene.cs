/*
 * Controls the dangers gallery scene: applies the audio options, writes the localized "Skydanger"
 * title into the scene and the popup, and makes close dismiss an open popup first, otherwise
 * return to Menu.
 */
using UnityEngine;

public class DangerScene : MonoSingleton<DangerScene>
{	
	public UISprite m_Close;
	public UILabel m_Title;

	public void Awake () {
		Common.SetMusic (gameObject.audio);
		Common.SetSounds (gameObject.audio);
	}
	
	private void Start () {
		Danger_Popup.instance.m_Title_Popup.text = Locale.instance.getTextById ("Skydanger");

		m_Title.text = Locale.instance.getTextById ("Skydanger");
	}

	private void Update () {

	}

	public void ClosePopup () {
		// Closing takes two steps: the first call only hides the popup, and a later call leaves
		// the scene.
		if (Danger_Popup.instance.gameObject.activeSelf) {
			Danger_Popup.instance.ResetPopup ();
		} else {
			Application.LoadLevel ("Menu");
		}
	}
}
