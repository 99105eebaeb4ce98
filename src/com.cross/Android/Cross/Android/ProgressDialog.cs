/*
 * Shows and closes a native progress dialog through a Java object, and keeps IsShow as a record of
 * the last request.
 */
using UnityEngine;

namespace Cross.Android {
	public	partial class ProgressDialog : AndroidBase<ProgressDialog> {

		#region P r o p e r t y

		/// <summary>
		/// Gets the flag is show.
		/// </summary>
		/// <value>The flag is show.</value>
		public	static	bool	IsShow		{ get; private set; }

		#endregion

		#region A n d r o i d B a s e

		protected	override	string ClassName { get { return "com.obveza.utility.ProgressDialog"; } }

		#endregion

		#region S t a t i c M e t h o d

		/// <summary>
		/// Show.
		/// </summary>
		/// <param name="paramater">Paramater.</param>
		public	static	void Show( Paramater paramater ) {

			if( paramater == null )	{ return; }

			// The icon goes to Java as its integer value; a null Paramater shows nothing.
			Show(
				(int)paramater.Icon,
				paramater.Title,
				paramater.Message
			);
		}

		/// <summary>
		/// Show the specified message.
		/// </summary>
		/// <param name="message">Message.</param>
		public	static	void Show( int icon, string title, string message ) {

			if( ProgressDialog.Skip ) { return; }
			if( !ProgressDialog.ExistAndroidJavaObject ) { return; }

			try {

				ProgressDialog.Call( "show", icon, title, message );

				// IsShow is set only after the call returns, and it stays unchanged when the Java
				// object cannot be created. It records what was requested, not the dialog's actual
				// state.
				ProgressDialog.IsShow	= true;

			} catch {}
		}

		public	static	void Close() {

			if( ProgressDialog.Skip ) { return; }
			if( !ProgressDialog.ExistAndroidJavaObject ) { return; }

			try {

				ProgressDialog.Call( "close" );

				ProgressDialog.IsShow	= false;

			} catch {}
		}

		#endregion
	}
}
