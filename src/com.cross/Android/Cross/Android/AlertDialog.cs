/*
 * Serializable description of an alert dialog that can be edited in the Inspector or built in
 * code: an icon, title, message, up to three buttons and optional extra values. Each button pairs
 * a label with a target GameObject, a method name and a value string. Fields are private and
 * exposed through read-only getters, so a value is fixed once it is constructed or serialized.
 */
using UnityEngine;

namespace Cross.Android {

	public partial class AlertDialog : AndroidBase<AlertDialog> {

		[System.Serializable]
		public class Paramater {

			#region I n s t a n c e V a r i a b l e

			[SerializeField]
			private	R.drawable		icon	= R.drawable.ic_dialog_alert;
			[SerializeField]
			private	string			title	= string.Empty;
			[SerializeField]
			private	string			message	= string.Empty;
			/// <summary>
			/// Any of the three buttons may stay null; Show then sends empty strings in its place.
			/// </summary>
			[SerializeField]
			private	Button			positiveButton	= null;
			[SerializeField]
			private	Button			neutralButton	= null;
			[SerializeField]
			private	Button			negativeButton	= null;

			/// <summary>
			/// This field is private and has no SerializeField, so it is not serialized. Instances
			/// made in the Inspector therefore have null Params, which Show turns into an empty
			/// string.
			/// </summary>
			private	object[]	@params;

			#endregion

			#region P u b l i c

			public	Paramater() {}

			public	Paramater( R.drawable icon, string title, string message, Button positiveButton, Button neutralButton, Button negativeButton, params object[] @params ) {

				this.icon				= icon;
				this.title				= title;
				this.message			= message;
				this.positiveButton		= positiveButton;
				this.neutralButton		= neutralButton;
				this.negativeButton		= negativeButton;
				this.@params			= @params;
			}

			#endregion

			#region P r o p e r t y

			public	R.drawable			Icon			{ get { return this.icon; } }
			public	string				Title			{ get { return this.title; } }
			public	string				Message			{ get { return this.message; } }
			public	Button				PositiveButton	{ get { return this.positiveButton; } }
			public	Button				NeutralButton	{ get { return this.neutralButton; } }
			public	Button				NegativeButton	{ get { return this.negativeButton; } }
			public	object[]			Params			{ get { return this.@params; } }

			#endregion

			[System.Serializable]
			public class Button {

				#region I n s t a n c e V a r i a b l e

				[SerializeField]
				private	string			text	= string.Empty;
				/// <summary>
				/// Only this object's name is used when the dialog is shown, and it may be null.
				/// </summary>
				[SerializeField]
				private	GameObject		gameObject;
				[SerializeField]
				private	string			method	= string.Empty;
				[SerializeField]
				private	string			value	= string.Empty;

				#endregion

				#region P u b l i c

				public	Button() {}

				public	Button( string text, GameObject gameObject, string method, string value ) {

					this.text		= text;
					this.gameObject	= gameObject;
					this.method		= method;
					this.value		= value;
				}

				#endregion
				
				#region P r o p e r t y

				public	string		Text			{ get { return this.text; } }
				public	GameObject	GameObject		{ get { return this.gameObject; } }
				public	string		Method			{ get { return this.method; } }
				public	string		Value			{ get { return this.value; } }

				#endregion
			}
		}
	}
}
