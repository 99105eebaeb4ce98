// Stand-in for the project's AdMob rewarded video script (AdmobVideoMediationManager): shows the rewarded video and
// runs the action set by SetAction when the video rewards.
using System;
using GoogleMobileAds.Api;
using UnityEngine;

public class AdmobVideoMediationManager : MonoBehaviour
{
	public RewardBasedVideoAd rewardBasedVideo = RewardBasedVideoAd.Instance;

	private Action action;

	public void SetAction(Action action) { this.action = action; }

	public void Show()
	{
		rewardBasedVideo.OnAdRewarded -= HandleRewarded;
		rewardBasedVideo.OnAdRewarded += HandleRewarded;
		rewardBasedVideo.Show();
	}

	private void HandleRewarded(object sender, Reward reward)
	{
		rewardBasedVideo.OnAdRewarded -= HandleRewarded;
		if (action != null) action();
	}
}
