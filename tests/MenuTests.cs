/*
 * Checks the menu and the screens it leads to: the guide, clearing data, options, the leaderboard,
 * credits, top scores, dangers, the back key and button presses. Tests that call StartGame have
 * defaults seeded by Loading; the others load their scene directly on empty data. TapsOpen reloads
 * the starting scene before each tap, so every pair starts from the same screen.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void Menu_buttons_open_their_screens_and_play_opens_the_guide_only_the_first_time ()
	{
		StartGame ();
		// IsFirst is unset on fresh data, so Play goes through the guide; once the guide was seen,
		// Play opens Main directly.
		Run ("tap Play");
		Assert.Equal ("Guide", Host.Scene);
		Run ("tap GoToGame");
		Assert.Equal ("Main", Host.Scene);
		Host.Load ("Menu");
		Run ("tap Play");
		Assert.Equal ("Main", Host.Scene);
		TapsOpen ("Menu", "Options:Options", "Danger:dangers", "Guide:Guide");
	}

	[Fact]
	public void Clear_data_wipes_everything_and_restarts_at_loading_with_defaults_seeded_again ()
	{
		StartGame ();
		PlayerPrefs.SetInt ("bestScore", 900);
		PlayerPrefs.SetInt ("BlueBeauty", 1);
		PlayerPrefs.SetInt ("optionMusic", 0);
		// Clearing wipes every saved value and restarts at Loading, which seeds the music option
		// and the starting dangers again. The best score and Blue Beauty stay 0, and only one
		// QuitGame exists afterwards.
		Run ("tap ClearData");
		Assert.Equal ("Loading", Host.Scene);
		Run ("wait 3.2");
		Assert.Equal ("Menu", Host.Scene);
		Assert.Equal (0, PlayerPrefs.GetInt ("bestScore"));
		Assert.Equal (0, PlayerPrefs.GetInt ("BlueBeauty"));
		Assert.Equal (1, PlayerPrefs.GetInt ("optionMusic"));
		Assert.Equal (1, PlayerPrefs.GetInt ("Sharkoo"));
		Assert.Single (Object.FindObjectsOfType<QuitGame> ());
	}

	[Fact]
	public void Guide_pages_scroll_and_the_first_visit_hides_the_close_button ()
	{
		StartGame ();
		Run ("tap Guide", "wait 0.1");
		// The first visit offers GoToGame without BackToMenu. It leaves IsFirst at 1, so a later
		// visit offers BackToMenu without GoToGame.
		Assert.Null (GameObject.Find ("BackToMenu"));
		Assert.EndsWith ("4s", Text ("Text8"));
		Assert.EndsWith ("8s", Text ("Text9"));
		Assert.Equal ("Next", Text ("Label"));
		Run ("tap Next", "wait 1");
		// Next scrolls one page, 1136 units, to the left within a second; Back scrolls it home
		// again.
		Assert.Equal (-1136, GameObject.Find ("ScrollView").transform.localPosition.x, 1);
		Run ("tap Back", "wait 1");
		Assert.Equal (0, GameObject.Find ("ScrollView").transform.localPosition.x, 1);
		Assert.Equal (1, PlayerPrefs.GetInt ("IsFirst"));

		Host.Load ("Guide");
		Run ("wait 0.1");
		Assert.Null (GameObject.Find ("GoToGame"));
		Run ("tap BackToMenu");
		Assert.Equal ("Menu", Host.Scene);
	}

	[Fact]
	public void Options_toggles_are_saved_as_one_or_zero_applied_and_kept_over_a_restart ()
	{
		StartGame ();
		Run ("tap Options", "wait 0.1", "tap SoundOn", "tap MusicOn");
		// Turning a toggle off saves 0 and swaps its On button for Off; music off disables the
		// audio on Game.
		Assert.Equal (0, PlayerPrefs.GetInt ("optionSound"));
		Assert.Equal (0, PlayerPrefs.GetInt ("optionMusic"));
		Assert.NotNull (GameObject.Find ("SoundOff"));
		Assert.Null (GameObject.Find ("SoundOn"));
		Assert.False (GameObject.Find ("Game").audio.enabled);

		// Reloading Options reads the saved values back, so MusicOff shows; tapping it saves 1 and
		// enables the music.
		Host.Load ("Options");
		Run ("wait 0.1");
		Assert.NotNull (GameObject.Find ("MusicOff"));
		Assert.False (GameObject.Find ("Game").audio.enabled);
		Run ("tap MusicOff");
		Assert.Equal (1, PlayerPrefs.GetInt ("optionMusic"));
		Assert.True (GameObject.Find ("Game").audio.enabled);

		TapsOpen ("Options", "Credits:Credits", "Top:TopScore", "Exit:Menu");
	}

	[Fact]
	public void Rank_shows_the_leaderboard_when_signed_in_and_a_network_error_when_not ()
	{
		StartGame ();
		Run ("tap Options", "tap Rank", "wait 6");
		Assert.Contains ("leaderboard YOUR_LEADERBOARD_ID", output.ToString ());
		Assert.DoesNotContain ("toast", output.ToString ());

		// The Local platform never signs in, so Rank gives a network error toast between 4.5 and
		// 5.5 seconds after the tap.
		Social.Active = new UnityEngine.SocialPlatforms.Local ();
		Run ("tap Rank", "wait 4.5");
		Assert.DoesNotContain ("toast", output.ToString ());
		Run ("wait 1");
		Assert.Contains ("toast: Network error", output.ToString ());
	}

	[Fact]
	public void Credits_cycle_the_names_from_zero_to_five_and_exit_to_options ()
	{
		Host.Load ("Credits");
		// The names change every two seconds: 1 at 2.1, 5 at 10.1, then back to 0 at 12.1.
		Run ("wait 2.1");
		Assert.Equal ("Credits_Name_1", Find<UISprite> ("CreditName").spriteName);
		Run ("wait 8");
		Assert.Equal ("Credits_Name_5", Find<UISprite> ("CreditName").spriteName);
		Run ("wait 2");
		Assert.Equal ("Credits_Name_0", Find<UISprite> ("CreditName").spriteName);
		Run ("tap Exit");
		Assert.Equal ("Options", Host.Scene);
	}

	[Fact]
	public void Top_scores_show_the_ten_saved_entries_with_their_dates ()
	{
		for (int i = 0; i < 10; i++) {
			// Scores are saved as plain numbers in text; the screen adds the m.
			PlayerPrefs.SetString ("Score_Score_" + i, (100 - i).ToString ());
			PlayerPrefs.SetString ("Score_Date_" + i, "day " + i);
		}
		Host.Load ("TopScore");
		Run ("wait 0.1");
		Assert.Equal ("100m", Text ("Score0"));
		Assert.Equal ("91m", Text ("Score9"));
		Assert.Equal ("day 9", Text ("Date9"));
		Run ("tap Exit");
		Assert.Equal ("Options", Host.Scene);
	}

	[Fact]
	public void Dangers_show_unlocked_ones_and_only_those_open_the_popup_with_the_knock_count ()
	{
		StartGame ();
		PlayerPrefs.SetInt ("Prickle_Knock", 3);
		Run ("tap Danger", "wait 0.1");
		// An unlocked danger's first child shows its _01 sprite and a locked one shows _02; only
		// unlocked dangers open the popup.
		Assert.Equal ("Dangers_Prickle_01", GameObject.Find ("Prickle").transform.Cast<Transform> ().First ().GetComponent<UISprite> ().spriteName);
		Assert.Equal ("Dangers_BlueBeauty_02", GameObject.Find ("BlueBeauty").transform.Cast<Transform> ().First ().GetComponent<UISprite> ().spriteName);
		Run ("tap BlueBeauty");
		Assert.Null (GameObject.Find ("Popup"));
		Run ("tap Prickle");
		Assert.NotNull (GameObject.Find ("Popup"));
		Assert.Equal ("Dangers_Prickle_01", Find<UISprite> ("InfoImage").spriteName);
		Assert.Equal ("A spiky ball that drifts straight at you.", Text ("InfoText"));
		Assert.Equal ("Prickle has knocked you out 3 times.", Text ("Knock"));
		// The first Close shuts the popup and stays on dangers; a second Close goes back to the
		// menu.
		Run ("tap Close");
		Assert.Null (GameObject.Find ("Popup"));
		Assert.Equal ("dangers", Host.Scene);
		Run ("tap Close");
		Assert.Equal ("Menu", Host.Scene);
	}

	[Fact]
	public void Back_key_asks_to_quit_and_only_yes_quits ()
	{
		StartGame ();
		Run ("key escape");
		Assert.Contains ("alert: Do you want to quit? [Yes] [No]", output.ToString ());
		// No leaves the game running; only Yes sets the quit request.
		Run ("answer No", "wait 0.5");
		Assert.False (Host.QuitRequested);
		Run ("key escape", "answer Yes");
		Assert.True (Host.QuitRequested);
	}

	[Fact]
	public void Buttons_shrink_while_pressed_and_the_ui_root_follows_the_screen ()
	{
		StartGame ();
		// manualHeight matches the stub screen's height of 640.
		Assert.Equal (640, Find<UIRoot> ("NGUI").manualHeight);
		var play = GameObject.Find ("Play");
		play.SendMessage ("OnPress", true);
		// A pressed button scales to 0.9 and returns to 1 on release.
		Assert.Equal (0.9f, play.transform.localScale.x, 3);
		play.SendMessage ("OnPress", false);
		Assert.Equal (1f, play.transform.localScale.x, 3);
	}
}
