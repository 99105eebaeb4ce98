/*
 * Shows and acts on the status of one AquariumFish. Initialize copies the sprite and name into the
 * main, shortcut, sell and goodbye panels. Update then re-reads the fish every frame to drive the
 * gauges, the sell or time-shortening button, the guard over the food buttons, and the current
 * costs. Feeding goes FoodButton → FoodSet → FoodUp: it spends a currency from
 * UserSave.NewUser2List[0], adds to foodNow and steps rank down from 4 toward 1 each time foodMax
 * is reached, while addNow and addMax animate the second food gauge. The shortening, goodbye and
 * sell actions change fishGrowth and growthRestTime on the fish, then call
 * statusManager.FishButton.
 */
using System;
using System.Collections.Generic;
using LitJson;
using UnityEngine;

public class StatusDialogNormanl : MonoBehaviour {
	[SerializeField]private StatusManager statusManager;
	[SerializeField]private AquariumManager aquariumManager;

	/// <summary>
	/// Set by Initialize and replaced by GoodbyeButton2. Every other method reads it, so Initialize
	/// must run before Update or any button handler.
	/// </summary>
	[HideInInspector]public AquariumFish aquariumFish;
	[SerializeField]private UISprite fishUISprite;
	[SerializeField]private UILabel fishNameUILabel;

	[SerializeField]private GameObject shortDialog;
	[SerializeField]private UILabel shortTicketUILabel;
	[SerializeField]private UILabel shortAssetUILabel;
	/// <summary>
	/// Ticket cost of the time shortcut, fixed by Initialize; shortAsset1Num below is recomputed
	/// every frame by Update.
	/// </summary>
	private int shortTicketNum = 1;
	private int shortAsset1Num = 1;
	[SerializeField]private UISprite shortFishUISprite;
	[SerializeField]private UILabel shortFishNameUILabel;
	[SerializeField]private List<GameObject> rankObjectList;
	[SerializeField]private UISprite growthGaugeUISprite;
	[SerializeField]private UILabel growthGaugeUILabel;

	[SerializeField]private UISprite growthGauge2UISprite;
	[SerializeField]private UILabel growthGauge2UILabel;

	[SerializeField]private UISprite foodGaugeUISprite;
	[SerializeField]private UILabel foodGaugeUILabel;

	[SerializeField]private GameObject sellButton;
	[SerializeField]private GameObject timeButton;
	[SerializeField]private GameObject sellEffect;

	[SerializeField]private GameObject sellDialog;
	[SerializeField]private UISprite fish2UISprite;
	[SerializeField]private UILabel fishName2UILabel;
	[SerializeField]private List<GameObject> rankObject2List;
	[SerializeField]private GameObject sellMaxMessage;

	[SerializeField]private GameObject goodbyeDialog;
	[SerializeField]private UISprite fish3UISprite;
	[SerializeField]private UILabel fishName3UILabel;
	[SerializeField]private List<GameObject> rankObject3List;

	[SerializeField]private int goodbyeGiftType = 0;
	[SerializeField]private int goodbyeGiftNum = 0;
	[SerializeField]private UISprite goodbyeGiftUISprite;
	[SerializeField]private UILabel goodbyeGiftUILabel;

	[SerializeField]private UISprite foodGauge2UISprite;
	[SerializeField]private UILabel foodGauge2UILabel;
	[SerializeField]private List<GameObject> rankObject4List;
	[SerializeField]private List<GameObject> rankObject5List;
	/// <summary>
	/// Animated second food gauge: addNow climbs toward addMax while addFlg is true, and addLastMax
	/// is the denominator shown during that climb.
	/// </summary>
	private float addNow = 0;
	private float addMax = 0;
	private float addLastMax = 0;
	private bool addFlg = false;
	[SerializeField]private List<UILabel> foodPriceList;
	[SerializeField]private GameObject foodButtonGuarud;
	[SerializeField]private List<GameObject> innerFoodButtonGuarudList;
	[SerializeField]private DialogDefault timerShortOK;

	//フードの値段
	public int FoodPrice1 = 100;
	/// <summary>
	/// FoodPrice1 and FoodPlusPoint1 are replaced every frame by Update with the same amount, while
	/// FoodPrice2 and FoodPlusPoint2 keep their set values.
	/// </summary>
	public int FoodPrice2 = 1;
	public int FoodPlusPoint1 = 15;
	public int FoodPlusPoint2 = 1000;

	[SerializeField]private GameObject rankUpParticle;
	/// <summary>
	/// Compared with the rank after each gauge animation ends, to decide whether to replay
	/// rankUpParticle.
	/// </summary>
	private int oldRank = 0;

	/// <summary>
	/// Fills every panel for one fish. Call before the dialog is used, because all later methods
	/// read aquariumFish.
	/// </summary>
	public void Initialize(AquariumFish af,string spriteString,string nameString,int shortTicketNum,int shortTicketAsset){
		aquariumFish = af;
		fishUISprite.spriteName = spriteString;
		fishNameUILabel.text = nameString;
		this.shortTicketNum = shortTicketNum;
		shortAsset1Num = shortTicketAsset;
		shortTicketUILabel.text = "x" + shortTicketNum;
		shortAssetUILabel.text = "x" + shortTicketAsset;
		shortFishUISprite.spriteName = spriteString;
		shortFishNameUILabel.text = nameString;


		RankObjectCheck();

		fish2UISprite.spriteName = spriteString;
		fishName2UILabel.text = nameString;

		fish3UISprite.spriteName = spriteString;
		fishName3UILabel.text = nameString;

		Mst_Aquarium_Fish mst = MasterSave.LoadSelectAquariumFishMst(aquariumFish.kindNumber);
		goodbyeGiftNum = mst.bye_price;
		goodbyeGiftUILabel.text = "x" + goodbyeGiftNum;

		// Taken after RankObjectCheck has clamped rank into 1..4, so a clamp alone never counts as
		// a rank change later.
		oldRank = aquariumFish.rank;

		// Run once now so the gauges and prices are filled before Unity's first frame.
		Update();
	}

	private void Update() {
		GaugeCheck();

		// fishGrowth 1 marks a grown fish: selling is offered and the time shortcut is hidden.
		if(aquariumFish.fishGrowth == 1){
			sellButton.gameObject.SetActive(true);
			timeButton.gameObject.SetActive(false);
			sellEffect.gameObject.SetActive(true);
		}else{
			sellButton.gameObject.SetActive(false);
			timeButton.gameObject.SetActive(true);
			sellEffect.gameObject.SetActive(false);
		}

		// Rank 1 is the last rank, reached by feeding, so the guards cover the food buttons;
		// FoodButton also refuses rank 1.
		if(aquariumFish.rank == 1){
			foodButtonGuarud.gameObject.SetActive(true);
			for(int i=0,max=innerFoodButtonGuarudList.Count; i<max; i++){
				if(innerFoodButtonGuarudList[i] == null){continue;}
				innerFoodButtonGuarudList[i].gameObject.SetActive(true);
			}
		}else{
			foodButtonGuarud.gameObject.SetActive(false);
			for(int i=0,max=innerFoodButtonGuarudList.Count; i<max; i++){
				if(innerFoodButtonGuarudList[i] == null){continue;}
				innerFoodButtonGuarudList[i].gameObject.SetActive(false);
			}
		}

		Mst_Aquarium_Fish mst = MasterSave.LoadSelectAquariumFishMst(aquariumFish.kindNumber);
		// Scales the master short_asset cost by the growth time still left. For example,
		// short_asset 30 with 900 of 1800 seconds left gives 15. Truncation to 0, or a negative
		// rest time, is lifted to the minimum of 1.
		shortAsset1Num = (int)((float)mst.short_asset * ((float)aquariumFish.growthRestTime / (float)aquariumFish.growthMaxTime));
		if(shortAsset1Num < 1){
			shortAsset1Num = 1;
		}
		shortAssetUILabel.text = "x" + shortAsset1Num;

		//最大までの量
		int setTarget5 = aquariumFish.foodMax / 5;
		// One food portion is a fifth of foodMax, using integer division, but never more than the
		// room left. For example, foodMax 100 and foodNow 90 gives 20, capped to 10.
		if(setTarget5 > (aquariumFish.foodMax - aquariumFish.foodNow)){
			setTarget5 = aquariumFish.foodMax - aquariumFish.foodNow;
		}

		// Price equals the points added, so the first food costs one unit of asset2 per food
		// point.
		FoodPrice1 = setTarget5;
		FoodPlusPoint1 = setTarget5;
		foodPriceList[0].text = "x" + FoodPrice1;
		foodPriceList[1].text = "x" + FoodPrice2;
	}

	/// <summary>
	/// Clamps the fish's rank into 1..4, writing the clamp back to the fish, then shows only the
	/// entry at index rank-1 in all five rank lists. The loop runs over rankObjectList, so the
	/// other four lists need at least as many entries.
	/// </summary>
	private void RankObjectCheck(){
		if(aquariumFish.rank >= 4){
			aquariumFish.rank = 4;
		}
		if(aquariumFish.rank <= 1){
			aquariumFish.rank = 1;
		}

		for(int i=0,max=rankObjectList.Count; i<max; i++){
			if(rankObjectList[i] == null){continue;}

			if(i == (aquariumFish.rank-1)){
				rankObjectList[i].gameObject.SetActive(true);
				rankObject2List[i].gameObject.SetActive(true);
				rankObject3List[i].gameObject.SetActive(true);
				rankObject4List[i].gameObject.SetActive(true);
				rankObject5List[i].gameObject.SetActive(true);
			}else{
				rankObjectList[i].gameObject.SetActive(false);
				rankObject2List[i].gameObject.SetActive(false);
				rankObject3List[i].gameObject.SetActive(false);
				rankObject4List[i].gameObject.SetActive(false);
				rankObject5List[i].gameObject.SetActive(false);
			}
		}
	}

	private void GaugeCheck(){
		// Fill is elapsed time over total time; for example, max 3600 with 900 left gives 0.75.
		growthGaugeUISprite.fillAmount = ((float)aquariumFish.growthMaxTime - (float)aquariumFish.growthRestTime) / (float)aquariumFish.growthMaxTime;
		growthGauge2UISprite.fillAmount = ((float)aquariumFish.growthMaxTime - (float)aquariumFish.growthRestTime) / (float)aquariumFish.growthMaxTime;

		//育成残り時間表示
		if(aquariumFish.growthRestTime > 0){
			// Builds an hh:mm:ss or mm:ss label. For example, 3725 seconds gives 1 h 2 m 5 s and
			// so "01:02:05", and 125 seconds gives "02:05". Days are folded into the hour count.
			TimeSpan ts = new TimeSpan(0,0,(int)aquariumFish.growthRestTime);			
			int leftTime = (int)(aquariumFish.growthRestTime/60);
			string fishRestTime = string.Empty;
			if (ts.Hours > 0)
			{
				int d = ts.Hours + 24 * ts.Days;
				fishRestTime = d.ToString();
				if (fishRestTime.Length < 2)
					fishRestTime = "0" + fishRestTime;
			}
			string m = ts.Minutes.ToString();
			string minutes;
			if (m.Length < 2)
				minutes = "0" + m;
			else
				minutes = m;
			
			string sec = ts.Seconds.ToString();
			string seconds;
			if (sec.Length < 2)
				seconds = "0" + sec;
			else
				seconds = sec;
			if (fishRestTime.Length > 0){
				growthGaugeUILabel.text = fishRestTime + ":" + minutes + ":" + seconds;
				growthGauge2UILabel.text = fishRestTime + ":" + minutes + ":" + seconds;
			}else{
				growthGaugeUILabel.text = minutes + ":" + seconds;
				growthGauge2UILabel.text = minutes + ":" + seconds;
			}
		}else{
			growthGaugeUILabel.text = "00:00";
			growthGauge2UILabel.text = "00:00";
		}

		//エサゲージで残量とランク変更
		foodGaugeUISprite.fillAmount = (float)aquariumFish.foodNow / (float)aquariumFish.foodMax;
		foodGaugeUILabel.text = aquariumFish.foodNow + "/" + aquariumFish.foodMax;
		// At rank 1 the first food gauge keeps its fill but hides the numbers.
		if(aquariumFish.rank == 1){
			foodGaugeUILabel.text = "-/-";
		}

		//エサのゲージが溜まる演出
		if(addFlg){
			// Each frame adds 1 plus a tenth of the remaining gap, so the gauge moves fast at
			// first and slows near the end. For example, from 0 toward 50 the first step is 6. On
			// arrival the values snap to the fish's real foodNow and foodMax, which may already
			// hold carried-over food for the new rank.
			addNow += 1 + Mathf.Abs((Mathf.Abs((float)addMax) - Mathf.Abs((float)addNow)) / 10);
			if(addNow >= addMax){
				addNow = aquariumFish.foodNow;
				addMax = aquariumFish.foodNow;
				addLastMax = aquariumFish.foodMax;

				RankObjectCheck();
				addFlg = false;
				if(oldRank != aquariumFish.rank){
					// Turning the particle off before on restarts it even if it is still active
					// from an earlier rank-up.
					rankUpParticle.gameObject.SetActive(false);
					rankUpParticle.gameObject.SetActive(true);
					oldRank = aquariumFish.rank;
				}
			}
		}
		// The denominator stays at the foodMax from before feeding until the animation ends, so
		// the bar fills against the old rank's maximum.
		foodGauge2UISprite.fillAmount = (float)addNow / (float)addLastMax;
		foodGauge2UILabel.text = (int)addNow + "/" + (int)addLastMax;
		if(!addFlg && aquariumFish.rank == 1){
			foodGauge2UISprite.fillAmount = 0;
			foodGauge2UILabel.text = "-/-";
		}

		Mst_Aquarium_Fish mst = MasterSave.LoadSelectAquariumFishMst(aquariumFish.kindNumber);
		// Reloads foodMax from the master data by rank: 4 uses exp_c, 3 uses exp_b, and 2 and 1
		// use exp_a. This runs after the labels are drawn, so a new maximum shows on the next
		// frame.
		if(aquariumFish.rank == 4){
			aquariumFish.foodMax = mst.exp_c;
		}else if(aquariumFish.rank == 3){
			aquariumFish.foodMax = mst.exp_b;
		}else if(aquariumFish.rank == 2){
			aquariumFish.foodMax = mst.exp_a;
		}else if(aquariumFish.rank == 1){
			aquariumFish.foodMax = mst.exp_a;
		}
	}

	/// <summary>
	/// Outside debug mode this needs at least shortTicketNum tickets, and otherwise does nothing.
	/// Setting growthRestTime to -10 and fishGrowth to 1 completes growth at once. The history
	/// record differs from ShortAssetButton's only in the fifth argument (2 here, 1 there) and in
	/// the amount.
	/// </summary>
	public void ShortTicketButton(){
		//デバッグ用
		if(GoldFishManager.DebugMode || UserSave.NewUser2List[0].status_time_ticket >= shortTicketNum){

			//チケットの減算
			if(!GoldFishManager.DebugMode){
				UserSave.NewUser2List[0].status_time_ticket = UserSave.NewUser2List[0].status_time_ticket - shortTicketNum;
			}

			aquariumFish.growthRestTime = -10;
			aquariumFish.fishGrowth = 1;
			statusManager.FishButton();
			shortDialog.gameObject.SetActive(false);

			timerShortOK.gameObject.SetActive(true);
			if(!GoldFishManager.DebugMode){
				Cross.WebService.Service.InsertCommonHistory(
					new int?( 10 ),
					Utility.GenerateId,
					UserSave.DogName,
					default( int? ),
					new int?( 2 ),
					new int?( shortTicketNum ),
					new int?( aquariumFish.kindNumber ),
					default( int? ),
					default( int? ),
					default( int? ),
					default( int? ),
					default( int? ),
					default( int? ),
					default( int? ),
					default( int? ),
					default( int? ),
					default( int? ),
					default( int? ),
					default( int? ),
					default( int? ),
					default( int? ),
					default( int? ),
					default( int? ),
					default( int? ),
					default( int? ),
					default( int? ),
					default( int? ),
					default( int? ),
					default( int? ),
					default( int? ),
					default( int? ),
					default( int? ),
					default( int? ),
					new int?( Utility.VersionCode ),
					default( int? ),
					default( string ),
					default( int? ));

			}
		}
	}

	/// <summary>
	/// Skips a fish that is already grown. When asset1 is short, it raises
	/// AquariumManager.NotEnoughAsset1Flg instead of spending.
	/// </summary>
	public void ShortAssetButton(){
		if(aquariumFish.fishGrowth == 1){
			return;
		}

		//デバッグ用
		if(GoldFishManager.DebugMode || UserSave.NewUser2List[0].status_asset1 >= shortAsset1Num){

			if(!GoldFishManager.DebugMode){
				UserSave.NewUser2List[0].status_asset1 = UserSave.NewUser2List[0].status_asset1 - shortAsset1Num;
			}

			aquariumFish.growthRestTime = -10;
			aquariumFish.fishGrowth = 1;
			statusManager.FishButton();
			shortDialog.gameObject.SetActive(false);

			timerShortOK.gameObject.SetActive(true);
			if(!GoldFishManager.DebugMode){
				Cross.WebService.Service.InsertCommonHistory(
					new int?( 10 ),
					Utility.GenerateId,
					UserSave.DogName,
					default( int? ),
					new int?( 1 ),
					new int?( shortAsset1Num ),
					new int?( aquariumFish.kindNumber ),
					default( int? ),
					default( int? ),
					default( int? ),
					default( int? ),
					default( int? ),
					default( int? ),
					default( int? ),
					default( int? ),
					default( int? ),
					default( int? ),
					default( int? ),
					default( int? ),
					default( int? ),
					default( int? ),
					default( int? ),
					default( int? ),
					default( int? ),
					default( int? ),
					default( int? ),
					default( int? ),
					default( int? ),
					default( int? ),
					default( int? ),
					default( int? ),
					default( int? ),
					default( int? ),
					new int?( Utility.VersionCode ),
					default( int? ),
					default( string ),
					default( int? ));

			}
			
		}else{
			AquariumManager.NotEnoughAsset1Flg = true;
		}
	}

	/// <summary>
	/// A fish with fishGrowth -1 is already gone, so it gives no second gift. Otherwise it pays
	/// goodbyeGiftNum coins (loaded in Initialize), then marks the fish gone and hides it.
	/// </summary>
	public void GoodbyeButton(){
		if(aquariumFish.fishGrowth == -1){
			return;
		}
		UserSave.StatusCoin += goodbyeGiftNum;

		gameObject.SetActive(false);
		aquariumFish.growthRestTime = -10;
		aquariumFish.fishGrowth = -1;
		aquariumFish.gameObject.SetActive(false);

		aquariumFish.goodByeFlg = false;

		statusManager.FishButton();
		gameObject.SetActive(false);
	}

	/// <summary>
	/// On success the list is refreshed and both dialogs close. When no sell slot is free,
	/// sellMaxMessage is toggled off and on so its display restarts.
	/// </summary>
	public void SendSellButton(){
		if(SellFishSetJudge()){
			statusManager.FishButton();
			gameObject.SetActive(false);
			sellDialog.gameObject.SetActive(false);
		}else{
			sellMaxMessage.gameObject.SetActive(false);
			sellMaxMessage.gameObject.SetActive(true);
		}
	}

	//餌ダイアログが開いた時に値を同期させて演出なしにする処理
	public void FoodDialogSet(){
		addNow = aquariumFish.foodNow;
		addMax = aquariumFish.foodNow;
		addFlg = false;
		addLastMax = aquariumFish.foodMax;
	}

	/// <summary>
	/// Type 0 spends FoodPrice1 of asset2 and type 1 spends FoodPrice2 of asset1; other values do
	/// nothing. In debug mode nothing is deducted, but the use counters on aquariumManager still
	/// grow.
	/// </summary>
	public void FoodButton(int foodType){


		if(aquariumFish.rank == 1){
			return;
		}


		if(foodType == 0){
			if(GoldFishManager.DebugMode || UserSave.NewUser2List[0].status_asset2 >= FoodPrice1){
				if(!GoldFishManager.DebugMode){
					UserSave.NewUser2List[0].status_asset2 = UserSave.NewUser2List[0].status_asset2 - FoodPrice1;
				}
					FoodSet(FoodPlusPoint1);
			
				aquariumManager.food1UseCount += 1;
				aquariumManager.food1UseNum += FoodPrice1;
			}else{
				AquariumManager.NotEnoughAsset2Flg = true;
			}
		}else if(foodType == 1){
			if(GoldFishManager.DebugMode || UserSave.NewUser2List[0].status_asset1 >= FoodPrice2){
				if(!GoldFishManager.DebugMode){
					UserSave.NewUser2List[0].status_asset1 = UserSave.NewUser2List[0].status_asset1 - FoodPrice2;
				}
					FoodSet(FoodPlusPoint2);
				aquariumManager.food2UseCount += 1;
				aquariumManager.food2UseNum += FoodPrice2;
			}else{
				AquariumManager.NotEnoughAsset1Flg = true;
			}
		}
	}

	/// <summary>
	/// Adds the food and starts the gauge animation. addMax is capped at foodMax so the bar stops
	/// at full. On reaching foodMax, rank drops by one and the surplus carries over. For example,
	/// rank 3 with foodMax 100 and foodNow 80 fed 50 becomes rank 2 with foodNow 30. GaugeCheck
	/// then refreshes foodMax, and the tutorial advances only on such a rank step.
	/// </summary>
	private void FoodSet(int num){
		aquariumFish.foodNow += num;
		addFlg = true;

		float setfloat = aquariumFish.foodNow;

		if(aquariumFish.foodNow >= aquariumFish.foodMax){
			setfloat = aquariumFish.foodMax;
		}

		addMax = setfloat;

		if(aquariumFish.foodNow >= aquariumFish.foodMax){
			if(aquariumFish.rank == 4){
				aquariumFish.rank = 3;
				aquariumFish.foodNow = aquariumFish.foodNow - aquariumFish.foodMax;
				
				FoodUp();

			}else if(aquariumFish.rank == 3){
				aquariumFish.rank = 2;
				aquariumFish.foodNow = aquariumFish.foodNow - aquariumFish.foodMax;

				FoodUp();

			}else if(aquariumFish.rank == 2){
				aquariumFish.rank = 1;
				aquariumFish.foodNow = aquariumFish.foodNow - aquariumFish.foodMax;

				FoodUp();
			}
			GaugeCheck();

			TutorialAquarium.TutorialNext();
		}
	}

	/// <summary>
	/// Loads foodMax for the new rank, then makes up to three more passes, each subtracting that
	/// same loaded foodMax, so a large feed can drop several ranks. Reaching rank 1 adds to int01
	/// on the picture-book entry at mst.id - 1. MasterSave.ExJudge picks the Ex list, and an
	/// achievement check runs.
	/// </summary>
	private void FoodUp(){
		
		Mst_Aquarium_Fish mst = MasterSave.LoadSelectAquariumFishMst(aquariumFish.kindNumber);

		if(aquariumFish.rank == 4){
			aquariumFish.foodMax = mst.exp_c;
		}else if(aquariumFish.rank == 3){
			aquariumFish.foodMax = mst.exp_b;
		}else if(aquariumFish.rank == 2){
			aquariumFish.foodMax = mst.exp_a;
		}else if(aquariumFish.rank == 1){
			aquariumFish.foodMax = mst.exp_a;
		}

		for(int i=0,max=3; i<max; i++){
			if(aquariumFish.foodNow >= aquariumFish.foodMax){
				if(aquariumFish.rank == 4){
					aquariumFish.rank = 3;
					aquariumFish.foodNow = aquariumFish.foodNow - aquariumFish.foodMax;
				}else if(aquariumFish.rank == 3){
					aquariumFish.rank = 2;
					aquariumFish.foodNow = aquariumFish.foodNow - aquariumFish.foodMax;
				}else if(aquariumFish.rank == 2){
					aquariumFish.rank = 1;
					aquariumFish.foodNow = aquariumFish.foodNow - aquariumFish.foodMax;
				}
			}
		}

		//餌を最大に出来たら図鑑情報
		if(aquariumFish.rank == 1){
			if(MasterSave.ExJudge(aquariumFish.kindNumber)){
				UserSave.ExNewFishPictureList[mst.id - 1].int01 += 1;
				UserSave.SaveExNewFishPicture(UserSave.ExNewFishPictureList[mst.id - 1]);
			}else{
				UserSave.UserNewFishPictureList[mst.id - 1].int01 += 1;
				UserSave.SaveNewFishPicture(UserSave.UserNewFishPictureList[mst.id - 1]);
			}

			ExAchieveManager.instance.GetAchieveJudge(1, 0);
		}
	}
	
	/// <summary>
	/// Uses the first sell slot whose status is -1 (flg stops the loop after one) and fills it from
	/// the fish and master data. SellSort gives the slot its order. The fish is marked gone and
	/// hidden, its picture-book sell_count and achievement are updated, and its saved entry
	/// (matched by fishNumber) gets the new state. Returns false when no slot is free.
	/// </summary>
	private bool SellFishSetJudge(){
		bool flg = false;

		for(int i=0,max=UserSave.UserAquariumSellList.Count; i<max; i++){
			if(UserSave.UserAquariumSellList[i] == null){continue;}
			if(flg){break;}
			if(UserSave.UserAquariumSellList[i].status == -1){

				flg = true;

				//リストに追加してゲームからは消す
				Mst_Aquarium_Fish mst = MasterSave.LoadSelectAquariumFishMst(aquariumFish.kindNumber);
				UserSave.UserAquariumSellList[i].status = 0;
				UserSave.UserAquariumSellList[i].type_id = aquariumFish.kindNumber;
				UserSave.UserAquariumSellList[i].time_to_sell = mst.fin_time;
				UserSave.UserAquariumSellList[i].time_to_sell_max = mst.fin_time;
				UserSave.UserAquariumSellList[i].rank = aquariumFish.rank;
				UserSave.UserAquariumSellList[i].price = 0;
				UserSave.UserAquariumSellList[i].price_type = 0;
				UserSave.SellSort += 1;
				PlayerPrefs.Save();
				UserSave.UserAquariumSellList[i].sell_count = UserSave.SellSort;


				aquariumFish.growthRestTime = -10;
				aquariumFish.fishGrowth = -1;
				aquariumFish.gameObject.SetActive(false);

				//図鑑のユーザ情報を更新
				if(MasterSave.ExJudge(aquariumFish.kindNumber)){
					UserSave.ExNewFishPictureList[mst.id - 1].sell_count += 1;
					UserSave.SaveExNewFishPicture(UserSave.ExNewFishPictureList[mst.id - 1]);
				}else{
					UserSave.UserNewFishPictureList[mst.id - 1].sell_count += 1;
					UserSave.SaveNewFishPicture(UserSave.UserNewFishPictureList[mst.id - 1]);
				}

				ExAchieveManager.instance.GetAchieveJudge(2, 0);

				for(int iNum=0,iMax=UserSave.UserAquariumFishList.Count; iNum<iMax; iNum++){
					if(UserSave.UserAquariumFishList[iNum] == null){continue;}
					if(UserSave.UserAquariumFishList[iNum]._id == aquariumFish.fishNumber){
						UserSave.UserAquariumFishList[iNum].sheard_flag = aquariumFish.fishGrowth;
						UserSave.UserAquariumFishList[iNum].time_to_grow = (int)aquariumFish.growthRestTime;
					}
				}

				aquariumFish.goodByeFlg = false;
			}
		}

		return flg;
	}

	/// <summary>
	/// Releases every fish whose goodByeFlg is set, paying each one's bye_price in coins, then
	/// refreshes the list and closes the dialog.
	/// </summary>
	public void GoodbyeButton2(){
		//checkを入れられているやつだけリリースさせる
		for(int i=0,max=aquariumManager.aquariumFishList.Count; i<max; i++){
			if(aquariumManager.aquariumFishList[i] == null){continue;}
			if(!aquariumManager.aquariumFishList[i].goodByeFlg){continue;}

			aquariumFish = aquariumManager.aquariumFishList[i];

			if(aquariumFish.fishGrowth == -1){
				return;
			}

			int type = 0;
			int num = MasterSave.LoadSelectAquariumFishMst(aquariumFish.kindNumber).bye_price;

			if(type == 0){
				UserSave.StatusCoin += num;
			}

			if(type == 1){
				UserSave.StatusCoin += num;
			}

			if(type == 2){
				UserSave.StatusCoin += num;
			}
			
			gameObject.SetActive(false);
			aquariumFish.growthRestTime = -10;
			aquariumFish.fishGrowth = -1;
			aquariumFish.gameObject.SetActive(false);

			aquariumFish.goodByeFlg = false;
		}

		statusManager.FishButton();
		gameObject.SetActive(false);
	}
}
