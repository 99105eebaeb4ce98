/*
 * Fills the purchase dialog from a price row and opens it: the cost as "x10", the reward with
 * thousands separators such as "x1,000,000", and the icon from spriteList at the DetailType index.
 */
using UnityEngine;
using System.Collections.Generic;

public class DiamondUseDialog : MonoBehaviour {
    [SerializeField]
    private UILabel useUILabel;
    [SerializeField]
    private UILabel getUILabel;
    [SerializeField]
    private UISprite getItemUISprite;
    [SerializeField]
    private List<Sprite> spriteList;

    public void Initialize(DiamondShopManager.DiamondParameter dp){
		useUILabel.text = "x" + dp.useNum;
		string fig = string.Format("{0:#,0}", dp.getNum);
		getUILabel.text = "x" + fig;
		getItemUISprite.spriteName = spriteList[(int)dp.detailType].name;
		gameObject.SetActive (true);
	}

}
