// Stand-in for the Google Mobile Ads service (an ad service: a plain stand-in that shows
// nothing): banners show nothing, an interstitial loads at once and is closed by its
// viewer as soon as it is shown.
using System;

namespace GoogleMobileAds.Api
{
	public enum AdSize { SmartBanner }

	public enum AdPosition { Bottom }

	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build () { return new AdRequest (); }
		}
	}

	public class AdFailedToLoadEventArgs : EventArgs { }

	public class BannerView
	{
		public BannerView (string adUnitId, AdSize size, AdPosition position) { }

		public void LoadAd (AdRequest request) { }
		public void Show () { }
		public void Hide () { }
	}

	public class InterstitialAd
	{
		bool loaded;

		public InterstitialAd (string adUnitId) { }

		public event EventHandler<EventArgs> AdLoaded;
#pragma warning disable 67 // nothing fails to load here
		public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;
#pragma warning restore 67
		public event EventHandler<EventArgs> AdOpened;
		public event EventHandler<EventArgs> AdClosed;

		public void LoadAd (AdRequest request)
		{
			loaded = true;
			if (AdLoaded != null) AdLoaded (this, EventArgs.Empty);
		}

		public bool IsLoaded () { return loaded; }

		public void Show ()
		{
			if (!loaded) return;
			loaded = false;
			if (AdOpened != null) AdOpened (this, EventArgs.Empty);
			if (AdClosed != null) AdClosed (this, EventArgs.Empty);
		}

		public void Destroy () { loaded = false; }
	}
}
