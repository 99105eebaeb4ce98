/*
 * Sells coins, growth items, fish slots and gold fish for diamonds, which are held in
 * NewUser2List[0].int02. A button passes a DetailType to UseButton, which opens the confirm dialog
 * filled from the price table. UseConfirmButton then checks and deducts the balance and calls
 * Success, which grants the reward, saves, and reports the new balance and a history record to the
 * web service. chooseDetailType carries the choice between the two steps, so UseButton must run
 * first.
 */
using UnityEngine;

public class DiamondShopManager : MonoBehaviour {
	/// <summary>
	/// Each value indexes diamonParameterArray and DiamondUseDialog's spriteList, so all three must
	/// keep the same order; sheep_3 sits at 11, between medicine_lv5 and medicine_lv6.
	/// </summary>
	public enum DetailType{
		coins_lv1,
		coins_lv2,
		coins_lv3,
		coins_lv4,
		coins_lv5,
		coins_lv6,
		medicine_lv1,
		medicine_lv2,
		medicine_lv3,
		medicine_lv4,
		medicine_lv5,
		sheep_3,
		medicine_lv6,
		medicine_lv7,
		goldenfish_1,
		goldenfish_2,
		goldenfish_3,
		goldenfish_4,
		goldenfish_5,
		goldenfish_6,
	}
	/// <summary>
	/// One price row: useNum diamonds spent and getNum shown as the amount received.
	/// </summary>
	public class DiamondParameter{
		public int useNum;
		public int getNum;
		public DetailType detailType;

		public DiamondParameter(int useNum,int getNum,DetailType detailType){
			this.useNum = useNum;
			this.getNum = getNum;
			this.detailType = detailType;
		}
	}
	//ダイヤ消費数,獲得数
	DiamondParameter[] diamonParameterArray = new DiamondParameter[] {
		new DiamondParameter(10,10000,DetailType.coins_lv1),
		new DiamondParameter(18,20000,DetailType.coins_lv2),
		new DiamondParameter(40,55000,DetailType.coins_lv3),
		new DiamondParameter(76,125000,DetailType.coins_lv4),
		new DiamondParameter(135,350000,DetailType.coins_lv5),
		new DiamondParameter(270,1000000,DetailType.coins_lv6),
		new DiamondParameter(10,3,DetailType.medicine_lv1),
		new DiamondParameter(15,3,DetailType.medicine_lv2),
		new DiamondParameter(20,3,DetailType.medicine_lv3),
		new DiamondParameter(14,1,DetailType.medicine_lv4),
		new DiamondParameter(10,1,DetailType.medicine_lv5),
		new DiamondParameter(30,3,DetailType.sheep_3),
		new DiamondParameter(25,1,DetailType.medicine_lv6),
		new DiamondParameter(25,1,DetailType.medicine_lv7),
		new DiamondParameter(10,10,DetailType.goldenfish_1),
		new DiamondParameter(20,24,DetailType.goldenfish_2),
		new DiamondParameter(50,68,DetailType.goldenfish_3),
		new DiamondParameter(125,185,DetailType.goldenfish_4),
		new DiamondParameter(200,350,DetailType.goldenfish_5),
		new DiamondParameter(360,700,DetailType.goldenfish_6),
	};
	[SerializeField]
	private DiamondUseDialog diamondUseDialog;
	[SerializeField]
	private GameObject diamondNotEnumDialog;
	[SerializeField]
	private GameObject noneDiamondDialog;
	[SerializeField]
	private GameObject successDialog;
    public DetailType chooseDetailType;

	/// <summary>
	/// Only opens the dialog; nothing is spent until UseConfirmButton.
	/// </summary>
	public void UseButton(DetailType dt){
		chooseDetailType = dt;
		diamondUseDialog.Initialize (diamonParameterArray[(int)chooseDetailType]);
	}

	public void UseConfirmButton(){
		DiamondParameter param = diamonParameterArray [(int)chooseDetailType];
		// The balance may reach exactly zero; e.g. 10 diamonds buy coins_lv1 and leave 0.
		if (UserSave.NewUser2List [0].int02 >= param.useNum) {
			UserSave.NewUser2List [0].int02 -= param.useNum;
			Success ();
			// Closes the confirm dialog through its DialogOpenClose when present, otherwise
			// deactivates it directly.
			DialogOpenClose doc = diamondUseDialog.GetComponent<DialogOpenClose> ();
			if (doc != null) {
				doc.Tap ();
			} else {
				diamondUseDialog.gameObject.SetActive (false);
			}
 		} else {
			Failure ();
		}
	}

	/// <summary>
	/// Grants the reward for chooseDetailType. The amounts are written into each case rather than
	/// read from getNum, so the table and this switch must change together. value and itemName feed
	/// the history record.
	/// </summary>
	public void Success(){
		int value = 0;
		string itemName = string.Empty;
		switch(chooseDetailType){
		case DetailType.coins_lv1:
			UserSave.StatusCoin += 10000;
			value += 10000;
			itemName = "コイン";
			break;
		case DetailType.coins_lv2:
			UserSave.StatusCoin += 20000;
			value += 20000;
			itemName = "コイン";
			break;
		case DetailType.coins_lv3:
			UserSave.StatusCoin += 55000;
			value += 55000;
			itemName = "コイン";
			break;
		case DetailType.coins_lv4:
			UserSave.StatusCoin += 125000;
			value += 125000;
			itemName = "コイン";
			break;
		case DetailType.coins_lv5:
			UserSave.StatusCoin += 350000;
			value += 350000;
			itemName = "コイン";
			break;
		case DetailType.coins_lv6:
			UserSave.StatusCoin += 1000000;
			value += 1000000;
			itemName = "コイン";
			break;
		case DetailType.medicine_lv1:
			UserSave.StatusConsumeItemHasteGrowthHave += 3;
			value += 3;
			itemName = "即成長剤";
			break;
		case DetailType.medicine_lv2:
			UserSave.StatusConsumeItemSuperGrowthHave += 3;
			value += 3;
			itemName = "超成長剤";
			break;
		case DetailType.medicine_lv3:
			UserSave.StatusConsumeItemFeverGrowthHave += 3;
			value += 3;
			itemName = "フィーバー成長剤";
			break;
		// Grants one of each of three growth items, recorded as value 1.
		case DetailType.medicine_lv4:
			UserSave.StatusConsumeItemHasteGrowthHave += 1;
			UserSave.StatusConsumeItemSuperGrowthHave += 1;
			UserSave.StatusConsumeItemFeverGrowthHave += 1;
			value += 1;
			itemName = "薬3種類";
			break;
		case DetailType.medicine_lv5:
			UserSave.StatusConsumeItemDogsBoneHave += 3;
			value += 3;
			itemName = "骨";
			break;
		case DetailType.sheep_3:
			UserSave.StatusFishMaxBuy += 1;
			value += 1;
			itemName = "金魚MAX＋3";
			// Inserts three sheep ids per purchase; once the count becomes 2, i runs 18, 19, 20.
			// The list is then reloaded and FishAddGenerateFlg set.
			for(int i = 15 + (UserSave.StatusFishMaxBuy - 1) * 3;i < 15 + UserSave.StatusFishMaxBuy * 3;i++){
				UserSave.oRMAccess.InsertUserSheep (i);
			}
			UserSave.UserSheepList = UserSave.oRMAccess.GetUserSheep ();
			GoldFishManager.FishAddGenerateFlg = true;
			break;
		case DetailType.medicine_lv6:
			UserSave.NewUser2List [0].rare_fever_growth_have += 1;
			value += 1;
			itemName = "レアフィーバー剤";
			break;
		case DetailType.medicine_lv7:
			UserSave.NewUser2List [0].high_quality_growth_have += 1;
			value += 1;
			itemName = "高品質成長剤";
			break;
		case DetailType.goldenfish_1:
			UserSave.NewUser2List [0].status_asset1 += 10;
			value += 10;
			itemName = "金の魚";
			break;
		case DetailType.goldenfish_2:
			UserSave.NewUser2List [0].status_asset1 += 24;
			value += 24;
			itemName = "金の魚";
			break;
		case DetailType.goldenfish_3:
			UserSave.NewUser2List [0].status_asset1 += 68;
			value += 68;
			itemName = "金の魚";
			break;
		case DetailType.goldenfish_4:
			UserSave.NewUser2List [0].status_asset1 += 185;
			value += 185;
			itemName = "金の魚";
			break;
		case DetailType.goldenfish_5:
			UserSave.NewUser2List [0].status_asset1 += 350;
			value += 350;
			itemName = "金の魚";
			break;
		case DetailType.goldenfish_6:
			UserSave.NewUser2List [0].status_asset1 += 700;
			value += 700;
			itemName = "金の魚";
			break;
		}
		// Saves prefs and user data before showing success and reporting.
		PlayerPrefs.Save ();
		UserSave.SaveUserAll ();
		successDialog.gameObject.SetActive (true);
		// Sends the remaining balance, then a history record of type 19 with a generated id, item
		// and dog name, DetailType index, amount received, diamonds spent, remaining balance and
		// version code.
		Cross.WebService.Service.UpdateInt10(UserSave.NewUser2List [0].int02,null,null,null);
		Cross.WebService.Service.InsertCommonHistory (
			19,
			Utility.GenerateId,
			itemName,
			UserSave.DogName,
			0,
			(int)chooseDetailType,
			value,
			diamonParameterArray[(int)chooseDetailType].useNum,
			UserSave.NewUser2List [0].int02,
			null,
			null,
			null,
			null,
			null,
			null,
			null,
			null,
			null,
			null,
			null,
			null,
			null,
			null,
			null,
			null,
			null,
			null,
			null,
			null,
			null,
			null,
			null,
			null,
			null,
			null,
			Utility.VersionCode,
			null,
			null,
			null);
	}

	/// <summary>
	/// Shown when the balance is below the price; nothing is deducted.
	/// </summary>
	private void Failure(){
		diamondNotEnumDialog.gameObject.SetActive (true);
	}
}
