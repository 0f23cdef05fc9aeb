/*
 * Drives a running game through game over: the hit, the revive offer, the ad, the end screen, and
 * also the pause menu. Each test starts in the Main scene set up by MainTest. Die puts a Prickle
 * just ahead of the cat, then waits for the fall and for the cat to vanish. At the default hearts
 * a death offers View and a fifteen second countdown. Setting Reborn's heart to 1 before the fall
 * gives a death with no revive, and the end screen follows about five seconds later. Scores are
 * compared as whole metres, the form the end screen and saved lists use.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class EndTests : MainTest
{
	/// <summary>A danger in the cat's way; the game over screen shows once the cat has fallen.</summary>
	void Die ()
	{
		// One unit to the right at the cat's height, close enough that the hit has happened within
		// the 0.1 seconds waited next.
		Spawn ("Prickle", catPos.x + 1, catPos.y);
		Run ("wait 0.1");
		Assert.True (cat.isDied);
		Assert.Equal ("CatDieNormal", catClip);
		// 1.3 seconds after the spawn the fall is over and the cat object is inactive; the screen
		// timings in the tests count from here.
		Run ("wait 1.2");
		Assert.False (cat.gameObject.activeSelf);
	}

	[Fact]
	public void A_hit_counts_a_knock_and_game_over_counts_down_fifteen_seconds_to_the_end_screen ()
	{
		Die ();
		// Knocks are counted per danger under its name plus _Knock, the count the Dangers popup
		// shows.
		Assert.Equal (1, PlayerPrefs.GetInt ("Prickle_Knock"));
		Assert.Equal ("0 : 15", Text ("Time"));
		Assert.Equal ("Watch an ad to fly on?", Text ("Question"));
		Assert.NotNull (GameObject.Find ("View"));
		// A run starts with 2 hearts (checked after Back below); after this death 1 is left and
		// View is still offered.
		Assert.Equal (1, Reborn.instance.heart);
		// At 15.1 seconds the countdown reads 0 : 0 and the end screen is not up yet; one second
		// later it has replaced GameOverUI.
		Run ("wait 15.1");
		Assert.Equal ("0 : 0", Text ("Time"));
		Assert.Null (GameObject.Find ("EndGameUI"));
		Run ("wait 1");
		Assert.Null (GameObject.Find ("GameOverUI"));
		Assert.Equal ((int)ScoreControl.instance.score + "m", Text ("EndScore"));
		Run ("tap Home");
		Assert.Equal ("Menu", Host.Scene);
	}

	[Fact]
	public void Revive_needs_both_a_heart_and_a_loaded_ad ()
	{
		// Revive is possible with the default hearts and the ad wrapper made; zero hearts alone
		// makes it impossible.
		Assert.True (Reborn.instance.canReborn ());
		Reborn.instance.heart = 0;
		Assert.False (Reborn.instance.canReborn ());
		Reborn.instance.heart = 1;
		// With 1 heart before the fall no revive is offered: no View, Question or countdown.
		// GameOverUI comes 6 seconds after the hit (0.1 + 1.2 + 4.7) and EndGameUI 0.4 seconds
		// after that.
		Die ();
		Assert.Null (GameObject.Find ("View"));
		Assert.Null (GameObject.Find ("Question"));
		Assert.Null (GameObject.Find ("Time"));
		Run ("wait 4.7");
		Assert.NotNull (GameObject.Find ("GameOverUI"));
		Run ("wait 0.4");
		Assert.NotNull (GameObject.Find ("EndGameUI"));
		// With the ad wrapper dropped, even 2 hearts are not enough.
		NoAdsYet ();
		Reborn.instance.heart = 2;
		Assert.False (Reborn.instance.canReborn ());
	}

	[Fact]
	public void View_shows_the_ad_then_the_revive_screen_and_the_cat_flies_again_two_seconds_later ()
	{
		Die ();
		Run ("tap View");
		Assert.Null (GameObject.Find ("GameOverUI"));
		Assert.Equal ("Here we go again!", Text ("RebornTitle"));
		Assert.Equal (0, GoogleAds.instance.m_VideoStt);
		Assert.True (GoogleAds.instance.HasVideoAds ());
		// The cat returns between 1.8 and 2.1 seconds after View, alive and flying, and the revive
		// screen is gone.
		Run ("wait 1.8");
		Assert.False (cat.gameObject.activeSelf);
		Run ("wait 0.3");
		Assert.True (cat.gameObject.activeSelf);
		Assert.False (cat.isDied);
		Assert.Equal ("CatFly", catClip);
		Assert.Null (GameObject.Find ("Reborn"));
		float score = ScoreControl.instance.score;
		Run ("wait 1");
		// A rising score shows the run went on from where it stopped; a new run would have reset
		// it to about 0.
		Assert.True (ScoreControl.instance.score > score);
	}

	[Fact]
	public void End_screen_saves_a_new_best_lists_it_first_shows_unlocks_and_back_starts_a_new_run ()
	{
		// 25.2 untouched seconds pass the milestone that unlocks Blue Beauty (see the flight
		// tests), so this end screen has a new danger to list.
		Untouchable ();
		Run ("wait 25.2");
		cat.GetComponent<Collider2D> ().enabled = true;
		Reborn.instance.heart = 1;
		Die ();
		Run ("wait 5.1");
		int score = (int)ScoreControl.instance.score;
		Assert.Equal (score + "m", Text ("EndScore"));
		// Any score beats the saved best of 0 on fresh data, so it is stored and put first in the
		// local list. Slot 1 keeps the single space Loading seeds into empty slots.
		Assert.Equal (score, PlayerPrefs.GetInt ("bestScore"));
		Assert.Equal ("New best score!", Text ("BestTitle"));
		Assert.NotNull (GameObject.Find ("Best"));
		Assert.Null (GameObject.Find ("Title"));
		Assert.Equal (score.ToString (), PlayerPrefs.GetString ("Score_Score_0"));
		Assert.Equal (" ", PlayerPrefs.GetString ("Score_Score_1"));
		Assert.Equal ("New dangers", Text ("UnlockTitle"));
		Assert.Equal ("Blue Beauty", Text ("UILabel"));
		Assert.Equal ("Dangers_BlueBeauty_01", Find<UISprite> ("UISprite").spriteName);
		Assert.NotNull (GameObject.Find ("Row0"));
		Assert.Null (GameObject.Find ("Row1"));
		// Five names need a second row 100 units below the first, but one name needs only the
		// first row, so Show rebuilds its rows on every call.
		UnlockUI.instance.Show (new List<string> { "Burst", "Twin", "Pirah", "Helixcloud", "Lobsto" });
		Assert.Equal (Vector3.zero, GameObject.Find ("Row0").transform.localPosition);
		Assert.Equal (new Vector3 (0, -100), GameObject.Find ("Row1").transform.localPosition);
		UnlockUI.instance.Show (new List<string> { "Burst" });
		Assert.Null (GameObject.Find ("Row1"));
		// With the end screen up there is no Pause button: the tap reports nothing to tap, and
		// show lists no Pause.
		Run ("tap Pause", "show");
		Assert.Contains ("nothing named Pause to tap", output.ToString ());
		Assert.DoesNotContain ("  Pause:", output.ToString ());

		// Back starts a new run: the score is back near 0, hearts are refilled to 2 and the cat is
		// shown.
		Run ("tap Back");
		Assert.Null (GameObject.Find ("EndGameUI"));
		Assert.True (ScoreControl.instance.score <= 1);
		Assert.Equal (2, Reborn.instance.heart);
		Assert.True (cat.gameObject.activeSelf);
		Reborn.instance.heart = 1;
		// This second score is below the saved best, so the best stays. Title shows instead of
		// BestTitle, no unlock list appears and the score panel moves to (0, 31).
		Die ();
		Run ("wait 5.1");
		Assert.Equal (score, PlayerPrefs.GetInt ("bestScore"));
		Assert.NotNull (GameObject.Find ("Title"));
		Assert.Null (GameObject.Find ("BestTitle"));
		Assert.Null (GameObject.Find ("UnlockUI"));
		Assert.Equal (new Vector3 (0, 31), GameObject.Find ("ScoreUI").transform.localPosition);
		Run ("tap Danger");
		Assert.Equal ("dangers", Host.Scene);
	}

	[Fact]
	public void Share_posts_the_score_to_Twitter_and_Facebook_and_a_best_is_reported_to_the_leaderboard ()
	{
		Run ("wait 1");
		Reborn.instance.heart = 1;
		Die ();
		Run ("wait 5.1");
		int score = (int)ScoreControl.instance.score;
		// The best from the first run is reported to the leaderboard as the end screen opens.
		Assert.Contains ("leaderboard YOUR_LEADERBOARD_ID: reported " + score, output.ToString ());
		Run ("tap Twitter");
		Assert.Contains ("twitter: I glided " + score + "m in the sky!", output.ToString ());
		Assert.Contains ("toast: Your score was posted.", output.ToString ());
		Run ("tap Facebook");
		Assert.Contains ("facebook: I glided " + score + "m in the sky!", output.ToString ());
	}

	[Fact]
	public void Best_counts_whole_metres_and_the_local_list_keeps_the_ten_newest_first ()
	{
		Run ("wait 1");
		int score = (int)ScoreControl.instance.score;
		PlayerPrefs.SetInt ("bestScore", score);
		// IsBest works in whole metres: a best equal to the truncated score is not beaten, while
		// one less is.
		Assert.False (ScoreControl.instance.IsBest ());
		PlayerPrefs.SetInt ("bestScore", score - 1);
		Assert.True (ScoreControl.instance.IsBest ());
		// Eleven additions leave ten entries, newest first: scores 11 down to 2 remain and 1 is
		// dropped, with the dates moving alongside.
		for (int i = 1; i <= 11; i++) ScoreUI.instance.AddtBestScoreToLocal (i, "day " + i);
		Assert.Equal (Enumerable.Range (2, 10).Reverse ().Select (i => i.ToString ()), Enumerable.Range (0, 10).Select (i => PlayerPrefs.GetString ("Score_Score_" + i)));
		Assert.Equal ("day 11", PlayerPrefs.GetString ("Score_Date_0"));
	}

	[Fact]
	public void Pause_stops_time_and_effects_its_options_toggle_sound_and_home_leaves ()
	{
		Run ("tap Pause");
		// Pause sets timeScale to 0 and stops the cat's sounds but not the music on Game; five
		// seconds of waiting add no score.
		Assert.Equal (0f, Time.timeScale);
		Assert.False (cat.audio.isPlaying);
		Assert.True (GameObject.Find ("Game").audio.isPlaying);
		float score = ScoreControl.instance.score;
		Run ("wait 5");
		Assert.Equal (score, ScoreControl.instance.score);
		Assert.Null (GameObject.Find ("SoundOn"));
		Run ("tap Options", "tap SoundOn");
		// Turning sound off saves 0 and mutes the cat at once; Resume then restores time and
		// sound.
		Assert.Equal (0, PlayerPrefs.GetInt ("optionSound"));
		Assert.True (cat.audio.mute);
		Assert.NotNull (GameObject.Find ("SoundOff"));
		Run ("tap Resume", "wait 1");
		Assert.Equal (1f, Time.timeScale);
		Assert.True (cat.audio.isPlaying);
		Assert.True (ScoreControl.instance.score > score);
		// Home from pause opens the menu with timeScale back at 1, so the menu is not left frozen.
		Run ("tap Pause", "tap Home");
		Assert.Equal ("Menu", Host.Scene);
		Assert.Equal (1f, Time.timeScale);
	}
}
