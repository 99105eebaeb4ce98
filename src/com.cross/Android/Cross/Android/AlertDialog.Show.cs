/*
 * Shows a native Android alert dialog by calling show on a Java object. The Paramater overload
 * flattens its optional buttons into text, target, method and value strings, leaving empty strings
 * for any missing button, and passes them to the primitive overload. That overload joins the extra
 * parameters into one underscore-separated string, replaces each GameObject by its name, and makes
 * the Java call, swallowing any exception.
 */
using UnityEngine;

namespace Cross.Android {

	public partial class AlertDialog : AndroidBase<AlertDialog> {

		#region A n d r o i d B a s e

		/// <summary>
		/// Java class that AndroidBase instantiates for this type's Call.
		/// </summary>
		protected	override	string ClassName { get { return "com.obveza.utility.Dialog"; } }

		#endregion

		#region S t a t i c M e t h o d

		/// <summary>
		/// Show.
		/// </summary>
		/// <param name="paramater">Paramater.</param>
		public	static	void Show( AlertDialog.Paramater paramater ) {

			if( paramater == null )	{ return; }

			{
				// The defaults stay empty, so a missing button still sends an empty field in its
				// position.
				string		positive_text			= string.Empty;
				string		neutral_text			= string.Empty;
				string		negative_text			= string.Empty;
				GameObject	positive_gameobject		= null;
				GameObject	neutral_gameobject		= null;
				GameObject	negative_gameobject		= null;
				string		positive_method			= string.Empty;
				string		neutral_method			= string.Empty;
				string		negative_method			= string.Empty;
				string		positive_value			= string.Empty;
				string		neutral_value			= string.Empty;
				string		negative_value			= string.Empty;

				AlertDialog.Paramater.Button	button	= null;
				
				// The same button variable is reused for each slot; a slot's four strings are
				// filled only when its button exists.
				button	= paramater.PositiveButton;
				if( button != null ) {
					positive_text		= button.Text;
					positive_gameobject	= button.GameObject;
					positive_method		= button.Method;
					positive_value		= button.Value;
				}
				button	= paramater.NeutralButton;
				if( button != null ) {
					neutral_text		= button.Text;
					neutral_gameobject	= button.GameObject;
					neutral_method		= button.Method;
					neutral_value		= button.Value;
				}
				button	= paramater.NegativeButton;
				if( button != null ) {
					negative_text		= button.Text;
					negative_gameobject	= button.GameObject;
					negative_method		= button.Method;
					negative_value		= button.Value;
				}

				// The icon crosses to Java as its integer value.
				Show(
					(int)paramater.Icon,
					paramater.Title,
					paramater.Message,
					positive_text,
					positive_gameobject,
					positive_method,
					positive_value,
					neutral_text,
					neutral_gameobject,
					neutral_method,
					neutral_value,
					negative_text,
					negative_gameobject,
					negative_method,
					negative_value,
					paramater.Params
				);
			}
		}

		/// <summary>
		/// Show the specified title, message, positiveText, positiveGameObject, positiveMethod, negativeText, negativeGameObject and negativeMethod.
		/// </summary>
		/// <param name="title">Title.</param>
		/// <param name="message">Message.</param>
		/// <param name="positiveText">Positive text.</param>
		/// <param name="positiveGameObject">Positive game object.</param>
		/// <param name="positiveMethod">Positive method.</param>
		/// <param name="neutralText">Natural text.</param>
		/// <param name="neutralGameObject">Natural game object.</param>
		/// <param name="neutralMethod">Natural method.</param>
		/// <param name="negativeText">Negative text.</param>
		/// <param name="negativeGameObject">Negative game object.</param>
		/// <param name="negativeMethod">Negative method.</param>
		public	static	void Show( int icon, string title, string message, string positiveText, GameObject positiveGameObject, string positiveMethod, string positiveValue, string neutralText, GameObject neutralGameObject, string neutralMethod, string neutralValue, string negativeText, GameObject negativeGameObject, string negativeMethod, string negativeValue, params object[] @params ) {

			// Skip is always false in AndroidBase. The Java object check creates that object on
			// first use and ends the method if creation fails.
			if( AlertDialog.Skip ) { return; }
			if( !AlertDialog.ExistAndroidJavaObject ) { return; }

			string	params_text	= string.Empty;

			// Joins params with underscores, and a null entry becomes an empty field: {"a", null,
			// "b"} gives "a", then "a_", then "a__b". Null or empty params give an empty string.
			if( @params != null ) {
				if( @params.Length > 0 ) {
					for( int i = 0, ni = @params.Length; i < ni; i++ ) {
						if( @params[i] == null ) {
							params_text	+= "_";
							continue;
						}
						if( string.IsNullOrEmpty( params_text ) ) {
							params_text	+= @params[i].ToString();
						} else {
							params_text	= params_text + "_" + @params[i].ToString();
						}
					}
				}
			}

			try {

				// GameObjects are sent by name, and an absent one as an empty string, so only the
				// name reaches Java.
				AlertDialog.Call( "show",

					icon,
					title,
					message,
					positiveText,
					positiveGameObject == null ? string.Empty : positiveGameObject.name,
					positiveMethod,
					positiveValue,
					neutralText,
					neutralGameObject == null ? string.Empty : neutralGameObject.name,
					neutralMethod,
					neutralValue,
					negativeText,
					negativeGameObject == null ? string.Empty : negativeGameObject.name,
					negativeMethod,
					negativeValue,
					params_text
				);
			} catch {}
		}
		#endregion
	}
}
