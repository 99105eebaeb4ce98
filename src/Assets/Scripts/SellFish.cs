/*
 * One fish slot in the sale list that keeps its sale record. When tapped, it asks SellManager for
 * the for-sale dialog at status 0 or the result dialog at status 1 and plays the button sound.
 */
using UnityEngine;

public class SellFish : MonoBehaviour
{
	[SerializeField] private SellManager sellManager;

	public Tbl_Aquarium_Sell tblAquariumSell;
	public Animator soldAnimator;
	public GameObject newIcon;
	public UISprite uiSprite;
	public UILabel nameUILabel;
	public int kindType = 0;

	public void Initialize(int iNumber, int status, string spriteName, string nameString, int kindType, Tbl_Aquarium_Sell tblAquariumSell)
	{
		uiSprite.spriteName = spriteName;
		nameUILabel.text = nameString;
		this.kindType = kindType;
		this.tblAquariumSell = tblAquariumSell;
	}

	/// <summary>
	/// Any other status, such as -1 for a freed slot, ignores the tap.
	/// </summary>
	void OnClick()
	{
		//販売中
		if(tblAquariumSell.status == 0)
		{
			sellManager.SellDialogNormal(this);
			AudioManager.Play(Audio.SeAllButton);
		}
		//売れた
		else if(tblAquariumSell.status == 1)
		{
			sellManager.SellDialogResult(this);
			AudioManager.Play(Audio.SeAllButton);
		}
	}
}
