/*
 * Advances a distance score every 0.1 s while the background isn't paused and shows it in whole
 * metres. After each step, EnemyManager checks its unlock, speed and spawn tables against the new
 * score. The best score is kept in PlayerPrefs.
 */
using UnityEngine;
using System.Collections;

public class ScoreControl : MonoSingleton<ScoreControl> {

	public float score {
		get;
		private set;
	}

	public ScoreControl() {
		score = 0;
	}

	public void Run() {
		StartCoroutine(UpdateScoreRepeat(0.1f));
	}

	private IEnumerator UpdateScoreRepeat(float repeatRate) {
		while (true) {
			if (!BackgroundItemManager.instance.isPausing) {
				UpdateScore(repeatRate);
				UpdateUI();
				EnemyManager.instance.UpdateUnlock();
				EnemyManager.instance.UpdateSpeedRate();
				EnemyManager.instance.UpdateRespawnTime();
			}
			yield return new WaitForSeconds(repeatRate);
		}
	}

	/// <summary>
	/// Updates the score
	/// </summary>
	/// <param name="deltaTime">Delta time.</param>
	private void UpdateScore(float deltaTime) {
		score += deltaTime * Constant.SCORES_PER_SECOND * CatControl.instance.speedRate;
	}

	private void UpdateUI() {
		GetComponent<UILabel>().text = (int)score + "m";
	}

	public void Reset() {
		score = 0;
	}
	
	public bool IsBest() {
		// Compares the truncated score with the stored best, which reads as 0 when none has been
		// saved.
		return (int)score > PlayerPrefs.GetInt("bestScore");
	}
	
	public void Save() {
		PlayerPrefs.SetInt("bestScore", (int)score);
	}
}
