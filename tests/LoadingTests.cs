/*
 * Checks the first run of the Loading scene and the Locale table it reads.
 */
using UnityEngine;
using Xunit;

public class LoadingTests : GameTest
{
	[Fact]
	public void First_start_fills_the_bar_over_three_seconds_seeds_defaults_and_opens_the_menu ()
	{
		Host.Load ("Loading");
		Run ("wait 1.5");
		Assert.Equal ("Loading", Host.Scene);
		// The bar lasts 3 seconds, so at 1.5 seconds it is about half full and shown as a whole
		// percent.
		Assert.InRange (Find<UISlider> ("ProcessBar").value, 0.45f, 0.55f);
		Assert.Equal ("50 %", Text ("Percent"));
		Assert.Equal (1, PlayerPrefs.GetInt ("optionMusic"));
		Assert.Equal (1, PlayerPrefs.GetInt ("optionSound"));
		foreach (var danger in new[] { "Prickle", "Electro", "BoneSword", "Jellee", "Sharkoo" })
			Assert.Equal (1, PlayerPrefs.GetInt (danger));
		// Only the five starting dangers are unlocked; Blue Beauty stays at 0 until its milestone.
		Assert.Equal (0, PlayerPrefs.GetInt ("BlueBeauty"));
		for (int i = 0; i < 10; i++)
			Assert.Equal (" ", PlayerPrefs.GetString ("Score_Score_" + i));
		Assert.Equal ("Sky dangers", Locale.instance.getTextById ("Skydanger"));
		Assert.True (GoogleAds.instance.HasVideoAds ());
		Assert.True (Social.localUser.authenticated);
		Run ("wait 1.6");
		Assert.Equal ("Menu", Host.Scene);
		Assert.NotNull (GameObject.Find ("QuitGame"));
	}

	[Fact]
	public void Locale_reads_every_id_the_scripts_ask_for_and_falls_back_to_the_id ()
	{
		Locale.instance.Read ("en");
		foreach (var danger in Scenes.Dangers) {
			Assert.NotEqual (danger + "_Info", Locale.instance.getTextById (danger + "_Info"));
		}
		Assert.Equal (" times.", Locale.instance.getTextById ("KnockText2"));
		// An id the table lacks comes back unchanged.
		Assert.Equal ("NoSuchId", Locale.instance.getTextById ("NoSuchId"));
	}
}
