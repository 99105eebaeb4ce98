// Stand-in for the Google Mobile Ads plugin's rewarded video (GoogleMobileAds.Api.RewardBasedVideoAd): a video is
// always loaded; a show prints "[ad] AdMob rewarded video" and raises OnAdRewarded on a following frame.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class Reward : EventArgs { }

	public class RewardBasedVideoAd
	{
		public static readonly RewardBasedVideoAd Instance = new RewardBasedVideoAd();

		public event EventHandler<Reward> OnAdRewarded;

		private RewardBasedVideoAd() { }

		public bool IsLoaded() { return true; }

		public void Show()
		{
			Debug.Log("[ad] AdMob rewarded video");
			World.NextFrame(() =>
			{
				if (OnAdRewarded != null) OnAdRewarded(this, new Reward());
			});
		}
	}
}
