// Stand-in for the Google Mobile Ads SDK (AdMob): only the types that AdManager names.
using System;

namespace GoogleMobileAds.Common { }

namespace GoogleMobileAds.Api
{
	public class BannerView { }

	public class InterstitialAd { }

	public class AdFailedToLoadEventArgs : EventArgs
	{
		public string Message;
	}
}
