// Stand-in for the GameAnalytics service: a design event is logged.
using UnityEngine;

public static class GA
{
	public static class API
	{
		public static class Design
		{
			public static void NewEvent(string eventName) { Debug.Log("GA event: " + eventName); }
		}
	}
}
