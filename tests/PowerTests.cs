/*
 * Drives the game through MainTest helpers: it places food or dangers relative to the cat,
 * advances time or taps buttons with Run scripts, then checks power, power mode, speed rate,
 * animation clip and PlayerPrefs knock counters. Power changes come from eating, from IncPower and
 * DecPower, and from enemy hits. Boost, Shield and Spear are checked as power modes. The Electro
 * and Twin fact reloads the Main scene for each type, so one cat death does not carry into the
 * next check.
 */
using UnityEngine;
using Xunit;

public class PowerTests : MainTest
{
	[Fact]
	public void Food_fills_the_bar_by_its_value_and_a_full_bar_boosts_then_drains_in_five_seconds ()
	{
		// The donut sits 0.4 right of the cat, so one 0.05 s wait is enough for it to be eaten; it
		// then raises power to 0.1 and stops rendering.
		var donut = Food ("GoldenDonut", catPos.x + 0.4f, catPos.y);
		Run ("wait 0.05");
		Assert.Equal (0.1f, power, 3);
		Assert.False (donut.renderer.enabled);
		// Moving the eaten donut away and back must not count it twice, so power stays at 0.1.
		donut.transform.position = new Vector2 (catPos.x + 3, catPos.y);
		Run ("wait 0.05");
		donut.transform.position = new Vector2 (catPos.x + 0.4f, catPos.y);
		Run ("wait 0.05");
		Assert.Equal (0.1f, power, 3);
		Assert.Equal ("CatEat", catClip);
		// After Reset the donut can be eaten again; together with the Fish it takes power from 0.1
		// to 0.25.
		donut.GetComponent<FoodControl> ().Reset ();
		donut.transform.position = new Vector2 (catPos.x + 0.4f, catPos.y);
		Food ("Fish", catPos.x + 0.4f, catPos.y);
		Run ("wait 0.05");
		Assert.Equal (0.25f, power, 3);

		// Filling the bar switches to Boost at three times normal speed.
		cat.IncPower (17);
		Assert.Equal ("Boost", cat.powerMode);
		Assert.Equal (3f, cat.speedRate);
		Assert.Equal ("CatBoost", catClip);
		var prickle = Spawn ("Prickle", catPos.x + 0.8f, catPos.y);
		// At 2.5 s into the five-second boost, power has drained from full to about half. The
		// prickle dies from the boost without adding to Prickle_Knock.
		Run ("wait 2.5");
		Assert.True (prickle.GetComponent<EnemyControl> ().isDied);
		Assert.Equal (0, PlayerPrefs.GetInt ("Prickle_Knock"));
		Assert.InRange (power, 0.45f, 0.55f);
		Assert.True (Find<UISprite> ("PowerActive").enabled);
		Run ("wait 2");
		// At 4.5 s the speed rate is partway back toward 1. At 5.1 s the mode, speed and power are
		// all back to normal.
		Assert.InRange (cat.speedRate, 1.5f, 2.5f);
		Run ("wait 0.6");
		Assert.Equal ("Normal", cat.powerMode);
		Assert.Equal (1f, cat.speedRate, 3);
		Assert.Equal (0f, power);
	}

	[Fact]
	public void Power_is_kept_between_zero_and_full_and_overflow_still_boosts ()
	{
		// 3 minus 30 clamps at 0 instead of going negative.
		cat.IncPower (3);
		cat.DecPower (30);
		Assert.Equal (0f, power);
		Assert.Equal ("Normal", cat.powerMode);
		// 25 overshoots the bar but is clamped to about 1 and still triggers Boost.
		cat.IncPower (25);
		Assert.InRange (power, 0.98f, 1f);
		Assert.Equal ("Boost", cat.powerMode);
	}

	[Fact]
	public void Shield_charges_in_four_seconds_and_knocks_dangers_away_on_tap ()
	{
		// A tap at 2 s comes before the charge is done and is ignored; the fill of about half fits
		// a four-second charge.
		Run ("wait 2", "tap Shield");
		Assert.Equal ("Normal", cat.powerMode);
		Assert.InRange (Find<UISprite> ("Shield").fillAmount, 0.45f, 0.55f);
		Run ("wait 2.1");
		Assert.NotNull (GameObject.Find ("ShieldReady"));
		// At 4.1 s the Spear is about half filled, which fits its eight-second charge.
		Assert.InRange (Find<UISprite> ("Spear").fillAmount, 0.45f, 0.55f);
		Run ("tap Shield");
		Assert.Equal ("Shield", cat.powerMode);
		Assert.Equal ("CatShield", catClip);
		Assert.Null (GameObject.Find ("ShieldReady"));
		Assert.Equal (0f, Find<UISprite> ("Shield").fillAmount, 1);
		var prickle = Spawn ("Prickle", catPos.x + 1, catPos.y).GetComponent<EnemyControl> ();
		Run ("wait 0.2");
		Assert.True (prickle.isDied);
		// A positive x velocity means the prickle is knocked away to the right.
		Assert.True (prickle.rigidbody2D.velocity.x > 0);
		Assert.False (cat.isDied);
	}

	[Fact]
	public void Spear_charges_in_eight_seconds_and_its_swing_knocks_dangers_down ()
	{
		Untouchable ();
		// A tap at 7.5 s comes before the eight-second charge and is ignored.
		Run ("wait 7.5", "tap Spear");
		Assert.Equal ("Normal", cat.powerMode);
		Run ("wait 0.5");
		Assert.NotNull (GameObject.Find ("SpearReady"));
		Run ("tap Spear", "wait 0.2");
		Assert.Equal ("CatSpear", catClip);
		var swing = GameObject.Find ("CatSpearEffect");
		Assert.NotNull (swing);
		// The prickle is spawned where the swing effect is, so the swing hits it and knocks it
		// downward at -7.
		var prickle = Spawn ("Prickle", swing.transform.position.x, swing.transform.position.y).GetComponent<EnemyControl> ();
		Run ("wait 0.05");
		Assert.True (prickle.isDied);
		Assert.Equal (-7f, prickle.rigidbody2D.velocity.y);
		Run ("wait 0.5");
		Assert.Null (GameObject.Find ("CatSpearEffect"));
		Run ("wait 0.5");
		Assert.Equal ("Normal", cat.powerMode);
	}

	[Fact]
	public void Fatopus_takes_five_power_and_counts_a_knock_without_killing ()
	{
		// 7 units less the Fatopus's 5 leaves 0.1.
		cat.IncPower (7);
		Spawn ("Fatopus", catPos.x + 1, catPos.y);
		Run ("wait 0.1");
		Assert.Equal (0.1f, power, 3);
		Assert.Equal (1, PlayerPrefs.GetInt ("Fatopus_Knock"));
		Assert.False (cat.isDied);
	}

	[Fact]
	public void Krojaw_holds_the_cat_for_ninety_seconds_then_lets_it_go_blinking ()
	{
		// Cat and Krojaw are placed at nearly the same height so the Krojaw reaches the cat.
		cat.transform.position = new Vector2 (catPos.x, 1.5f);
		var krojaw = Spawn ("Krojaw", catPos.x + 1.5f, 1.58f);
		Run ("wait 0.1");
		Assert.False (cat.gameObject.activeSelf);
		Assert.Equal ("Krojaw_CatchCat", krojaw.GetComponent<tk2dSpriteAnimator> ().CurrentClip.name);
		Assert.True (BackgroundItemManager.instance.isPausing);
		Assert.Equal (1, PlayerPrefs.GetInt ("Krojaw_Knock"));
		float score = ScoreControl.instance.score;
		// While the cat is held, the score does not change.
		Run ("wait 89.8");
		Assert.Equal (score, ScoreControl.instance.score);
		// At about 90.05 s the cat is back, but its renderer is off while it blinks. The Krojaw is
		// moved to -VIEW_WIDTH and background items move again.
		Run ("wait 0.15");
		Assert.True (cat.gameObject.activeSelf);
		Assert.False (cat.renderer.enabled);
		Assert.Equal (-Constant.VIEW_WIDTH, krojaw.transform.position.x, 1);
		Assert.False (BackgroundItemManager.instance.isPausing);
		Run ("wait 1.6");
		Assert.True (cat.renderer.enabled);
	}

	[Fact]
	public void Electro_and_Twin_give_the_electro_death ()
	{
		foreach (var type in new[] { "Electro", "Twin" }) {
			Host.Load ("Main");
			Run ("wait 0.1");
			// The counter is zeroed so the later check of 1 counts only this hit.
			PlayerPrefs.SetInt (type + "_Knock", 0);
			Spawn (type, catPos.x + 1, catPos.y);
			Run ("wait 0.1");
			Assert.True (cat.isDied);
			Assert.Equal ("CatDieElectro", catClip);
			Assert.Equal (1, PlayerPrefs.GetInt (type + "_Knock"));
			Run ("wait 0.5");
			// After dying, the cat falls at -7.
			Assert.Equal (-7f, cat.rigidbody2D.velocity.y);
		}
	}

	[Fact]
	public void Dangers_move_as_their_scripts_say ()
	{
		Untouchable ();
		var sharkoo = Spawn ("Sharkoo", 5, 2).GetComponent<SharkooControl> ();
		Assert.Equal (Vector2.zero, sharkoo.rigidbody2D.velocity);
		Assert.True (sharkoo.warning.activeSelf);
		var jellee = Spawn ("Jellee", 5, -2);
		// Jellee moves on a 15 degree downward slope, so -vy/vx equals tan 15°.
		Assert.Equal (Mathf.Tan (15 * Mathf.Deg2Rad), -jellee.rigidbody2D.velocity.y / jellee.rigidbody2D.velocity.x, 3);
		// Allowed range is 150 ± 25%.
		Assert.InRange (Spawn ("BlueBeauty", 5, 2).rigidbody2D.angularVelocity, 112.5f, 187.5f);
		var invisibleh = Spawn ("Invisibleh", 5, 2).GetComponent<EnemyControl> ();
		invisibleh.RandomPos (1);
		Assert.True (invisibleh.transform.position.x >= Constant.VIEW_HALF_WIDTH + 4.5f);
		var bulbee = Spawn ("Bulbee", 5, -2).GetComponent<BulbeeControl> ();
		var sword = Spawn ("BoneSword", 5, 2).GetComponent<BoneSwordControl> ();
		var lobsto = Spawn ("Lobsto", 5, -2).GetComponent<LobstoControl> ();
		var pirah = Spawn ("Pirah", 5, 2).GetComponentsInChildren<PirahControl> ()[0];
		float bob = pirah.transform.localPosition.y;
		Run ("wait 0.25");
		Assert.True (bulbee.effectSprite.renderer.enabled);
		Assert.Equal ("Bulbee_Effect_01", bulbee.effectSprite.spriteName);
		Assert.True (lobsto.leftHandCollider.enabled);
		Assert.False (lobsto.rightHandCollider.enabled);
		Assert.NotEqual (bob, pirah.transform.localPosition.y);
		Assert.InRange (pirah.transform.localPosition.y, bob - 0.31f, bob + 0.31f);
		Run ("wait 0.9");
		Assert.False (sharkoo.warning.activeSelf);
		// After 1.15 s the warning is gone and the Sharkoo dashes left at 7.5 × 1.6.
		Assert.Equal (-7.5f * 1.6f, sharkoo.rigidbody2D.velocity.x, 3);
		Assert.True (sword.extendCollider.enabled && !sword.normalCollider.enabled);
		Run ("wait 0.35");
		Assert.True (sword.normalCollider.enabled && !sword.extendCollider.enabled);
		// After the toggle and Reset, the sword's extend timing starts over, so 0.5 s later it
		// still uses its normal collider.
		sword.gameObject.SetActive (false);
		sword.gameObject.SetActive (true);
		sword.Reset ();
		Run ("wait 0.5");
		Assert.True (sword.normalCollider.enabled && !sword.extendCollider.enabled);
	}
}
