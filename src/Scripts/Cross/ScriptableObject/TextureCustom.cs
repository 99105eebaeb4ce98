/*
 * Builds a Texture2D from a text asset's image bytes, copying the asset's name and applying the
 * filter mode.
 */
using UnityEngine;

public	static class TextureCustom {

	public	static	Texture2D	ToTexture2D( UnityEngine.TextAsset asset, FilterMode filterMode ) {

		Texture2D	texture	= new Texture2D( 1, 1 );
		texture.LoadImage( asset.bytes );
		texture.filterMode	= filterMode;
		texture.name		= asset.name;
		return texture;
	}
}
