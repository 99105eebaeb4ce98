/*
 * Builds a shop list for one item category, chosen by categoryType, by cloning a hidden template
 * row once per master-data entry. Each clone is initialized with its price, localized texts,
 * sprite name and three state flags read from the user's owned items. Items are keyed by
 * categoryType * 100 + index, and the same key is used when buying, setting and removing. Buy
 * spends coins, or status_asset2 for category 40, records the purchase, unlocks the next row and
 * reports it. Set and Remove save the use state, reload items and pass a one-based number to the
 * pond or aquarium manager, while Update hides row contents outside a vertical band each frame.
 */
using UnityEngine;
using System.Collections.Generic;
using Cross.WebService;

public class PlacementShopItemManager : MonoBehaviour
{
	[SerializeField]
	private GoldFishManager goldFishManager;
	[SerializeField]
	private AquariumManager aquariumManager;
	[SerializeField]
	private PlacementShopItem placementShopItem;
	[SerializeField]
	private List<PlacementShopItem> placementShopItemList;
	[SerializeField]
	private GameObject coinShopDialog;
	[SerializeField]
	private DialogOpenClose dogMotionDialog;
	[SerializeField]
	private List<Sprite> dogMotionSpriteList;
	[SerializeField]
	private UISprite uiSprite;
	[SerializeField]
	private Dog dog;
	[SerializeField]
	private FishAchieveManager fishAchieveManager;
	[SerializeField]
	private GameObject aquariumDecorationBuyDialog;
	[SerializeField]
	private UISprite aquariumDecprationBuyUISprite;
	[SerializeField]
	private UILabel aquariumDecprationBuyUILabel;

	/// <summary>
	/// Selects which master list Start reads and which currency, achievement and set rules Buy and
	/// Set apply; Start builds rows only for 6, 7, 8, 9, 30 and 40.
	/// </summary>
	public int categoryType = 6;
	/// <summary>
	/// Row chosen in the aquarium purchase dialog and held until AquariumDecirationBuyButton buys
	/// it; it stays null until AquariumDecirationBuyDialogSetButton runs.
	/// </summary>
	PlacementShopItem placementShopItemDecorationTemp;

	void Start ()
	{
		// The template stays in the scene, hidden, so each clone can copy its parent, scale and
		// position.
		placementShopItem.gameObject.SetActive (false);

		// Destroys entries left in the serialized list before it is replaced with an empty list
		// that the blocks below refill.
		if (placementShopItemList != null && placementShopItemList.Count > 0)
		{
			for(int i=0; i<placementShopItemList.Count; i++)
			{
				if(placementShopItemList[i] == null)
					continue;

				Destroy(placementShopItemList[i]);
			}
		}

		placementShopItemList = new List<PlacementShopItem> ();
		// Owned items of this category; each row scans it for its own id to decide its bought and
		// set flags.
		List<Tbl_User_Items> isSetList = new List<Tbl_User_Items>();

		for(int i = 0; i<UserSave.UserItemsList.Count; i++)
		{
			if(UserSave.UserItemsList[i] == null)
				continue;

			if(UserSave.UserItemsList[i].category_id == categoryType)
			{
				isSetList.Add(UserSave.UserItemsList[i]);
			}
		}

		if (categoryType == 6)
		{
			// Rows are laid out in master-list order, each 130 units below the previous one; for
			// example index 3 sits 390 units below the template.
			for (int i = 0; i < MasterSave.MstDogHouseList.Count; i++) {
				if(MasterSave.MstDogHouseList == null)
					continue;

				PlacementShopItem item = Instantiate (placementShopItem) as PlacementShopItem;

				item.transform.SetParent(placementShopItem.transform.parent);
				item.transform.localScale = placementShopItem.transform.localScale;
				item.transform.localPosition = new Vector3 (placementShopItem.transform.localPosition.x, placementShopItem.transform.localPosition.y - i * 130.0f, placementShopItem.transform.localPosition.z);

				string buttonText = string.Empty;
				// Rows after the first get a level purchase label built from the index, so index 2
				// reads as level 2; index 0 keeps an empty label.
				if(categoryType != 9)
				{
					if(i!=0)
					{
						if(LocalizeData.LanguageType == 1)
						{
							buttonText = "Lv." + i + "購入";
						}else{
							buttonText = "Buy the Lv." + i + "";
						}
					}
				}

				string itemNameText = string.Empty;
				// LanguageType 1 selects name_jp; any other value uses name_us.
				if(LocalizeData.LanguageType == 1)
				{
					itemNameText = MasterSave.MstDogHouseList[i].name_jp;
				}else{
					itemNameText = MasterSave.MstDogHouseList[i].name_us;
				}
				bool isSetRelease = false;
				bool isSetBuy = false;
				bool isSetSet = false;
				
				// Unlock chain: a row is released when it is the first one or when the row just
				// before it, already added to placementShopItemList, has isBuy set.
				if(categoryType == 9 || i == 0 || placementShopItemList[i-1].isBuy){
					isSetRelease = true;
				}
				
				for(int u = 0; u<isSetList.Count; u++)
				{
					if(isSetList[u] == null)
						continue;
					
					// Ownership is matched on the encoded id, for example category 6 at index 2
					// gives 602; item_param01 equal to 1 marks that owned item as currently set.
					if(isSetList[u].item_id == categoryType * 100 + i)
					{
						isSetBuy = true;
						
						if(isSetList[u].item_param01 == 1){
							isSetSet = true;
						}
					}
				}
				
				// Sprite names are one-based, so index 0 uses shop_house_1.
				item.Initialize (i, categoryType, MasterSave.MstDogHouseList [i].cost, buttonText, "shop_house_" + (i+1).ToString(), itemNameText, isSetRelease, isSetBuy, isSetSet);

				item.gameObject.SetActive (true);
				placementShopItemList.Add (item);
			}
		}

		if (categoryType == 7) {
			// Same row building as the category 6 block, using the water filter list and
			// shop_grass_ sprites.
			for (int i = 0; i < MasterSave.MstWaterFilterList.Count; i++) {
				if(MasterSave.MstWaterFilterList == null)
					continue;

				PlacementShopItem item = Instantiate (placementShopItem) as PlacementShopItem;
				
				item.transform.SetParent(placementShopItem.transform.parent);
				item.transform.localScale = placementShopItem.transform.localScale;
				item.transform.localPosition = new Vector3 (placementShopItem.transform.localPosition.x, placementShopItem.transform.localPosition.y - i * 130.0f, placementShopItem.transform.localPosition.z);
				
				string buttonText = string.Empty;
				if(categoryType != 9)
				{
					if(i!=0)
					{
						if(LocalizeData.LanguageType == 1)
						{
							buttonText = "Lv." + i + "購入";
						}else{
							buttonText = "Buy the Lv." + i + "";
						}
					}
				}
				
				string itemNameText = string.Empty;
				if(LocalizeData.LanguageType == 1)
				{
					itemNameText = MasterSave.MstWaterFilterList[i].name_jp;
				}else{
					itemNameText = MasterSave.MstWaterFilterList[i].name_us;
				}

				bool isSetRelease = false;
				bool isSetBuy = false;
				bool isSetSet = false;
				
				if(categoryType == 9 || i == 0 || placementShopItemList[i-1].isBuy){
					isSetRelease = true;
				}
				
				for(int u = 0; u<isSetList.Count; u++)
				{
					if(isSetList[u] == null)
						continue;
					
					if(isSetList[u].item_id == categoryType * 100 + i)
					{
						isSetBuy = true;
						
						if(isSetList[u].item_param01 == 1){
							isSetSet = true;
						}
					}
				}

				item.Initialize (i, categoryType, MasterSave.MstWaterFilterList [i].cost, buttonText, "shop_grass_" + (i+1).ToString(), itemNameText, isSetRelease, isSetBuy, isSetSet);

				item.gameObject.SetActive (true);
				placementShopItemList.Add (item);
			}
		}

		if (categoryType == 8) {
			// Same row building again, using the pomp list and shop_fence_ sprites.
			for (int i = 0; i < MasterSave.MstPompList.Count; i++) {
				if(MasterSave.MstPompList == null)
					continue;

				PlacementShopItem item = Instantiate (placementShopItem) as PlacementShopItem;
				
				item.transform.SetParent(placementShopItem.transform.parent);
				item.transform.localScale = placementShopItem.transform.localScale;
				item.transform.localPosition = new Vector3 (placementShopItem.transform.localPosition.x, placementShopItem.transform.localPosition.y - i * 130.0f, placementShopItem.transform.localPosition.z);
				
				string buttonText = string.Empty;
				if(categoryType != 9)
				{
					if(i!=0)
					{
						if(LocalizeData.LanguageType == 1)
						{
							buttonText = "Lv." + i + "購入";
						}else{
							buttonText = "Buy the Lv." + i + "";
						}
					}
				}
				
				string itemNameText = string.Empty;
				if(LocalizeData.LanguageType == 1)
				{
					itemNameText = MasterSave.MstPompList[i].name_jp;
				}else{
					itemNameText = MasterSave.MstPompList[i].name_us;
				}
				
				bool isSetRelease = false;
				bool isSetBuy = false;
				bool isSetSet = false;
				
				if(categoryType == 9 || i == 0 || placementShopItemList[i-1].isBuy){
					isSetRelease = true;
				}
				
				for(int u = 0; u<isSetList.Count; u++)
				{
					if(isSetList[u] == null)
						continue;
					
					if(isSetList[u].item_id == categoryType * 100 + i)
					{
						isSetBuy = true;
						
						if(isSetList[u].item_param01 == 1){
							isSetSet = true;
						}
					}
				}
				
				item.Initialize (i, categoryType, MasterSave.MstPompList [i].cost, buttonText, "shop_fence_" + (i+1).ToString(), itemNameText, isSetRelease, isSetBuy, isSetSet);
				
				item.gameObject.SetActive (true);
				placementShopItemList.Add (item);
			}
		}

		if (categoryType == 9) {
			// Here the categoryType checks make every row released and leave every button label
			// empty.
			for (int i = 0; i < MasterSave.MstDecorationList.Count; i++) {
				if(MasterSave.MstDecorationList == null)
					continue;

				PlacementShopItem item = Instantiate (placementShopItem) as PlacementShopItem;
				
				item.transform.SetParent(placementShopItem.transform.parent);
				item.transform.localScale = placementShopItem.transform.localScale;
				item.transform.localPosition = new Vector3 (placementShopItem.transform.localPosition.x, placementShopItem.transform.localPosition.y - i * 130.0f, placementShopItem.transform.localPosition.z);

				string buttonText = string.Empty;
				if(categoryType != 9)
				{
					if(i!=0)
					{
						if(LocalizeData.LanguageType == 1)
						{
							buttonText = "Lv." + i + "購入";
						}else{
							buttonText = "Buy the Lv." + i + "";
						}
					}
				}
				
				string itemNameText = string.Empty;
				if(LocalizeData.LanguageType == 1)
				{
					itemNameText = MasterSave.MstDecorationList[i].name_jp;
				}else{
					itemNameText = MasterSave.MstDecorationList[i].name_us;
				}
				
				bool isSetRelease = false;
				bool isSetBuy = false;
				bool isSetSet = false;

				if(categoryType == 9 || i == 0 || placementShopItemList[i-1].isBuy){
					isSetRelease = true;
				}
				
				for(int u = 0; u<isSetList.Count; u++)
				{
					if(isSetList[u] == null)
						continue;
					
					if(isSetList[u].item_id == categoryType * 100 + i)
					{
						isSetBuy = true;
						
						if(isSetList[u].item_param01 == 1){
							isSetSet = true;
						}
					}
				}
	
				item.Initialize (i, categoryType, MasterSave.MstDecorationList [i].cost, buttonText, "shop_decoration_" + (i+1).ToString(), itemNameText, isSetRelease, isSetBuy, isSetSet);

				item.gameObject.SetActive (true);
				placementShopItemList.Add (item);
			}
		}
		
		if (categoryType == 30) {
			// Extra decorations are not unlocked in sequence: a row is released only when the user
			// already owns it, and every row shows the same localized hint as its button text.
			for (int i = 0; i < MasterSave.MstExDecorationList.Count; i++) {
				if(MasterSave.MstExDecorationList == null)
					continue;
				
				PlacementShopItem item = Instantiate (placementShopItem) as PlacementShopItem;
				
				item.transform.SetParent(placementShopItem.transform.parent);
				item.transform.localScale = placementShopItem.transform.localScale;
				item.transform.localPosition = new Vector3 (placementShopItem.transform.localPosition.x, placementShopItem.transform.localPosition.y - i * 130.0f, placementShopItem.transform.localPosition.z);
				
				string buttonText = string.Empty;
				if(LocalizeData.LanguageType == 1)
				{
					buttonText = "水槽のアチーブをクリア";
				}else{
					buttonText = "Clear the Achieve of the fish tank.";
				}
				
				string itemNameText = string.Empty;
				if(LocalizeData.LanguageType == 1)
				{
					itemNameText = MasterSave.MstExDecorationList[i].name_jp;
				}else{
					itemNameText = MasterSave.MstExDecorationList[i].name_us;
				}
				
				bool isSetRelease = false;
				bool isSetBuy = false;
				bool isSetSet = false;

				for(int u = 0; u<isSetList.Count; u++)
				{
					if(isSetList[u] == null)
						continue;
					
					if(isSetList[u].item_id == categoryType * 100 + i)
					{
						isSetBuy = true;

						if(isSetList[u].item_param01 == 1){
							isSetSet = true;
						}

						isSetRelease = true;
					}
				}

				item.Initialize (i, categoryType, MasterSave.MstExDecorationList [i].cost, buttonText, "shop_decoration_ex_" + (i+1).ToString(), itemNameText, isSetRelease, isSetBuy, isSetSet);
				
				item.gameObject.SetActive (true);
				placementShopItemList.Add (item);
			}
		}

		#region AQUARIUM_DECORATION
		if(categoryType == 40){

			// Vertical offset for a two-column grid, advanced by 170 after each right-hand item; k
			// 0 and 1 share offset 0, while k 2 and 3 sit 170 lower.
			float i = 0;

			for (int k = 0; k < MasterSave.MstAquariumDecorationList.Count; k++) {
				if(MasterSave.MstAquariumDecorationList == null)
					continue;
				
				PlacementShopItem item = Instantiate (placementShopItem) as PlacementShopItem;
				
				item.transform.SetParent(placementShopItem.transform.parent);
				item.transform.localScale = placementShopItem.transform.localScale;

				// Even indices go in the left column at x -110 and odd ones in the right column at
				// x 110, ignoring the template's x.
				float itemPositionX = - 110;

				if(k%2 == 1){
					itemPositionX = 110;
				}
				item.transform.localPosition = new Vector3 (itemPositionX, placementShopItem.transform.localPosition.y - i, placementShopItem.transform.localPosition.z);
				
				string buttonText = string.Empty;

				string itemNameText = string.Empty;
				if(LocalizeData.LanguageType == 1)
				{
					itemNameText = MasterSave.MstAquariumDecorationList[k].name_jp;
				}else{
					itemNameText = MasterSave.MstAquariumDecorationList[k].name_us;
				}
				
				bool isSetRelease = false;
				bool isSetBuy = false;
				bool isSetSet = false;
				
				// Aquarium decorations are always released and carry no button text; ownership
				// only adds the bought and set flags.
				isSetRelease = true;
				for(int u = 0; u<isSetList.Count; u++)
				{
					if(isSetList[u] == null)
						continue;
					
					if(isSetList[u].item_id == categoryType * 100 + k)
					{
						isSetBuy = true;
						
						if(isSetList[u].item_param01 == 1){
							isSetSet = true;
						}
						
						isSetRelease = true;
					}
				}
				
				item.Initialize (k, categoryType, MasterSave.MstAquariumDecorationList [k].cost, buttonText, "shop_decoration_aquarium_" + (k+1).ToString(), itemNameText, isSetRelease, isSetBuy, isSetSet);
				
				item.gameObject.SetActive (true);
				placementShopItemList.Add (item);

				if(k%2 == 1){
					i += 170;
				}
			}
		}
		#endregion
	}

	void Update()
	{
		// Each frame, a row's myItems object is shown only while the row's world y lies between
		// -4.8 and 4.5, so rows moved past those limits hide their contents.
		if(placementShopItemList != null && placementShopItemList.Count > 0)
		{
			for(int i=0; i < placementShopItemList.Count; i++)
			{
				if(placementShopItemList[i] == null)
					continue;

				if(placementShopItemList[i].myItems == null)
					continue;
				
				var itemPostionY = placementShopItemList[i].transform.position;

				if(itemPostionY.y < -4.8f || placementShopItemList[i].transform.position.y > 4.5f){
					placementShopItemList[i].myItems.gameObject.SetActive(false);
				}else{
					placementShopItemList[i].myItems.gameObject.SetActive(true);
				}
			}
		}
	}

	/// <summary>
	/// Buys the given row; pitem.number is the row index, so the saved id is categoryType * 100 +
	/// number.
	/// </summary>
	public void Buy (PlacementShopItem pitem)
	{
		// Debug mode skips both the funds check and the deduction. Category 40 is paid from the
		// first NewUser2List entry's status_asset2 and all others from StatusCoin; for example a
		// price of 500 against 499 coins fails.
		if(GoldFishManager.DebugMode || ((categoryType != 40 && UserSave.StatusCoin >= pitem.price )||( categoryType == 40 && UserSave.NewUser2List[0].status_asset2 >= pitem.price)))
		{
			if(!GoldFishManager.DebugMode){
				
				if(categoryType == 40){

					UserSave.NewUser2List[0].status_asset2 -= pitem.price;
	
				}else{

					UserSave.StatusCoin -= pitem.price;
				
				}

			}

			UserSave.BuyItems(categoryType, categoryType * 100 + pitem.number);
			
			pitem.isBuy = true;
			// Buying a row releases the next index when it exists, matching the chain built in
			// Start.
			if(pitem.number + 1 < placementShopItemList.Count)
			{
				placementShopItemList[pitem.number + 1].isRelease = true;
			}

			// For dog houses, shows the dialog with the sprite at number - 1 from
			// dogMotionSpriteList, then reloads the dog house master list through GetMstDogHouse.
			if(dogMotionDialog != null && categoryType == 6 && pitem.number -1 < 18)
			{
				uiSprite.spriteName = dogMotionSpriteList[ (pitem.number-1) ].name;
				
				dogMotionDialog.Open();

				MasterSave.MstDogHouseList = MasterSave.oRMAccessMst.GetMstDogHouse();

			}
			// Counts the user's saved items of this category; the achievement checks below run
			// only while that count is under 3.
			List<Tbl_User_Items> isBuyCount = new List<Tbl_User_Items>();
			for(int i=0; i<UserSave.UserItemsList.Count; i++)
			{
				if(UserSave.UserItemsList[i] == null)
					continue;
				
				if(UserSave.UserItemsList[i].category_id == categoryType)
				{
					isBuyCount.Add(UserSave.UserItemsList[i]);
				}
			}

			if(categoryType == 6 && isBuyCount.Count < 3)
			{
				fishAchieveManager.GetAchieveJudge(7, 4);
			}
			if(categoryType == 7 && isBuyCount.Count < 3)
			{
				fishAchieveManager.GetAchieveJudge(7, 5);
			}
			if(categoryType == 8 && isBuyCount.Count < 3)
			{
				fishAchieveManager.GetAchieveJudge(7, 6);
			}


			// Get from PurchaseDialog
			int doType = 0;
			// doType is sent with the history record: it is 1 whenever the aquarium purchase
			// dialog is assigned, which also closes it, and 0 otherwise.
			if (aquariumDecorationBuyDialog != null){
				aquariumDecorationBuyDialog.SetActive(false);
				doType = 1;
			}

			// 送信処理
			if (!GoldFishManager.DebugMode) {
			// Reports the purchase with the row's displayed name, the dog name, category, doType
			// and row index; like the payment, this is skipped in debug mode.
			Service.InsertCommonHistory(
									(int)WCHST.MallBuyItem,
									Utility.GenerateId,
									pitem.nameUILabel.text,
									UserSave.DogName,
									1,
									categoryType,
									1,
									doType,
									pitem.number,
									null, null, null, null, null, null, null, null,
									null, null, null, null, null, null, null, null,
									null, null, null, null, null, null, null, null,
									Utility.VersionCode);
			}

		}
		else if(categoryType == 40)
		{
			// Not enough funds: category 40 only raises a flag on AquariumManager, while other
			// categories open the coin shop dialog.
			AquariumManager.NotEnoughAsset2Flg = true;
		}
		else
		{
			coinShopDialog.SetActive(true);
		}

	}

	/// <summary>
	/// Marks the row as in use and saves it through UpdateItemUseOn, with the encoded id built from
	/// pitem.type rather than categoryType.
	/// </summary>
	public void Set(PlacementShopItem pitem)
	{
		pitem.isSet = true;

		UserSave.UpdateItemUseOn(pitem.type, pitem.type * 100 + pitem.number);

		// Categories other than 9, 30 and 40 allow one set row at a time: every other row loses
		// isSet, then UpdateItemUseOff is called with the same id. Decorations can stay set side
		// by side.
		if(pitem.type != 9 && pitem.type != 30 && pitem.type != 40)
		{
			for(int i=0; i<placementShopItemList.Count; i++)
			{
				if(placementShopItemList[i] == null)
					continue;

				if(placementShopItemList[i] != pitem)
				{
					placementShopItemList[i].isSet = false;
				}
			}

			UserSave.UpdateItemUseOff(pitem.type, pitem.type * 100 + pitem.number);
		}

		// Saved items are reloaded after the use state changes and before the managers are told.
		UserSave.LoadItems();

		// The managers take one-based numbers, so index 0 becomes 1.
		if(pitem.type == 9){
			goldFishManager.DecorationItemOn(pitem.number+1);
		}
		
		if(pitem.type == 30){
			goldFishManager.ExDecorationItemOn(pitem.number+1);
		}
		
		if(pitem.type == 40){
			aquariumManager.DecorationItemOn(pitem.number+1);
		}
	}
	
	/// <summary>
	/// Undoes Set for one row: clears isSet, saves through UpdateDecorationOff, reloads items and
	/// hides the decoration with the same one-based number.
	/// </summary>
	public void Remove(PlacementShopItem pitem)
	{
		pitem.isSet = false;
		
		UserSave.UpdateDecorationOff(pitem.type, pitem.type * 100 + pitem.number);
		
		UserSave.LoadItems();
		
		if(pitem.type == 9){
			goldFishManager.DecorationItemOff(pitem.number+1);
		}
		
		if(pitem.type == 30){
			goldFishManager.ExDecorationItemOff(pitem.number+1);
		}

		if(pitem.type == 40){
			aquariumManager.DecorationItemOff(pitem.number+1);
		}
	}

	/// <summary>
	/// First step of an aquarium purchase: opens the confirm dialog with the row's picture and
	/// price text and remembers the row.
	/// </summary>
	public void AquariumDecirationBuyDialogSetButton(PlacementShopItem pitem){
		aquariumDecorationBuyDialog.SetActive(true);
		aquariumDecprationBuyUISprite.spriteName = pitem.pictureUISprite.spriteName;
		aquariumDecprationBuyUILabel.text = pitem.coinUILabel.text;
		placementShopItemDecorationTemp = pitem;
	}

	/// <summary>
	/// Second step: buys the row stored by the first step; if it is called first, Buy receives
	/// null.
	/// </summary>
	public void AquariumDecirationBuyButton(){
		Buy(placementShopItemDecorationTemp);
	}
}
