/*
 * Sets up the play scene: frame rate, sound settings and a time-of-day background theme. It also
 * pauses the game by freezing time and child audio, and its Reset restarts each game system for a
 * new run.
 */
using UnityEngine;
using System;

public class MainScene : MonoSingleton<MainScene> {
	
	public tk2dSlicedSprite background;

	public string theme {
		get;
		private set;
	}

	public bool isPausing {
		get;
		private set;
	}

	public MainScene() {
		theme = "N";
		isPausing = false;
	}

	public void Awake() {
		Common.SetMusic(gameObject.audio);
		Common.SetSounds(gameObject.audio);
		InitFPS();
		InitTheme();
	}

	private void InitFPS() {
		Application.targetFrameRate = Constant.FPS;
	}

	private void InitTheme() {
		var hour = DateTime.Now.Hour;
		// Uses the local hour. For example, 14:00 gives "A" and the sprite Background_A, and any
		// hour from 18:00 to 05:59 gives "N".
		if (6 <= hour && hour < 12)  {
			theme = "M";
		} else if (12 <= hour && hour < 18) {
			theme = "A";
		} else {
			theme = "N";
		}
		
		background.SetSprite("Background_" + theme);
	}

	public void Reset() {
		CatControl.instance.Reset();
		BackgroundItemManager.instance.MoveAll();
		EnemyManager.instance.Reset();
		ScoreControl.instance.Reset();
		EndGameUI.instance.Reset();
		Reborn.instance.heart = Constant.HEART_PER_GAME;
	}

	public void Pause() {
		isPausing = true;
		// A zero time scale also freezes the spawn and score loops that wait with WaitForSeconds.
		// This object's own source is skipped, so the music keeps playing.
		Time.timeScale = 0;
		foreach (var source in GetComponentsInChildren<AudioSource>()) {
			if (!source.enabled || source == this.audio) {
				continue;
			}
			source.Pause();
		}
	}

	public void Resume() {
		isPausing = false;
		Time.timeScale = 1;
		foreach (var source in GetComponentsInChildren<AudioSource>()) {
			if (!source.enabled || source == this.audio) {
				continue;
			}
			source.Play();
		}
	}
}
