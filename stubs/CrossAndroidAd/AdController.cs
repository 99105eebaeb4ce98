// Stand-in for the project's native ad bridge (Cross.Android.Ad.AdController): the ad unit is always filled; Load and
// Show answer through the native callbacks (OnLoad*, OnShow*, OnClose*) on following frames. A show prints
// "[ad] AdController TYPE "ID"", the ad is shown and then closed, and Show's result gets true (false if it failed to show).
using System;
using UnityEngine;

namespace Cross.Android.Ad
{
	public class AdController : MonoBehaviour
	{
		public enum AdType { Interstitial, Banner, Dialog }

		[SerializeField]
		private string id = string.Empty;
		public AdType adType;

		private Action<bool> result;
		private bool isShow;

		public string Id { get { return id; } }

		// the controller registers with the project's AdManager, so that the bridge's callbacks (OnShowSuccess(id)...) reach it
		private void Awake()
		{
			Type manager = Type.GetType("Cross.Android.Ad.AdManager, Assembly-CSharp");
			if (manager != null) manager.GetMethod("RegisterAdController").Invoke(null, new object[] { this });
		}

		public void Load()
		{
			OnLoadStart();
			World.NextFrame(OnLoadSuccess);
		}

		public void Show(Action<bool> result)
		{
			this.result = result;
			Debug.Log("[ad] AdController " + adType + " \"" + id + "\"");
			OnShowStart();
			World.NextFrame(() =>
			{
				OnShowSuccess();
				World.NextFrame(Close);
			});
		}

		public void Close()
		{
			if (!isShow) return;
			OnCloseStart();
			World.NextFrame(OnCloseSuccess);
		}

		public void OnLoadStart() { }
		public void OnLoadSuccess() { }
		public void OnLoadFailure() { }
		public void OnShowStart() { }
		public void OnShowSuccess() { isShow = true; }
		public void OnShowFailure() { Result(false); }
		public void OnCloseStart() { }
		public void OnCloseSuccess() { isShow = false; Result(true); }
		public void OnCloseFailure() { isShow = false; Result(true); }
		public void OnClickAd() { }
		public void OnLeaveApplication() { }
		public void OnReturnFromAd() { }

		private void Result(bool shown)
		{
			Action<bool> action = result;
			result = null;
			if (action != null) action(shown);
		}
	}
}
