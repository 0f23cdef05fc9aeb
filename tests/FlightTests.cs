/*
 * Checks flight in the Main scene: how drags move the cat, how far it may go, how items, foods and
 * dangers enter and get pooled, and what score milestones change. Most tests first make the cat
 * untouchable, so long waits are not cut short by a hit. Object counts in Host.Objects after long
 * runs show that objects leaving the view are reused rather than made anew.
 */
using System;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;
using Xunit;

public class FlightTests : MainTest
{
	[Fact]
	public void Flicks_glide_capped_too_fast_ones_flop_or_purl_and_the_cat_keeps_to_its_band ()
	{
		int hour = DateTime.Now.Hour;
		// The background follows the local hour: 6 to 11 gives M, 12 to 17 gives A, and all other
		// hours give N.
		string theme = hour >= 6 && hour < 12 ? "M" : hour >= 12 && hour < 18 ? "A" : "N";
		Assert.Equal ("Background_" + theme, Find<tk2dSlicedSprite> ("Background").spriteName);
		Untouchable ();
		float y = catPos.y;
		// Each entry is drag:clip:velocity. A 300 drag glides up at 5, but 600 only reaches 5.5,
		// so the speed is capped. Drags of 900 and -900 are too fast and give CatPurl and CatFlop
		// instead.
		foreach (var flick in new[] { "300:CatGlideUp:5", "600:CatGlideUp:5.5", "-300:CatGlideDown:-5", "900:CatPurl:5", "-900:CatFlop:-6" }) {
			string[] f = flick.Split (':');
			Run ("drag " + f[0]);
			Assert.Equal (f[1], catClip);
			Assert.Equal (float.Parse (f[2]), cat.rigidbody2D.velocity.y, 2);
			// The push is over within 0.3 seconds, leaving vertical speed 0; the whole second lets
			// the clip return to CatFly.
			Run ("wait 0.3");
			Assert.Equal (0, cat.rigidbody2D.velocity.y, 2);
			Run ("wait 0.7");
		}
		Assert.Equal ("CatFly", catClip);
		// Put far outside its band, the cat is pulled back within one frame to about 2.84 at the
		// top and -2.74 at the bottom.
		cat.transform.position = new Vector2 (catPos.x, 9);
		Host.Frame ();
		Assert.InRange (catPos.y, 2.84f, 2.85f);
		cat.transform.position = new Vector2 (catPos.x, -9);
		Host.Frame ();
		Assert.InRange (catPos.y, -2.74f, -2.73f);
	}

	[Fact]
	public void Items_foods_and_dangers_enter_at_the_right_edge_move_left_and_are_reused ()
	{
		Untouchable ();
		// By 5.6 seconds a food and a danger have entered at the right edge and are moving left.
		Run ("wait 5.6");
		var right = Constant.VIEW_HALF_WIDTH;
		Assert.Contains (Object.FindObjectsOfType<FoodControl> (), f => f.transform.position.x > 0 && f.rigidbody2D.velocity.x < 0);
		Assert.Contains (Object.FindObjectsOfType<EnemyControl> (), e => e.transform.position.x > right - 5 && e.rigidbody2D.velocity.x < 0);
		var items = Object.FindObjectsOfType<BackgroundItemControl> ();
		Assert.NotEmpty (items);
		Assert.All (items, b => Assert.True (b.rigidbody2D.velocity.x < 0));
		Run ("wait 25");
		// 30 seconds in there are still 4 foods, and 5 lone dangers plus the Blue Beauty unlocked
		// at 25.2 seconds; group members are left out by their parent's tag.
		Assert.Equal (4, Host.Objects.Count (o => o.GetComponent<FoodControl> () != null));
		Assert.Equal (5 + 1, Host.Objects.Count (o => o.GetComponent<EnemyControl> () != null && o.transform.parent.tag != "EnemyGroup"));
		Assert.InRange (Host.Objects.Count (o => o.GetComponent<CloudControl> () != null), 2, 5);
		Assert.Contains (Object.FindObjectsOfType<EnemyControl> (), e => e.rigidbody2D.velocity.x < 0);
	}

	[Fact]
	public void Groups_spawn_whole_and_members_that_left_stay_hidden_until_the_group_is_reused ()
	{
		Untouchable ();
		foreach (var type in new[] { "Twin", "Pirah", "Helixcloud" }) {
			var group = Spawn (type, 4, 0);
			var members = group.GetComponentsInChildren<EnemyControl> ();
			var start = members.Select (m => m.transform.localPosition.x).ToArray ();
			// Up to 300 frames for the group to leave and deactivate itself; its members go
			// inactive with it.
			for (int i = 0; i < 300 && group.activeSelf; i++) Host.Frame ();
			Assert.False (group.activeSelf);
			Assert.DoesNotContain (members, m => m.gameObject.activeSelf);
			group.SetActive (true);
			group.GetComponent<EnemyGroupControl> ().Reset ();
			Assert.True (members.All (m => m.gameObject.activeSelf));
			// RandomPos moves the group as a whole and keeps each member's x offset. Asked for the
			// bottom section, a Helixcloud still ends above y 0 and the others below it.
			group.GetComponent<EnemyGroupControl> ().RandomPos (Define.RESPAWN_SECTION_BOTTOM);
			Assert.Equal (start, members.Select (m => m.transform.localPosition.x).ToArray ());
			Assert.True (type == "Helixcloud" ? group.transform.position.y > 0 : group.transform.position.y < 0);
			Assert.All (members, m => Assert.True (m.rigidbody2D.velocity.x < 0));
		}
	}

	[Fact]
	public void Score_grows_ten_metres_a_second_and_milestones_unlock_dangers_then_speed_and_spawn_rate_until_a_new_run ()
	{
		Untouchable ();
		Run ("wait 10");
		// 10 seconds at ten metres a second gives about 100, and the label shows the whole metres.
		Assert.InRange (ScoreControl.instance.score, 99, 103);
		Assert.Equal ((int)ScoreControl.instance.score + "m", Text ("Score"));
		Run ("wait 15.2");
		// At 25.2 seconds the Blue Beauty milestone passes: a warning shows, its flag is saved and
		// one joins the pool.
		Assert.Equal ("Danger ahead: Blue Beauty", Text ("Warning"));
		Assert.Equal ("Dangers_BlueBeauty_02", Find<UISprite> ("WarningImage").spriteName);
		Assert.Equal (1, PlayerPrefs.GetInt ("BlueBeauty"));
		Assert.Single (Host.Objects, o => o.GetComponent<BlueBeautyControl> () != null);
		Run ("wait 3.1");
		Assert.Null (GameObject.Find ("EnemyWarning"));
		// respawnTime is private, so it is read by reflection; its min is already 3.5 here, below
		// the 5 a reset restores.
		var respawn = typeof(EnemyManager).GetField ("respawnTime", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
		Assert.Equal (3.5f, ((FRange)respawn.GetValue (EnemyManager.instance)).min);
		Assert.Equal (1f, EnemyManager.instance.speedRate);
		// 73 more seconds, about 101 in all, raise speedRate to 1.05 and grow the pool to 7 lone
		// dangers and 3 groups. MainScene.Reset puts speed and respawn back.
		Run ("wait 73");
		Assert.Equal (1.05f, EnemyManager.instance.speedRate);
		Assert.Equal (7, Host.Objects.Count (o => o.GetComponent<EnemyControl> () != null && o.transform.parent.tag != "EnemyGroup"));
		Assert.Equal (3, Host.Objects.Count (o => o.GetComponent<EnemyGroupControl> () != null));
		MainScene.instance.Reset ();
		Assert.Equal (1f, EnemyManager.instance.speedRate);
		Assert.Equal (5f, ((FRange)respawn.GetValue (EnemyManager.instance)).min);
	}

	[Fact]
	public void A_danger_seen_before_gives_no_second_warning ()
	{
		// A saved flag of 1 marks a danger as already met, so Show gives no warning; Twin has no
		// flag and still gets one.
		PlayerPrefs.SetInt ("Burst", 1);
		EnemyWarningUI.instance.Show ("Burst");
		Assert.Null (GameObject.Find ("EnemyWarning"));
		EnemyWarningUI.instance.Show ("Twin");
		Assert.NotNull (GameObject.Find ("EnemyWarning"));
	}
}
