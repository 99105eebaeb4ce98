// Stand-in for the Tapjoy Unity plugin's placement (TapjoyUnity.TJPlacement): a request fills the placement on a
// following frame; showing it prints "[ad] Tapjoy offerwall "NAME" +10 points", raises OnContentShow, the user
// completes one offer worth 10 points, then OnContentDismiss.
using UnityEngine;

namespace TapjoyUnity
{
	public class TJPlacement
	{
		public delegate void OnRequestSuccessHandler(TJPlacement placement);
		public delegate void OnRequestFailureHandler(TJPlacement placement, string error);
		public delegate void OnContentShowHandler(TJPlacement placement);
		public delegate void OnContentDismissHandler(TJPlacement placement);

		public const int OfferPoints = 10;

		public static event OnRequestSuccessHandler OnRequestSuccess;
		public static event OnRequestFailureHandler OnRequestFailure;
		public static event OnContentShowHandler OnContentShow;
		public static event OnContentDismissHandler OnContentDismiss;

		private readonly string name;
		private bool contentReady;

		private TJPlacement(string name) { this.name = name; }

		public static TJPlacement CreatePlacement(string placementName) { return new TJPlacement(placementName); }

		public void RequestContent()
		{
			World.NextFrame(() =>
			{
				contentReady = true;
				if (OnRequestSuccess != null) OnRequestSuccess(this);
			});
		}

		public bool IsContentReady() { return contentReady; }

		public void ShowContent()
		{
			if (!contentReady) return;
			contentReady = false;
			Debug.Log("[ad] Tapjoy offerwall \"" + name + "\" +" + OfferPoints + " points");
			World.NextFrame(() =>
			{
				if (OnContentShow != null) OnContentShow(this);
				World.NextFrame(() =>
				{
					Tapjoy.Earn(OfferPoints);
					if (OnContentDismiss != null) OnContentDismiss(this);
				});
			});
		}
	}
}
