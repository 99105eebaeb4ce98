/*
 * On AppLovin reward approval, adds one life up to the cap of 5; after the rewarded ad hides,
 * preloads another.
 */
using UnityEngine;

public class UnityAdsNextButton : MonoBehaviour
{
	public void onAppLovinEventReceived(string ev)
	{
		if (ev.Contains("REWARDAPPROVEDINFO"))
		{
			if (LifeManager.Life < 5)
			{
				LifeManager.Life++;
			}
		}
		else if (ev.Contains("HIDDENREWARDED"))
		{
			AppLovin.LoadRewardedInterstitial();
		}
	}
}
