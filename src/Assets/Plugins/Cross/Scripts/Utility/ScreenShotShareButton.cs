/*
 * Passes its text, link and image path to SocialConnector.Share when clicked.
 */
using UnityEngine;

public class ScreenShotShareButton : MonoBehaviour {
  public string text = string.Empty;
  public string url  = string.Empty;
  public string textureUrl  = string.Empty;
  public void OnClick() {
    SocialConnector.Share (text, url, textureUrl);
  }
}
