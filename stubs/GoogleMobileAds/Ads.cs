// Stand-in for the Google Mobile Ads SDK (namespace GoogleMobileAds.Api) that the game's own ad wrapper
// (cdo_adv_work) drives: banner and interstitial ads that load at once and show nothing. No ad service is reached.
// The device's user is played by the host: Ad.Showing is the ad on the screen, Click() is the user tapping it (its
// page opens outside the app), Close() the user closing an interstitial.
using System;

namespace GoogleMobileAds.Api
{
	public class Ad
	{
		public event Action OnLoaded, OnOpened, OnClosed, OnLeftApplication;
		public bool IsLoaded { get; private set; }
		public static Ad Showing { get; private set; }

		public void Load()
		{
			IsLoaded = true;
			OnLoaded?.Invoke();
		}

		public void Show()
		{
			if (!IsLoaded) return;
			Showing = this;
			OnOpened?.Invoke();
		}

		public void Hide()
		{
			if (Showing == this) Showing = null;
		}

		public void Click() => OnLeftApplication?.Invoke();

		public void Close()
		{
			Hide();
			IsLoaded = false;
			OnClosed?.Invoke();
		}

		public static void Reset() => Showing = null;
	}

	public class BannerView : Ad { }
	public class InterstitialAd : Ad { }
}
