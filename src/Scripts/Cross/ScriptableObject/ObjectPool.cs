/*
 * Serialized list of Unity objects with a linear, by-name texture lookup.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Cross.ScriptableObject {

	public	class ObjectPool : UnityEngine.ScriptableObject {

		#region I n s t a n c e V a r i a b l e

		public	List<Object>	asset;

		#endregion

		#region M e t h o d

		/// <summary>
		/// Gets the texture.
		/// </summary>
		/// <returns>The texture.</returns>
		/// <param name="name">Name.</param>
		public	Texture2D	GetTexture2D( string name ) {

		    for( int i = 0; i < asset.Count; i++ ) {

				if( asset[i] == null )
					continue;

				// Null slots are skipped, and an entry must both carry the name and be a
				// Texture2D, so a same-named non-texture is passed over; with no match the method
				// returns null.
				if( asset[i].name == name && asset[i] is Texture2D ) {
					return asset[i] as Texture2D;
	    		}
			}
			return null;
		}

		#endregion
	}
}
