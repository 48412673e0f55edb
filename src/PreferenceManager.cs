using UnityEngine;

/// <summary>
/// The player's preferences. AdsRemoved is set by the purchase that removes ads, and is false until then.
/// </summary>
public static class PreferenceManager
{
	public static bool AdsRemoved
	{
		get { return PlayerPrefs.GetInt("AdsRemoved") == 1; }
		set { PlayerPrefs.SetInt("AdsRemoved", value ? 1 : 0); }
	}

	public static int NumberOfTimesGameIsPlayed
	{
		get { return PlayerPrefs.GetInt("NumberOfTimesGameIsPlayed"); }
		set { PlayerPrefs.SetInt("NumberOfTimesGameIsPlayed", value); }
	}
}
