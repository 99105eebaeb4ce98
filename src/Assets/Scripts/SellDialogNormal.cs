/*
 * Shows a fish still on sale with a gauge and a countdown of its remaining sell time, and lets the
 * player pay time tickets or asset1 to end the sale at once. Initialize stores the sale record and
 * the costs, then draws once; Update redraws from the record every frame. Each button acts only
 * while status is 0 and charges unless debug mode is on. It then calls ShortSet, which marks the
 * record sold, saves all sale records, refreshes the SellManager list and hides the dialog.
 */
using System;
using UnityEngine;

public class SellDialogNormal : MonoBehaviour
{
	[SerializeField] private SellManager sellManager;

	[SerializeField] private UISprite fishUISprite;
	[SerializeField] private UILabel fishNameUILabel;
	[SerializeField] private UISprite timeGaugeUISprite;
	[SerializeField] private UILabel timeGaugeUILabel;
	[SerializeField] private UILabel shortTicketUILabel;
	[SerializeField] private UILabel shortAssetUILabel;

	private Tbl_Aquarium_Sell tblAquariumSell;
	private int shortTicketNum = 1;
	private int shortAsset1Num = 1;

	public void Initialize(Tbl_Aquarium_Sell tblAquariumSell, string spriteString, string nameString, int shortTicketNum, int shortTicketAsset)
	{
		this.tblAquariumSell = tblAquariumSell;
		fishUISprite.spriteName = spriteString;
		fishNameUILabel.text = nameString;
		this.shortTicketNum = shortTicketNum;
		shortAsset1Num = shortTicketAsset;
		shortTicketUILabel.text = "x" + shortTicketNum;
		shortAssetUILabel.text = "x" + shortTicketAsset;

		Update();
	}

	void Update()
	{
		// The fill rises from 0 to 1 as time counts down, e.g. max 600 with 150 left gives 0.75.
		timeGaugeUISprite.fillAmount = ((float)tblAquariumSell.time_to_sell_max - (float)tblAquariumSell.time_to_sell) / (float)tblAquariumSell.time_to_sell_max;

		//販売残り時間表示
		if(tblAquariumSell.time_to_sell > 0)
		{
			TimeSpan ts = new TimeSpan(0, 0, tblAquariumSell.time_to_sell);
			string minutes = ts.Minutes.ToString("00") + ":" + ts.Seconds.ToString("00");
			if(ts.TotalHours >= 1)
			{
				// Hours past 24 stay in the hour field, so 90061 seconds shows 25:01:01.
				timeGaugeUILabel.text = ((int)ts.TotalHours).ToString("00") + ":" + minutes;
			}
			else
			{
				timeGaugeUILabel.text = minutes;
			}
		}
		else
		{
			timeGaugeUILabel.text = "00:00";
		}
	}

	public void ShortTicketButton()
	{
		if(tblAquariumSell.status != 0) return;

		if(GoldFishManager.DebugMode || UserSave.NewUser2List[0].status_time_ticket >= shortTicketNum)
		{
			if(!GoldFishManager.DebugMode)
			{
				UserSave.NewUser2List[0].status_time_ticket -= shortTicketNum;
			}
			ShortSet();
		}
	}

	public void ShortAssetButton()
	{
		if(tblAquariumSell.status != 0) return;

		if(GoldFishManager.DebugMode || UserSave.NewUser2List[0].status_asset1 >= shortAsset1Num)
		{
			if(!GoldFishManager.DebugMode)
			{
				UserSave.NewUser2List[0].status_asset1 -= shortAsset1Num;
			}
			ShortSet();
		}
		else
		{
			// A short ticket balance raises no such flag.
			AquariumManager.NotEnoughAsset1Flg = true;
		}
	}

	//売れたことにする
	void ShortSet()
	{
		tblAquariumSell.time_to_sell = -10;
		tblAquariumSell.status = 1;
		AquariumManager.SaveAquariumSellAll();
		sellManager.FishButton();
		gameObject.SetActive(false);
	}
}
