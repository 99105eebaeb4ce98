// Stand-in for the project's AdColony video button (AdColonyButton): plays a video of AdColonyManager's zone.
using UnityEngine;

public class AdColonyButton : MonoBehaviour
{
	public static void PlayAVideo()
	{
		AdColony.ShowVideoAd(AdColonyManager.ZoneId);
	}
}
