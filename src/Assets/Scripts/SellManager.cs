/*
 * Builds and refreshes the stall screen, where each saved sell slot in
 * UserSave.UserAquariumSellList gets a cloned SellFish card and every row of two cards gets a
 * cloned background board. FishButton rebuilds everything, then reorders the cards so occupied
 * slots come first, sorted by sell_count in descending order, with empty slots after them. Every
 * frame, Update resets the title for the current language, the slot counter, the release button
 * and the release price. SellMaxBuyButton spends asset1 to add a slot, saves, reloads the list and
 * calls FishButton again. The static SoldAnimFlg and SoldTblAquariumSell decide which cards play
 * the sold animation while FishButton builds them.
 */
using UnityEngine;
using System.Collections.Generic;

public class SellManager : MonoBehaviour
{
	//いくつ以上売ったらチケットを返すか
	const int ShortTicketNum = 1;
	//価格何消費でチケット返すか
	const int ShortTicketAsset = 10;

	//前回から最大まで解放していいコスト
	public static int ReleaseSellPrice = 10;
	/// <summary>
	/// SellMaxCheck reads this array at index status_sell_max_buy, so it holds 17 prices for counts
	/// 0 to 16; for example, a count of 3 gives a price of 5.
	/// </summary>
	public static int[] ReleaseSellPriceArray = new int[]{2,2,2,5,5,
	7,7,9,9,12,15,20,25,28,32,35,35};
	//最大で解き放てるMax
	public const int ReleaseSellMax = 16;
	//一回分解放増減の値
	public const int ReleaseSellOne = 1;
	//最初に解放できる枠数
	public const int ReleaseSellFirst = 8;


	[SerializeField] private UIScrollView uIScrollView;
	/// <summary>
	/// This is the template card and stays inactive; each clone copies its parent and scale and
	/// uses its y and z as the origin of the grid.
	/// </summary>
	[SerializeField] private SellFish sellFish;
	[SerializeField] private List<SellFish> sellFishList;
	[SerializeField] private SellDialogNormal sellDialogNormal;
	[SerializeField] private SellDialogResult sellDialogResult;
	[SerializeField] private UILabel titleUILabel;

	[SerializeField] private UISprite buttonUISprite;
	[SerializeField] private Sprite buttonFishSprite;
	[SerializeField] private Sprite buttonDogSprite;
	public GameObject newIcon;

	private TabType tabType = TabType.fish;

	[SerializeField] private GameObject board;	
	[SerializeField] private List<GameObject> boardList;
	/// <summary>
	/// This is the vertical step between rows, used both for card pairs and for boards.
	/// </summary>
	private float rangeY = 190f;

	//売れた時のアニメ再生するか
	public static bool SoldAnimFlg = false;
	//売れたああああ
	public static Tbl_Aquarium_Sell SoldTblAquariumSell = null;

	[SerializeField] GameObject aquariumMaxReleaseDialog;


	[SerializeField] UILabel sellMaxReleaseLabel;
	[SerializeField] GameObject sellReleaseButton;
	[SerializeField] UILabel sellReleasePriceLabel;

	void OnEnable()
	{
		sellFish.gameObject.SetActive(false);
		// The flag is true only during this build, so every card built when the screen opens has
		// its soldAnimator enabled; later rebuilds animate only the card matching
		// SoldTblAquariumSell.
		SoldAnimFlg = true;
		FishButton();
		SoldAnimFlg = false;
		ImageTextSet();
	}

	/// <summary>
	/// Refreshing each frame keeps the title, counter and price current without any event wiring.
	/// </summary>
	void Update()
	{
		ImageTextSet();
		SellMaxCheck();
	}

	public void FishButton()
	{
		tabType = TabType.fish;
		
		//既にリストがあったら削除
		if(sellFishList != null && sellFishList.Count > 0)
		{
			// Cards from the previous build are destroyed first; entries that are already null are
			// skipped.
			for(int i=0; i<sellFishList.Count; i++)
			{
				if(sellFishList[i] == null) continue;
				Destroy(sellFishList[i].gameObject);
			}
		}


		sellFishList = new List<SellFish>();
		// Even indices go to x -100 and odd ones to x 100, and posY grows only after an odd index;
		// for example, cards 0 and 1 share the first row and card 2 starts the second.
		float posY = 0;

		for(int i=0; i<UserSave.UserAquariumSellList.Count; i++)
		{
			if(UserSave.UserAquariumSellList[i] == null) continue;

			SellFish _sellFish = Instantiate(sellFish);
			_sellFish.transform.SetParent(sellFish.transform.parent);
			_sellFish.transform.localScale = sellFish.transform.localScale;
			float widthX = -100f;
			if(i % 2 == 1) 
			{
				widthX = 100f;
			}

			_sellFish.transform.localPosition = new Vector3(widthX, 
			sellFish.transform.localPosition.y - posY,
			sellFish.transform.localPosition.z);

			_sellFish.gameObject.SetActive(true);

			// Card types are type_id minus 200, and type 1 is mapped to "fish0_3"; any other type
			// uses type+1, so type_id 203 gives "fish4_3".
			int type = UserSave.UserAquariumSellList[i].type_id - 200;

			string spriteId = string.Empty;
			if(type == 1)
			{
				spriteId = "fish"+0+"_3";
			}
			else
			{
				spriteId = "fish"+(type+1)+"_3";
			}
			// The master row is looked up before the empty check, so empty slots also need a valid
			// type_id here.
			var mst = MasterSave.LoadSelectFishMst(UserSave.UserAquariumSellList[i].type_id);

			string namess = "???";
			if(LocalizeData.LanguageType == 1)
			{
				namess = mst.name_jp;
			}
			else
			{
				namess = mst.name_us;
			}

			//空なら
			if(UserSave.UserAquariumSellList[i].status == -1)
			{
				// A status of -1 marks an empty slot: it gets a blank sprite and a localized "空"
				// or "Empty" label.
				spriteId = string.Empty;
				if(LocalizeData.LanguageType == 1)
				{
					namess = "空";
				}
				else
				{
					namess = "Empty";
				}
			}

			_sellFish.Initialize(i,
			 UserSave.UserAquariumSellList[i].status,
			 spriteId,
			 namess,
			 UserSave.UserAquariumSellList[i].type_id,
			 UserSave.UserAquariumSellList[i]
			);

			sellFishList.Add(_sellFish);

			if(i % 2 == 1) 
			{
				posY += rangeY;
			}

			_sellFish.name = "Sell Fish "+ (i+1);


			//売ったやつアニメ再生
			if(SoldAnimFlg)
			{
				_sellFish.soldAnimator.enabled = true;
			}
			//売れたああああ
			if(SoldTblAquariumSell != null && SoldTblAquariumSell == _sellFish.tblAquariumSell)
			{
				// This is cleared after the first match, so only one card is animated for the
				// stored sold slot.
				_sellFish.soldAnimator.enabled = true;
				SoldTblAquariumSell = null;
			}

		}

		for(int i=0; i<sellFishList.Count; i++)
		{
			if(sellFishList[i] == null) continue;
			sellFishList[i].newIcon.gameObject.SetActive(false);
		}

		board.gameObject.SetActive(false);
		if(boardList != null && boardList.Count > 0)
		{
			for(int i=0; i<boardList.Count; i++)
			{
				if(boardList[i] == null) continue;
				Destroy(boardList[i].gameObject);
			}
		}

		boardList = new List<GameObject>();
		posY = 0;

		// The board count is the row count, rounded up; for example, 5 cards give 2 + 1 = 3
		// boards.
		int loop = sellFishList.Count / 2;
		if(sellFishList.Count % 2 != 0)
		{
			loop ++;
		}

		for(int i=0; i<loop; i++)
		{
			GameObject _boardObj = Instantiate(board);
			_boardObj.transform.SetParent(board.transform.parent);
			_boardObj.transform.localScale = board.transform.localScale;
			_boardObj.transform.localPosition = new Vector3(
			board.transform.localPosition.x,
			board.transform.localPosition.y - posY,
			board.transform.localPosition.z);

			_boardObj.gameObject.SetActive(true);

			boardList.Add(_boardObj.gameObject);

			posY += rangeY;

		}


		//売った枠を振り分け
		List<SellFish> _list = new List<SellFish>();
		// Only occupied slots take part in the sort; the first-pass positions are overwritten by
		// the final layout loop.
		for(int i=0; i<sellFishList.Count; i++)
		{
			if(sellFishList[i] == null) continue;

			if(sellFishList[i].tblAquariumSell.status != -1)
			{
				_list.Add(sellFishList[i]);
			}
		}

		//売った回数で降順
		List<SellFish> _sellFishList = _list;
		// With no occupied slots, the method returns here, so empty cards keep their first-pass
		// positions and the scroll view is not reset.
		if(_sellFishList == null || _sellFishList.Count <= 0)
		{
			return;
		}
		// _sellFishList points to the same list as _list; pairwise swaps move higher sell_count
		// cards to the front, and ties are never swapped.
		for(int i=0; i<_list.Count; i++)
		{
			for(int j=i+1; j<_sellFishList.Count; j++)
			{
				if(_list[i].tblAquariumSell.sell_count
		 < _list[j].tblAquariumSell.sell_count)
				{
					SellFish _sell = _list[i];
					_list[i] = _list[j];
					_list[j] = _sell;
				}
			}
		}

		//空を足すよん
		for(int i=0; i<sellFishList.Count; i++)
		{
			// Empty slots are appended after the sorted occupied ones, in their original list
			// order.
			if(sellFishList[i] == null) continue;
			if(sellFishList[i].tblAquariumSell.status == -1)
			{
				_list.Add(sellFishList[i]);
			}
		}



		//ここで幅とポッジョン決めるの
		float myposY = 0;
		// This applies the same two-column rule as the first pass, now in sorted order.
		for(int i=0; i<_list.Count; i++)
		{
			if(_list[i] == null) continue;
			float widthX = -100f;
			if(i % 2 == 1) 
			{
				widthX = 100f;
			}

			_list[i].transform.localPosition = new Vector3(
			widthX,
			sellFish.transform.localPosition.y - myposY,
			sellFish.transform.localPosition.z);

			if(i % 2 == 1) 
			{
				myposY += rangeY;
			}
		}

		UIPanelReset();
	}

	public void SellDialogNormal(SellFish pb)
	{
		// The card's current sprite and label are passed along, so an empty card passes a blank
		// sprite.
		sellDialogNormal.Initialize(pb.tblAquariumSell,
		pb.uiSprite.spriteName,
		pb.nameUILabel.text,
		ShortTicketNum,
		ShortTicketAsset);

		sellDialogNormal.gameObject.SetActive(true);		
	}

	public void SellDialogResult(SellFish pb)
	{
		Mst_Aquarium_Fish _masterFishList =
		MasterSave.LoadSelectAquariumFishMst(pb.kindType);

		int sellGroupType = _masterFishList.sell_group;

		// sell_group is 1-based, so group 1 reads MstSellList[0].
		Mst_Sell _masterSellList =
		MasterSave.MstSellList[sellGroupType-1];

		// Unity's integer Random.Range excludes the maximum, so coin_min 10 and coin_max 20 yields
		// 10 to 19.
		int outCoin = UnityEngine.Random.Range(_masterSellList.coin_min,_masterSellList.coin_max);
		int outAsset = UnityEngine.Random.Range(_masterSellList.asset_min,_masterSellList.asset_max);
		int outAsset2 = UnityEngine.Random.Range(_masterSellList.asset2_min,_masterSellList.asset2_max);

		sellDialogResult.Initialize(
		pb.tblAquariumSell,
		pb.uiSprite.spriteName,
		pb.nameUILabel.text,
		outCoin,
		outAsset,
		outAsset2);

		sellDialogResult.gameObject.SetActive(true);

		// Cards are rebuilt after the result dialog is shown; a card for the slot in
		// SoldTblAquariumSell gets its sold animation.
		FishButton();
	}

	public void BookChangeButton()
	{
		//今ドッグだったら戻す
		if(tabType == TabType.dog)
		{
			// The list is rebuilt only when the dog tab is active.
			FishButton();
		}
		newIcon.gameObject.SetActive(false);
	}

	void ImageTextSet()
	{
		//日本語だったら
		if(LocalizeData.LanguageType == 1)
		{
			titleUILabel.text = "屋台";
		}
		else
		{
			titleUILabel.text = "Stall";
		}
	}



	/// <summary>
	/// 解放する枠数
	/// </summary>
	void SellMaxCheck()
	{
		//あたしゃ中身取る度に更新しとるが
		int count = UserSave.NewUser2List[0].status_sell_max_buy;

		//送る枠数で個数決まり減る
		ReleaseSellPrice = ReleaseSellPriceArray[count];


		// Occupied slots are counted for the label; ReleaseSellPrice has just been set from the
		// array for the current purchase count.
		int nowCount = 0;
		for(int i=0; i<UserSave.UserAquariumSellList.Count; i++)
		{
			if(UserSave.UserAquariumSellList[i] == null) continue;
			if(UserSave.UserAquariumSellList[i].status != -1)
			{
				nowCount ++;
			}
		}

		// The capacity is 8 plus one per purchase; for example, 3 purchases with 5 occupied slots
		// shows "5/11".
		sellMaxReleaseLabel.text = nowCount + "/"+ (ReleaseSellFirst + UserSave.NewUser2List[0].status_sell_max_buy * ReleaseSellOne);

		//制限超えてたらもうボタン無し
		if(UserSave.NewUser2List[0].status_sell_max_buy >= ReleaseSellMax)
		{
			// The button hides once 16 purchases are reached, at a capacity of 24.
			sellReleaseButton.gameObject.SetActive(false);
		}
		else
		{
			sellReleaseButton.gameObject.SetActive(true);
		}

		//金額変動
		sellReleasePriceLabel.text = "x"+ReleaseSellPrice;
	}

	/// <summary>
	/// 枠拡張
	/// </summary>
	public void SellMaxBuyButton()
	{
		//解放数が上限未満だったら解放できるよん
		if(UserSave.NewUser2List[0].status_sell_max_buy < ReleaseSellMax)
		{
			//デバックOR所持量が多かったら
			if(GoldFishManager.DebugMode || UserSave.NewUser2List[0].status_asset1 >= ReleaseSellPrice)
			{
				//お金減る
				if(!GoldFishManager.DebugMode)
				{
					// The price comes from the static value SellMaxCheck set last frame, before
					// the count is incremented below.
					UserSave.NewUser2List[0].status_asset1 -= ReleaseSellPrice;
				}
				//解放数増える
				UserSave.NewUser2List[0].status_sell_max_buy += 1;
				// After saving, InsertAquariumSell is called for every index from 0 up to the new
				// capacity minus 1 (after the first purchase, 0 to 8); then all slots are saved,
				// the list is reloaded, the cards are rebuilt and the dialog closes.
				PlayerPrefs.Save();

				//解放した枠数分の販売枠を登録
				for(int i=0; i < (ReleaseSellFirst + UserSave.NewUser2List[0].status_sell_max_buy * ReleaseSellOne);i++)
				{
					//データベースに入れる
					UserSave.oRMAccess.InsertAquariumSell(i);
					
				}
				//直保存かけるよ
				AquariumManager.SaveAquariumSellAll();
				//中身変わったから更新
				UserSave.UserAquariumSellList = UserSave.LoadAquariumSellList();
				//表示しよりかえてんな
				FishButton();

				//閉じたる
				aquariumMaxReleaseDialog.gameObject.SetActive(false);
			}
			else
			{
				//ショップのアセット額が足りないよ
				AquariumManager.NotEnoughAsset1Flg = true;
			}
		}
	}

	void UIPanelReset()
	{
		// The scroll view returns to its start after each layout.
		uIScrollView.ResetPosition();
	}

	public enum TabType
	{
		fish,
		dog,
	}
}
