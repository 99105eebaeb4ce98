/*
 * Turns a key press or a ForceExecute request into one Execute call on Android, at most once per
 * one-second cooldown, which resuming the app clears. The file also holds AndroidMenu's Open,
 * which passes menu items to Java as joined strings, and ProgressDialog's serializable parameters.
 */
using UnityEngine;

namespace Cross.Android {
	/// <summary>
	/// Android button.
	/// </summary>
	public abstract class AndroidButton : MonoBehaviour {

		#region C o n s t a n t

		/// <summary>
		/// Cooldown in seconds after each Execute.
		/// </summary>
		public	const	float		Span				= 1.0f;

		#endregion

		#region I n s t a n c e V a r i a b l e

		/// <summary>
		/// Key code.
		/// </summary>
		public	KeyCode		keyCode;
		/// <summary>
		/// The span.
		/// </summary>
		private float		span		= 0.0f;
		/// <summary>
		/// Pending request from ForceExecute; it waits through any cooldown and runs on the first
		/// frame after the cooldown has ended.
		/// </summary>
		private	bool		execute		= false;

		#endregion

		#region M e t h o d

		protected	AndroidButton() {}

		/// <summary>
		/// Executes the script.
		/// </summary>
		protected	abstract	void		Execute();

		/// <summary>
		/// Force execute.
		/// </summary>
		public		void		ForceExecute() {
			this.execute	= true;
		}

		#endregion

		#region M o n o B e h a v i o u r

		protected	virtual		void OnApplicationPause( bool pause ) {
			if( !pause ) {
				// Clears the cooldown on resume, so the first key press after returning works at
				// once.
				this.span	= 0.0f;
			}
		}

		protected	virtual		void LateUpdate() {

			if( Application.platform != RuntimePlatform.Android )
				return;

			// Span
			if( this.span > 0.0f ) {
				// The countdown runs before the check, so the frame that brings span to zero or
				// below can already fire; at 60 fps the 1.0 s span lasts about 60 frames. A key
				// pressed during the cooldown is lost, since GetKeyDown is true for one frame
				// only.
				this.span	-= Time.deltaTime;
			}

			if( this.span <= 0.0f ) {
				if( execute || Input.GetKeyDown( this.keyCode ) ) {
					this.execute	= false;
					this.span		= Span;
					Execute();
				}
			}
		}

		#endregion
	}

	#region A n d r o i d M e n u

	public partial class AndroidMenu : AndroidBase<AndroidMenu> {

		#region S t a t i c M e t h o d
		
		public	static	void		Open( Item[] item ) {
			
			// Builds four parallel underscore-joined strings with one field per non-null item, and
			// an unset value gives an empty field. Items ("Quit", none, null, "Q") and ("Back",
			// none, null, "B") give text "Quit_Back", icon "_", target "_" and method "Q_B".
			string	text	= string.Empty;
			string	icon	= string.Empty;
			string	target	= string.Empty;
			string	method	= string.Empty;

			{
				bool	first	= true;

				int	length	= item.Length;
				
				for( int i = 0; i < length; i++ ) {

					if( item[i] == null )
						continue;

					if( first ) {

						first	= false;

						if( !string.IsNullOrEmpty( item[i].text ) )
							text	=		item[i].text;

						if( item[i].icon != R.drawable.none )
							icon	=	((int) item[i].icon).ToString();

						if( item[i].target != null && !string.IsNullOrEmpty( item[i].target.name ) )
							target	=		item[i].target.name;

						if( !string.IsNullOrEmpty( item[i].method ) )
							method	=		item[i].method;

					} else {

						text	= text		+ "_" + ( !string.IsNullOrEmpty( item[i].text ) ? item[i].text : string.Empty );
						icon	= icon		+ "_" + ( item[i].icon != R.drawable.none ? ( (int) item[i].icon ).ToString() : string.Empty );
						target	= target	+ "_" + ( item[i].target != null && !string.IsNullOrEmpty( item[i].target.name ) ? item[i].target.name : string.Empty );
						method	= method	+ "_" + ( !string.IsNullOrEmpty( item[i].method ) ? item[i].method : string.Empty );
					}
				}
			}

			CallStatic( "Show", text, icon, target, method, "_" );
		}
		#endregion

		[System.Serializable]
		public class Item {
			public string					text;
			public R.drawable				icon;
			public GameObject				target;
			public string					method;
		}
	}

	#endregion

	#region P r o g r e s s D i a l o g

	public partial class ProgressDialog : AndroidBase<ProgressDialog> {

		[System.Serializable]
		public class Paramater {

			#region I n s t a n c e V a r i a b l e

			[SerializeField]
			private	R.drawable		icon	= R.drawable.ic_dialog_alert;
			[SerializeField]
			private	string			title	= string.Empty;
			[SerializeField]
			private	string			message	= string.Empty;

			#endregion

			#region P u b l i c

			public	Paramater() {}

			public	Paramater( R.drawable icon, string title, string message ) {

				this.icon				= icon;
				this.title				= title;
				this.message			= message;
			}

			#endregion

			#region P r o p e r t y

			public	R.drawable			Icon			{ get { return this.icon; } }
			public	string				Title			{ get { return this.title; } }
			public	string				Message			{ get { return this.message; } }

			#endregion
		}
	}

	#endregion
}
