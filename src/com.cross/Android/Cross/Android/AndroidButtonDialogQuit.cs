/*
 * Opens a quit confirmation dialog on the key press handled by AndroidButton, choosing Japanese or
 * English text by country code; Yes quits the application and No does nothing.
 */
using UnityEngine;

namespace Cross.Android {

	/// <summary>
	/// Android button dialog quit.
	/// </summary>
	[ExecuteInEditMode]
	public class AndroidButtonDialogQuit : AndroidButton {

		#region I n s t a n c e V a r i a b l e

		[SerializeField]
		private	AlertDialog.Paramater		jp;
		[SerializeField]
		private	AlertDialog.Paramater		us;

		#endregion

		#region M o n o B e h a v i o u r

		private	void Start() {

			// Runs only in edit mode, and it rebuilds both dialog settings each time, overwriting
			// any Inspector edits to them.
			if( Application.isPlaying )	{ return; }

			jp	= new AlertDialog.Paramater(
				R.drawable.ic_dialog_alert,
				"確認",
				"アプリを終了しますか？",
				new AlertDialog.Paramater.Button( "はい", this.gameObject, "Positive", string.Empty ),
				null,
				new AlertDialog.Paramater.Button( "いいえ", this.gameObject, "Negative", string.Empty )
			);
			us	= new AlertDialog.Paramater(
				R.drawable.ic_dialog_alert,
				"Check",
				"App Exit?",
				new AlertDialog.Paramater.Button( "Yes", this.gameObject, "Positive", string.Empty ),
				null,
				new AlertDialog.Paramater.Button( "No", this.gameObject, "Negative", string.Empty )
			);
		}

		#endregion

		#region A n d r o i d B u t t o n

		/// <summary>
		/// Executes the script.
		/// </summary>
		protected	override	void		Execute() {
			// Any code other than jp, including an empty one, gets the English dialog.
			if( UserData.CountryCode.ToLower() == "jp" ) {
				AlertDialog.Show( jp );
			} else {
				AlertDialog.Show( us );
			}
		}

		#endregion

		#region M e t h o d

		/// <summary>
		/// Reached only through the method names given to the buttons in Start.
		/// </summary>
		private	void	Positive() {
			Application.Quit();
		}

		private	void	Negative() {
		}

		#endregion
	}
}
