/*
 * Builds the end-of-game panel. It collects the enemy names unlocked during the run, and Show lays
 * out the score panel either alone or beside the unlock panel. The buttons hide ads before loading
 * another scene, and Back hides the panel and restores the other UI.
 */
using UnityEngine;
using System.Collections.Generic;

public class EndGameUI : MonoSingleton<EndGameUI> {

	public Transform[] uiList;

	private List<string> unlockedEnemies = new List<string>();

	public EndGameUI() {

	}

	public void Reset() {
		unlockedEnemies.Clear();
	}

	public void AddNewUnlock(string enemy) {
		unlockedEnemies.Add(enemy);
	}

	public void Show(int score, bool isBestScore) {
		gameObject.SetActive(true);

		// With unlocks, both panels share FIT_SCREEN_SCALE and sit side by side at x 330 and -230,
		// multiplied by that scale. Otherwise the score panel is centred and unscaled.
		if (unlockedEnemies.Count > 0) {
			UnlockUI.instance.Show(unlockedEnemies);
			float scale = Constant.FIT_SCREEN_SCALE;
			UnlockUI.instance.transform.localScale = new Vector3(scale, scale, 1f);
			UnlockUI.instance.transform.localPosition = new Vector3(330, 0) * scale;

			ScoreUI.instance.transform.localScale = new Vector3(scale, scale);
			ScoreUI.instance.transform.localPosition = new Vector3(-230, 31) * scale;

		} else {
			UnlockUI.instance.gameObject.SetActive(false);
			ScoreUI.instance.transform.localPosition = new Vector3(0, 31);
			ScoreUI.instance.transform.localScale = new Vector3(1f, 1f, 1f);
		}
		ScoreUI.instance.Show(score, isBestScore);
		SetVisibleUI(false);
	}

	public void OnClickOptionsBtn() {
		HideAds();
		Application.LoadLevel("Options");
	}

	public void OnClickDangerBtn() {
		HideAds();
		Application.LoadLevel("dangers");
	}

	public void OnClickHomeBtn() {
		HideAds();
		Application.LoadLevel("Menu");
	}

	public void OnClickBackBtn() {
		SetVisibleUI(true);
		HideAds();
		GameOverUI.instance.Reset();
		gameObject.SetActive(false);
	}

	public void HideAds() {
		Handheld.StopActivityIndicator();
		GoogleAds.instance.HideBaner();
	}

	public void SetVisibleUI(bool _status) {
		foreach(Transform someObject in uiList) {
			// Hides the listed objects by pushing z to int.MaxValue instead of deactivating them;
			// Back sets z to 0 again.
			someObject.localPosition = new Vector3(someObject.localPosition.x, someObject.localPosition.y, _status ? 0 : int.MaxValue);
		}
	}
}
