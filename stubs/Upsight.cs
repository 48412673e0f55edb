// Stand-in for the Upsight ad SDK: a content request for a placement is logged.
using UnityEngine;

public static class Upsight
{
	public static void sendContentRequest(string placement) { Debug.Log("Upsight content request: " + placement); }
}
