using UnityEngine;
using System;

namespace Cross.Android {

	/// <summary>
	/// URL scheme.
	/// </summary>
	public	class UrlScheme : AndroidBase<UrlScheme> {

		#region A n d r o i d B a s e

		protected		override	string ClassName { get { return "com.obveza.utility.UrlScheme"; } }
		
		#endregion

		#region S t a t i c M e t h o d

		/// <summary>
		/// Open the specified url, gameObject and value.
		/// </summary>
		/// <param name="url">URL.</param>
		/// <param name="gameObject">Game object.</param>
		/// <param name="methodName">Method name.</param>
		public	static	void Open( string url, string add, GameObject gameObject, string methodName ) {

			if( string.IsNullOrEmpty( url ) )	{ return; }

			try {
				// Only add is escaped, and '#' is encoded too so it stays part of the text.
				// Example: "a b#c" becomes "a%20b%23c". A null add throws and the exception is
				// swallowed.
				UrlScheme.CallStatic( "open", url + Uri.EscapeUriString( add ).Replace( " ", "%20" ).Replace( "#", "%23" ), !gameObject ? string.Empty : gameObject.name, methodName );
			} catch {}
		}
		#endregion
	}
}
