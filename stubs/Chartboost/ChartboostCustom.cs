// Stand-in for the project's Chartboost wrapper (ChartboostCustom): a rewarded video is always cached; a show prints
// "[ad] Chartboost rewarded video" and, on a following frame, runs RewardAction, then CloseAction.
using System;
using UnityEngine;

public static class ChartboostCustom
{
	public static Action RewardAction;
	public static Action CloseAction;
	public static Action InterstitialOpenAction;
	public static Action InterstitialCloseAction;

	public static bool HasRewardedVideo { get { return true; } }

	public static void ShowRewardedVideo()
	{
		Debug.Log("[ad] Chartboost rewarded video");
		World.NextFrame(() =>
		{
			if (RewardAction != null) RewardAction();
			if (CloseAction != null) CloseAction();
		});
	}
}
