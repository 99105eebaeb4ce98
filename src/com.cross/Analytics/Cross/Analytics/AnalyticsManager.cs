/*
 * Forwards screen views and events to a Java analytics class through static calls, tagging each
 * with an id set on the scene instance. A call is dropped silently when there is no instance, no
 * id, or the Java side cannot be reached.
 */
using UnityEngine;

namespace Cross.Android.Analytics {

	/// <summary>
	/// Analytics Manager.
	/// </summary>
	public class AnalyticsManager : AndroidBase<AnalyticsManager> {

		#region I n s t a n c e V a r i a b l e

		/// <summary>
		/// Serialized tracking id; left empty, every send is skipped.
		/// </summary>
		[SerializeField]
		private string	id	= string.Empty;

		#endregion

		#region A n d r o i d B a s e

		protected	override	string ClassName { get { return "com.obveza.analytics.AnalyticsManager"; } }

		#endregion

		#region S t a t i c P r o p e r t y

		private	static	string Id {
			get {
				// Empty when no instance exists, which makes both senders return early.
				return	Singleton<AnalyticsManager>.Instance == null ? string.Empty : Singleton<AnalyticsManager>.Instance.id;
			}
		}

		#endregion

		#region S t a t i c M e t h o d

		/// <summary>
		/// Screen view
		/// </summary>
		/// <param name="page">Page.</param>
		public	static	void SendScreenView( string page ) {

			// The guards run in order. The Java object check also creates and caches that object
			// on first success, while the actual call goes through the Java class, which
			// CallStatic creates separately.
			if( Singleton<AnalyticsManager>.Instance == null )	{ return; }
			if( AnalyticsManager.Skip )	{ return; }
			if( string.IsNullOrEmpty( AnalyticsManager.Id ) )	{ return; }
			if( !AnalyticsManager.ExistAndroidJavaObject )	{ return; }

			AnalyticsManager.CallStatic( "sendScreenView", AnalyticsManager.Id, page );
		}

		/// <summary>
		/// Sends the event.
		/// </summary>
		/// <param name="category">Category.</param>
		/// <param name="action">Action.</param>
		/// <param name="label">Label.</param>
		public	static	void SendEvent( string category, string action, string label ) {

			if( Singleton<AnalyticsManager>.Instance == null )	{ return; }
			if( AnalyticsManager.Skip )	{ return; }
			if( string.IsNullOrEmpty( AnalyticsManager.Id ) )	{ return; }
			if( !AnalyticsManager.ExistAndroidJavaObject )	{ return; }

			AnalyticsManager.CallStatic( "sendEvent", AnalyticsManager.Id, category, action, label );
		}

		#endregion
	}
}
