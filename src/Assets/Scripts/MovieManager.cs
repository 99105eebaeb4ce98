/*
 * Preloads an AppLovin rewarded ad at Start. MovieShow plays it when ready and passes
 * "UnityAdsEndButton" as the listener name; otherwise it shows a Unity ad.
 */
using Cross;
using UnityEngine;
using UnityEngine.Advertisements;

public class MovieManager : MonoBehaviour
{
	private void Start()
	{
		AppLovin.LoadRewardedInterstitial();
	}

	public static void MovieShow()
	{
		if (AppLovin.IsIncentInterstitialReady())
		{
			AppLovin.ShowRewardedInterstitial();
			AppLovin.SetUnityAdListener("UnityAdsEndButton");
		}
		else
		{
			UnityAdsManager.Show(ResultPlay);
		}
	}

	public static void ResultPlay(ShowResult s)
	{
	}
}
