// Stand-in for the AppLovin Unity plugin (legacy static API): its ads are always loaded; a show prints "[ad] AppLovin ..."
// and the plugin's events reach the listener object by SendMessage("onAppLovinEventReceived", event) on following frames.
using UnityEngine;

public static class AppLovin
{
	private static string listenerName;

	public static void InitializeSdk() { }

	public static void SetUnityAdListener(string gameObjectName) { listenerName = gameObjectName; }

	public static void PreloadInterstitial() { }
	public static bool HasPreloadedInterstitial() { return true; }

	public static void ShowInterstitial()
	{
		Debug.Log("[ad] AppLovin interstitial");
		Report("DISPLAYEDINTER", "HIDDENINTER");
	}

	public static void LoadRewardedInterstitial() { }
	public static bool IsIncentInterstitialReady() { return true; }

	public static void ShowRewardedInterstitial()
	{
		Debug.Log("[ad] AppLovin rewarded video");
		Report("REWARDAPPROVEDINFO", "HIDDENREWARDED");
	}

	// the listener is the one set when the event arrives, as the plugin reads it then
	private static void Report(string shown, string hidden)
	{
		World.NextFrame(() =>
		{
			World.UnitySendMessage(listenerName, "onAppLovinEventReceived", shown);
			World.NextFrame(() => World.UnitySendMessage(listenerName, "onAppLovinEventReceived", hidden));
		});
	}
}
