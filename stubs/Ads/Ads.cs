// Stand-in for two ad SDKs (the promotion wall and the banner observer). No ad service here:
// each call is recorded and printed.
using System.Collections.Generic;
using UnityEngine;

public static class GFUnityPulugin
{
	public static List<string> started = new List<string>();
	public static void start(string mediaId) { started.Add(mediaId); Debug.Log("GFUnityPulugin.start " + mediaId); }
}

public static class AdBannerObserver
{
	public static List<string> initialized = new List<string>();
	public static void Initialize(string mediaId, int spotId, float rotationTime)
	{
		initialized.Add(mediaId + " " + spotId + " " + rotationTime);
		Debug.Log("AdBannerObserver.Initialize " + mediaId + " " + spotId + " " + rotationTime);
	}
}
