/*
 * Handles the menu buttons by loading scenes: Play opens the guide while the IsFirst preference is
 * 0 or absent, and clearing data deletes every PlayerPrefs key, the sound settings and enemy
 * warning flags among them, before loading the Loading scene.
 */
using UnityEngine;

public class MenuScene : MonoSingleton<MenuScene>
{
	public void Awake()
	{
		Common.SetMusic(this.gameObject.audio);
		Common.SetSounds(this.gameObject.audio);
	}

	public void OnClickPlayBtn()
	{
		if (PlayerPrefs.GetInt("IsFirst") == 0) {
			Application.LoadLevel ("Guide");
		} else {
			Application.LoadLevel ("Main");
		}

	}

	public void OnClickOptionsBtn()
	{
		Application.LoadLevel ("Options");
	}

	public void OnClickDangerBtn()
	{
		Application.LoadLevel ("dangers");
	}

	public void OnClickClearDataBtn()
	{
		PlayerPrefs.DeleteAll();
		Application.LoadLevel ("Loading");
	}

	public void OnClickGuideBtn () {
		Application.LoadLevel ("Guide");
	}

}
