/*
 * Decides whether and when to request and show full-screen MoPub ads, and holds the ad-network
 * settings and placement tags as constants. Every request and show path returns early when
 * PreferenceManager.AdsRemoved is true. RequestMopubContent uses the play count to pick a video or
 * an interstitial, and ShowMopubContent later displays it only once the plugin reports the shared
 * interstitial state as LOADED, so a request must come first. ShowPHContent passes a tag to the
 * UpsightAdmanager component found in the scene. The instance handlers match Google Mobile Ads
 * banner and interstitial event signatures and only log.
 */
using UnityEngine;
using System;
using GoogleMobileAds;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

public class AdManager {
	public const string TAPJOY_APP_SECRET_KEY = "YOUR_TAPJOY_APP_SECRET_KEY";
	public const string TAPJOY_APP_ID = "YOUR_TAPJOY_APP_ID";
	public const string TAPJOY_RECONNECT_ID = "YOUR_TAPJOY_RECONNECT_ID";

	public const string FB_LIKE = "https://www.facebook.com";

	public const string CB_APPID = "YOUR_CHARTBOOST_APP_ID";
	public const string CB_APPSIGNATURE = "YOUR_CHARTBOOST_APP_SIGNATURE";

	public const string HeyzapSDK_PublisherID = "YOUR_HEYZAP_PUBLISHER_ID";

	public const string AdMob_BannerAd = "YOUR_ADMOB_BANNER_AD_UNIT_ID";
	public const string AdMob_AllInterstitial = "YOUR_ADMOB_INTERSTITIAL_AD_UNIT_ID";

	//PH SDL
	public const string PH_GAMELAUNCH = "game_launch";
	public const string PH_MAINMENU = "main_menu";
	public const string PH_GAMERESUME = "game_resume";
	public const string PH_LEVELCOMPLETE = "level_complete";
	public const string PH_STOREOPEN = "store_open";
	public const string PH_INAPPOPEN = "iap_open";

	public const int P_ANDROID = 0;
	public const int P_AMAZON = 1;
	/// <summary>
	/// A compile-time constant, so any comparison against P_ANDROID or P_AMAZON is fixed when the
	/// code is built, not at runtime.
	/// </summary>
	public const int PLATFORM = P_ANDROID;
	
	// Mopub
	public const string MP_Banner = "YOUR_MOPUB_BANNER_AD_UNIT_ID";
	public const string MP_Interstitial = "YOUR_MOPUB_INTERSTITIAL_AD_UNIT_ID";
	public const string MP_Video = "YOUR_MOPUB_VIDEO_AD_UNIT_ID";

	public static bool
		isRateUsShowing;

	public static bool TAPJOY_INIT = false;
	public static bool Islaunched=false;
	public static BannerView bannerView;
	public static InterstitialAd interstitial;
	
	
	
	public static UpsightAdmanager upSightAdmanager
	{
		get
		{
			// Runs a scene search by tag on every access and does not cache the result, so it
			// throws if no GameObject carries the "UpsightManager" tag.
			return GameObject.FindGameObjectWithTag("UpsightManager").GetComponent<UpsightAdmanager>();
		}
	}

	// Mopub
	public static void RequestMopubContent()
	{
		UnityEngine.Debug.Log("AdLog: RequestMopubContent() called");
		// The play count picks the format. Every third play after the first requests a video, and
		// every other play after the first requests an interstitial. For example, plays 2, 4 and 5
		// load an interstitial, plays 3 and 6 load a video, and plays 0 and 1 request nothing.
		if (!PreferenceManager.AdsRemoved)
		{
			if (PreferenceManager.NumberOfTimesGameIsPlayed > 1 
			    && PreferenceManager.NumberOfTimesGameIsPlayed % 3 == 0)
			{
				UnityEngine.Debug.Log("AdLog: Mopub video request");
				LoadMopubVideo();
			}
			else if (PreferenceManager.NumberOfTimesGameIsPlayed > 1 
			         && PreferenceManager.NumberOfTimesGameIsPlayed % 3 != 0)
			{
				UnityEngine.Debug.Log("AdLog: Mopub full request");
				LoadMopubInterstitial();
			}
			else
			{
				UnityEngine.Debug.Log("AdLog: Mopub No request sent");
			}
		}
	}

	public static void ShowMopubContent()
	{
		UnityEngine.Debug.Log("AdLog: ShowMopubContent() called");
		if (!PreferenceManager.AdsRemoved)
		{
			UnityEngine.Debug.Log("AdLog: Mopub ad show");

			try
			{
				// Shows only an ad the plugin has already finished loading; otherwise it logs the
				// current state. Videos and interstitials share this one state check.
				if (MoPubAndroidManager.INTERSTITIAL_AD_STATE == MoPubAndroidManager.INTERSTITIAL_STATES.LOADED)
				{
					UnityEngine.Debug.Log("AdLog: Mopub ad is now Showing");
					MoPubAndroid.showInterstitalAd();
				}
				else
				{
					UnityEngine.Debug.Log("AdLog: Mopub ad not loaded : " + MoPubAndroidManager.INTERSTITIAL_AD_STATE);
				}
			}
			catch(Exception e)
			{
				
			}
		}
	}

	public static void ShowPHContent(string tag)
	{
		upSightAdmanager.SendContentRequest (tag);
	}

	public static void LoadMopubInterstitial()
	{
		UnityEngine.Debug.Log("AdLog: LoadMopubInterstitial() called");
		if (!PreferenceManager.AdsRemoved)
		{
			try
			{
				// Skips the request while an ad is already loaded, so calling this repeatedly does
				// not queue extra loads.
				if (MoPubAndroidManager.INTERSTITIAL_AD_STATE != 
				    MoPubAndroidManager.INTERSTITIAL_STATES.LOADED)
				{
					UnityEngine.Debug.Log("AdLog: Mopub Interstitial is now loading");
					MoPubAndroid.requestInterstitalAd(MP_Interstitial);
				}
				else
				{
					UnityEngine.Debug.Log("AdLog: Mopub Interstitial is already loaded");	
				}
			}
			catch(Exception e)
			{
				
			}
		}
	}
	
	public static void LoadMopubVideo()
	{
		UnityEngine.Debug.Log("AdLog: LoadMopubVideo() called");
		if (!PreferenceManager.AdsRemoved)
		{
			try
			{
				// Uses the same interstitial state and the same requestInterstitalAd call as
				// LoadMopubInterstitial, only with the video unit id. A loaded interstitial
				// therefore blocks a video request, and the reverse also holds.
				if (MoPubAndroidManager.INTERSTITIAL_AD_STATE != 
				    MoPubAndroidManager.INTERSTITIAL_STATES.LOADED)
				{
					UnityEngine.Debug.Log("AdLog: Mopub Video is now loading");
					MoPubAndroid.requestInterstitalAd(MP_Video);
				}
				else
				{
					UnityEngine.Debug.Log("AdLog: Mopub Video is already loaded");	
				}
			}
			catch(Exception e)
			{
				
			}
		}
	}
	
	
	public static bool areAdsInitialized = false;
	
	#region Banner callback handlers
	
	/// <summary>
	/// The banner and interstitial handlers below only write a log line; none of them changes any
	/// field.
	/// </summary>
	public void HandleAdLoaded(object sender, EventArgs args)
	{
		UnityEngine.Debug.Log("HandleAdLoaded event received.");
	}
	
	public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		UnityEngine.Debug.Log("HandleFailedToReceiveAd event received with message: " + args.Message);
	}
	
	public void HandleAdOpened(object sender, EventArgs args)
	{
		UnityEngine.Debug.Log("HandleAdOpened event received");
	}
	
	void HandleAdClosing(object sender, EventArgs args)
	{
		UnityEngine.Debug.Log("HandleAdClosing event received");
	}
	
	public void HandleAdClosed(object sender, EventArgs args)
	{
		UnityEngine.Debug.Log("HandleAdClosed event received");
	}
	
	public void HandleAdLeftApplication(object sender, EventArgs args)
	{
		UnityEngine.Debug.Log("HandleAdLeftApplication event received");
	}
	
	#endregion
	
	#region Interstitial callback handlers
	
	public void HandleInterstitialLoaded(object sender, EventArgs args)
	{
		UnityEngine.Debug.Log("HandleInterstitialLoaded event received.");
	}
	
	public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		UnityEngine.Debug.Log("HandleInterstitialFailedToLoad event received with message: " + args.Message);
	}
	
	public void HandleInterstitialOpened(object sender, EventArgs args)
	{
		UnityEngine.Debug.Log("HandleInterstitialOpened event received");
	}
	
	void HandleInterstitialClosing(object sender, EventArgs args)
	{
		UnityEngine.Debug.Log("HandleInterstitialClosing event received");
	}
	
	public void HandleInterstitialClosed(object sender, EventArgs args)
	{
		UnityEngine.Debug.Log("HandleInterstitialClosed event received");
	}
	
	public void HandleInterstitialLeftApplication(object sender, EventArgs args)
	{
		UnityEngine.Debug.Log("HandleInterstitialLeftApplication event received");
	}
	
	#endregion
	
	
}
