// Stand-in for the AdColony Unity plugin (legacy 2.x static API): every zone has a video ready; a video prints
// "[ad] AdColony video zone "ID"" and reports its end to the OnVideoFinished delegate on a following frame.
using System;
using UnityEngine;

public static class AdColony
{
	public static Action<bool> OnVideoFinished;

	public static string StatusForZone(string zoneId) { return "active"; }

	public static void ShowVideoAd(string zoneId)
	{
		Debug.Log("[ad] AdColony video zone \"" + zoneId + "\"");
		World.NextFrame(() =>
		{
			if (OnVideoFinished != null) OnVideoFinished(true);
		});
	}
}
