/*
 * Handles AppLovin event strings: it ignores reward approval and reloads the rewarded ad once it
 * is hidden.
 */
using UnityEngine;

public class UnityAdsEndButton : MonoBehaviour
{
	public void onAppLovinEventReceived(string ev)
	{
		if (ev.Contains("REWARDAPPROVEDINFO"))
		{
			return;
		}
		if (ev.Contains("HIDDENREWARDED"))
		{
			AppLovin.LoadRewardedInterstitial();
		}
	}
}
