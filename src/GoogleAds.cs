using System;
using GoogleMobileAds.Api;

/// <summary>
/// Ad wrapper: a hidden banner for the end screen and an interstitial that pays for a revive.
/// m_VideoStt reports the interstitial's events for GameOverUI.Update to poll.
/// </summary>
public class GoogleAds : Singleton<GoogleAds>
{
	public int m_VideoStt;

	private BannerView banner;
	private InterstitialAd interstitial;
	private bool showWhenLoaded = false;

	public void RequestAds ()
	{
		#if UNITY_ANDROID
		banner = new BannerView (Constant.ANDROID_BANER_ID, AdSize.SmartBanner, AdPosition.Bottom);
		#else
		banner = new BannerView (Constant.IOS_BANER_ID, AdSize.SmartBanner, AdPosition.Bottom);
		#endif
		banner.LoadAd (new AdRequest.Builder ().Build ());
		banner.Hide ();
		LoadInterstitial ();
	}

	private void LoadInterstitial ()
	{
		if (interstitial != null) {
			interstitial.Destroy ();
		}
		#if UNITY_ANDROID
		interstitial = new InterstitialAd (Constant.ANDROID_INTERSTITIA_ID);
		#else
		interstitial = new InterstitialAd (Constant.IOS_INTERSTITIA_ID);
		#endif
		interstitial.AdLoaded += HandleAdLoaded;
		interstitial.AdFailedToLoad += HandleAdFailedToLoad;
		interstitial.AdOpened += HandleAdOpened;
		interstitial.AdClosed += HandleAdClosed;
		interstitial.LoadAd (new AdRequest.Builder ().Build ());
	}

	public void ShowBaner ()
	{
		if (banner != null) {
			banner.Show ();
		}
	}

	public void HideBaner ()
	{
		if (banner != null) {
			banner.Hide ();
		}
	}

	/// <summary>
	/// Shows the interstitial, loading it first when none is ready.
	/// </summary>
	public void RequestInterstitial ()
	{
		if (HasVideoAds ()) {
			interstitial.Show ();
		} else {
			showWhenLoaded = true;
			LoadInterstitial ();
		}
	}

	public void CancelInterstitial ()
	{
		showWhenLoaded = false;
	}

	public bool HasVideoAds ()
	{
		return interstitial != null && interstitial.IsLoaded ();
	}

	private void HandleAdLoaded (object sender, EventArgs args)
	{
		if (showWhenLoaded) {
			showWhenLoaded = false;
			interstitial.Show ();
		}
	}

	private void HandleAdFailedToLoad (object sender, AdFailedToLoadEventArgs args)
	{
		showWhenLoaded = false;
		m_VideoStt = Define.ADS_ERROR;
	}

	private void HandleAdOpened (object sender, EventArgs args)
	{
		m_VideoStt = Define.ADS_OPEN;
	}

	private void HandleAdClosed (object sender, EventArgs args)
	{
		m_VideoStt = Define.ADS_CLOSE;
		LoadInterstitial ();
	}
}
