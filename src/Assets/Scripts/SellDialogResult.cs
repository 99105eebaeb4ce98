/*
 * Shows the earnings of a sold fish and pays them out when the player collects. GetButton runs
 * only for status 1. It adds coin and both assets to the save, adds the coin to a running total
 * and counts one sale on the fish's picture record. It then sets status -1, saves, re-checks the
 * sale achievements, refreshes the SellManager list and hides the dialog.
 */
using UnityEngine;

public class SellDialogResult : MonoBehaviour
{
	[SerializeField] private SellManager sellManager;

	[SerializeField] private UISprite fishUISprite;
	[SerializeField] private UILabel fishNameUILabel;
	[SerializeField] private UILabel coinUILabel;
	[SerializeField] private UILabel assetUILabel;
	[SerializeField] private UILabel asset2UILabel;

	private Tbl_Aquarium_Sell tblAquariumSell;
	private int coin;
	private int asset;
	private int asset2;

	public void Initialize(Tbl_Aquarium_Sell tblAquariumSell, string spriteString, string nameString, int coin, int asset, int asset2)
	{
		this.tblAquariumSell = tblAquariumSell;
		this.coin = coin;
		this.asset = asset;
		this.asset2 = asset2;
		fishUISprite.spriteName = spriteString;
		fishNameUILabel.text = nameString;
		coinUILabel.text = "x" + coin;
		assetUILabel.text = "x" + asset;
		asset2UILabel.text = "x" + asset2;
	}

	//売上を受け取る
	public void GetButton()
	{
		if(tblAquariumSell.status != 1) return;

		UserSave.StatusCoin += coin;
		UserSave.NewUser2List[0].status_asset1 += asset;
		UserSave.NewUser2List[0].status_asset2 += asset2;

		//屋台の累計コインと売却数(EX実績)
		UserSave.NewUser2List[0].int01 += coin;
		// The sale count goes to the Ex list or the normal picture list, indexed by master id
		// minus one, so id 1 is element 0.
		Mst_Aquarium_Fish mst = MasterSave.LoadSelectAquariumFishMst(tblAquariumSell.type_id);
		if(MasterSave.ExJudge(tblAquariumSell.type_id))
		{
			UserSave.ExNewFishPictureList[mst.id - 1].int02 += 1;
			UserSave.SaveExNewFishPicture(UserSave.ExNewFishPictureList[mst.id - 1]);
		}
		else
		{
			UserSave.UserNewFishPictureList[mst.id - 1].int02 += 1;
			UserSave.SaveNewFishPicture(UserSave.UserNewFishPictureList[mst.id - 1]);
		}

		//枠を空ける
		tblAquariumSell.status = -1;
		AquariumManager.SaveAquariumSellAll();
		UserSave.SaveUserAll();
		PlayerPrefs.Save();

		// Checks every achievement id from QUEST_SALE_TOTAL through QUEST_SALE_5 inclusive.
		for(int i = ExAchieveManager.QUEST_SALE_TOTAL; i <= ExAchieveManager.QUEST_SALE_5; i++)
		{
			ExAchieveManager.instance.GetAchieveJudge(i, 0);
		}

		sellManager.FishButton();
		gameObject.SetActive(false);
	}
}
