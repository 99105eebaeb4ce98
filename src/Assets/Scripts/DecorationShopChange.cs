/*
 * Switches between two decoration panels and their tab sprites. nowType records the visible panel
 * (0 normal, 1 EX), and each method acts only when the other panel is showing, so repeated taps do
 * nothing.
 */
using UnityEngine;

public class DecorationShopChange : MonoBehaviour {
	[SerializeField]
	private GameObject noDecorationPlacement;
	[SerializeField]
	private GameObject exDecorationPlacement;
	[SerializeField]
	private UISprite noTabUISprite;
	[SerializeField]
	private UISprite exTabUISprite;
	private int nowType;

	/// <summary>
	/// Setting nowType to 1 first lets ChangeButtonNormal run, so the normal panel shows on every
	/// enable.
	/// </summary>
	void OnEnable () {
		nowType = 1;
		ChangeButtonNormal ();
	}

	public void ChangeButtonNormal () {
		if (nowType == 1) {
			noDecorationPlacement.gameObject.SetActive (true);
			exDecorationPlacement.gameObject.SetActive (false);
			noTabUISprite.spriteName = "tab_1";
			exTabUISprite.spriteName = "tab_2";
			nowType = 0;
		}
	}

	public void ChangeButtonEx () {
		if (nowType == 0) {
			noDecorationPlacement.gameObject.SetActive (false);
			exDecorationPlacement.gameObject.SetActive (true);
			noTabUISprite.spriteName = "tab_2";
			exTabUISprite.spriteName = "tab_3";
			nowType = 1;
		}
	}
}
