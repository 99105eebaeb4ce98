// Stand-in for SocialConnector (the share sheet plugin): a share is printed as "[share] TEXT | URL | TEXTURE_URL".
using UnityEngine;

public static class SocialConnector
{
	public static void Share(string text, string url, string textureUrl)
	{
		// This only logs the share, while the plugin opens the platform's share sheet.
		Debug.Log("[share] " + text + " | " + url + " | " + textureUrl);
	}
}
