/*
 * On click, outside the aquarium tutorial, shows an interstitial; the callback loads the next one
 * and calls ResultVideoJudge when the result is false.
 */
using UnityEngine;

public class BtInterstitial : MonoBehaviour
{
	public GoldFishManager goldFishManager;

	private void OnClick()
	{
		if (!TutorialAquarium.TutorialAruariumFlg)
		{
			MainManager.ShowInterstitial(ReLoad);
		}
	}

	private void ReLoad(bool result)
	{
		MainManager.LoadInterstitial();
		if (!result)
		{
			goldFishManager.ResultVideoJudge();
		}
	}
}
