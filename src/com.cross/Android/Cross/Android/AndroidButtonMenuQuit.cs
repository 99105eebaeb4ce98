/*
 * Opens a native menu built from up to six Inspector-set items when the Android key fires, after
 * waiting for the end of the frame.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace Cross.Android {

	/// <summary>
	/// Android button menu quit.
	/// </summary>
	public class AndroidButtonMenuQuit : AndroidButton {

		#region C o n s t a n t

		public	const	int				MenuCount		= 6;

		#endregion

		#region I n s t a n c e V a r i a b l e

		[SerializeField]
		private	List<AndroidMenu.Item>	item			= new List<AndroidMenu.Item>( MenuCount );

		#endregion

		#region M o n o B e h a v i o u r

		private	void OnValidate() {

			if( this.item == null )
				this.item	= new List<AndroidMenu.Item>( MenuCount );

			if( this.item.Count < MenuCount ) {
				// Pads the list to MenuCount: with 2 items, i runs from 1 to 4 and adds 4, for a
				// total of 6. A list that is already long enough is left as it is.
				for( int i = item.Count - 1, ni = MenuCount - 1; i < ni; i++ ) {
					this.item.Add( new AndroidMenu.Item() );
				}
			}
		}

		#endregion

		#region A n d r o i d B u t t o n

		/// <summary>
		/// Executes the script.
		/// </summary>
		protected	override	void		Execute() {
			// The array is a copy, so later edits to the list don't change the menu being opened.
			StartCoroutine( Thread( item.ToArray() ) );
		}

		private	IEnumerator	Thread( params AndroidMenu.Item[] item ) {
			if( item == null || item.Length < 1 )	yield break;
			yield return new WaitForEndOfFrame();

			AndroidMenu.Open( item );
		}

		#endregion
	}
}
