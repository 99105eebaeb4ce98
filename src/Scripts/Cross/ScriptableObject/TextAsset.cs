/*
 * Serialized list of text assets, one of which is turned into a texture on request, found by its
 * name.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Cross.ScriptableObject {

	public	class TextAsset : UnityEngine.ScriptableObject {

		#region I n s t a n c e V a r i a b l e

		public	List<UnityEngine.TextAsset>	asset;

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

				if( asset[i].name == name ) {
					// The first non-null asset whose name matches exactly is handed to
					// TextureCustom with trilinear filtering; without a match the method returns
					// null.
					return TextureCustom.ToTexture2D( asset[i], FilterMode.Trilinear );
	    		}
			}
			return null;
		}

		#endregion
	}
}
