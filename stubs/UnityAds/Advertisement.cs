// Stand-in for Unity Ads (UnityEngine.Advertisements): every placement is ready; a show prints
// "[ad] UnityAds video "PLACEMENT"" and passes ShowResult.Finished to the result callback on a following frame.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		public static bool IsReady(string placementId) { return true; }

		public static void Show(string placementId, ShowOptions options)
		{
			Debug.Log("[ad] UnityAds video \"" + placementId + "\"");
			World.NextFrame(() =>
			{
				if (options != null && options.resultCallback != null) options.resultCallback(ShowResult.Finished);
			});
		}
	}
}
