// Stand-in for the MoPub Android ad SDK: a request fills at once; a show logs the ad unit shown.
using UnityEngine;

public static class MoPubAndroid
{
	private static string adUnit;

	public static void requestInterstitalAd(string adUnitId)
	{
		adUnit = adUnitId;
		MoPubAndroidManager.INTERSTITIAL_AD_STATE = MoPubAndroidManager.INTERSTITIAL_STATES.LOADED;
	}

	public static void showInterstitalAd()
	{
		Debug.Log("MoPub shows " + adUnit);
		MoPubAndroidManager.INTERSTITIAL_AD_STATE = MoPubAndroidManager.INTERSTITIAL_STATES.NOT_LOADED;
	}
}

public static class MoPubAndroidManager
{
	public enum INTERSTITIAL_STATES { NOT_LOADED, LOADED }

	public static INTERSTITIAL_STATES INTERSTITIAL_AD_STATE;
}
