/*
 * NGUI click handler passing its configured DetailType to the shop's UseButton.
 */
using UnityEngine;

public class DiamondUseButton : MonoBehaviour {
	[SerializeField]
	private DiamondShopManager diamondShopManager;
	public DiamondShopManager.DetailType detailType;

	void OnClick () {
		diamondShopManager.UseButton (detailType);
	}
}
