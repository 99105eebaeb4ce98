// Stand-in for the project's Unity Ads wrapper (Cross.UnityAdsManager): shows the rewarded video placement and hands
// its result to the caller.
using System;
using UnityEngine.Advertisements;

namespace Cross
{
	public static class UnityAdsManager
	{
		public const string PlacementId = "rewardedVideo";

		public static void Show(Action<ShowResult> result)
		{
			if (Advertisement.IsReady(PlacementId))
			{
				Advertisement.Show(PlacementId, new ShowOptions { resultCallback = result });
			}
			else if (result != null)
			{
				result(ShowResult.Failed);
			}
		}
	}
}
