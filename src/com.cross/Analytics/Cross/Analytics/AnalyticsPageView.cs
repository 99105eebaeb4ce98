using UnityEngine;

namespace Cross.Android.Analytics {

	/// <summary>
	/// Analytics page view.
	/// </summary>
	public class AnalyticsPageView : MonoBehaviour {

		#region I n s t a n c e V a r i a b l e

		/// <summary>
		/// Page.
		/// </summary>
		public	string	page	= "Title";

		#endregion

		#region M o n o B e h a v i o u r

		void OnEnable() {

			// Fires on every enable, so re-enabling the object reports the page again.
			AnalyticsManager.SendScreenView( page );
		}

		#endregion
	}
}
