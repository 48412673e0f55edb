using System;
using System.IO;
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

public class AdManagerTests
{
	private StringWriter log = new StringWriter();

	public AdManagerTests()
	{
		Engine.Clear();
		PreferenceManager.AdsRemoved = false;
		MoPubAndroidManager.INTERSTITIAL_AD_STATE = MoPubAndroidManager.INTERSTITIAL_STATES.NOT_LOADED;
		Console.SetOut(log);
	}

	private static void request(int timesPlayed)
	{
		PreferenceManager.NumberOfTimesGameIsPlayed = timesPlayed;
		AdManager.RequestMopubContent();
	}

	[Theory]
	[InlineData(1, "AdLog: Mopub ad not loaded : NOT_LOADED")]
	[InlineData(2, "MoPub shows " + AdManager.MP_Interstitial)]
	[InlineData(3, "MoPub shows " + AdManager.MP_Video)]
	public void ThePlayCountRequestsNoAdAnInterstitialOrAVideoAndOnlyALoadedOneShows(int timesPlayed, string shown)
	{
		request(timesPlayed);
		AdManager.ShowMopubContent();
		Assert.Contains(shown, log.ToString());
	}

	[Fact]
	public void ALoadedAdIsNotRequestedAgain()
	{
		request(2);
		request(3);
		AdManager.ShowMopubContent();
		Assert.Contains("AdLog: Mopub Video is already loaded", log.ToString());
		Assert.Contains("MoPub shows " + AdManager.MP_Interstitial, log.ToString());
	}

	[Fact]
	public void WithAdsRemovedNothingIsRequestedOrShown()
	{
		PreferenceManager.AdsRemoved = true;
		request(2);
		Assert.Equal(MoPubAndroidManager.INTERSTITIAL_STATES.NOT_LOADED, MoPubAndroidManager.INTERSTITIAL_AD_STATE);
		MoPubAndroidManager.INTERSTITIAL_AD_STATE = MoPubAndroidManager.INTERSTITIAL_STATES.LOADED;
		AdManager.ShowMopubContent();
		Assert.DoesNotContain("MoPub shows", log.ToString());
	}

	[Fact]
	public void ShowPHContentReachesTheTaggedUpsightManagerAndThrowsWithoutOne()
	{
		Assert.Throws<NullReferenceException>(() => AdManager.ShowPHContent(AdManager.PH_LEVELCOMPLETE));
		new GameObject("Upsight") { tag = "UpsightManager" }.AddComponent<UpsightAdmanager>();
		AdManager.ShowPHContent(AdManager.PH_LEVELCOMPLETE);
		Assert.Contains("Upsight content request: level_complete", log.ToString());
	}

	[Fact]
	public void TheFailureHandlerLogsItsMessage()
	{
		new AdManager().HandleAdFailedToLoad(null, new AdFailedToLoadEventArgs { Message = "No fill" });
		Assert.Contains("HandleFailedToReceiveAd event received with message: No fill", log.ToString());
	}
}
