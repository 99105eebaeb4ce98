/*
 * Runs the shooter's power-up items and plays the effects when bubbles are erased or dropped, as
 * part of the BubbleManager partial class. The penetrate and almighty buttons toggle flags and the
 * sprite on the current shooter bubble. The real type is saved in itemOriginalShootType so that it
 * can be restored, and the buy methods spend coins, add stock and call the matching use method at
 * once. Color change runs in three steps: ItemUseColorChangeButton grays the board and arms
 * clicks, ItemColorChangeSetButton records a target cell, and ItemColorChangeYesButton or
 * ItemColorChangeNoButton applies or cancels the change and undoes the shading. Each
 * EraseEffectCheck call handles at most one erased bubble. Each DropEffectCheck call handles every
 * dropped bubble that has fallen far enough, and both raise moStartTime to at least 0.2.
 */
using System.Collections.Generic;
using UnityEngine;
using Cross.WebService;

public partial class BubbleManager : MonoBehaviour {

#region シューターバブル変更演出処理

	/// <summary>
	/// シューターバブル変更演出オフ
	/// </summary>
	void ShootChangeObjectOff(){
		//バブル交換表示
		shootChangeDummy2_1.transform.parent.transform.gameObject.SetActive(true);

		//バブル交換用2番目バブル表示
		shootBubbleTempNext.gameObject.SetActive(false);

		//シューターバブルサブ１２表示
		shootBubbleSubUISprite.gameObject.SetActive(false);
		shootBubbleSub2UISprite.gameObject.SetActive(false);

		// Arms ShootChangeCheck; the sub and next sprites hidden above stay hidden until that
		// method sees shootChangeTimer below zero.
		shootChangeFlg = true;
	}




	//シューターバブル変更演出確認
	void ShootChangeCheck(){
		// The countdown runs before the flag check, so time spent while no change is pending still
		// lowers shootChangeTimer.
		shootChangeTimer -= Time.deltaTime;
		if(shootChangeFlg == false){return;}
		if(shootChangeTimer < 0){
			//シューターバブルサブ１２表示
			if(threeChange == true || (shootChangeThreeKeepFlg == true && moves >= 3)){
				shootBubbleSub2UISprite.gameObject.SetActive(true);
			}
			if(moves >= 2){
				shootBubbleSubUISprite.gameObject.SetActive(true);
			}

			//シューターバブル次
			shootBubbleTempNext.gameObject.SetActive(true);

			//バブル交換表示
			shootChangeDummy2_1.transform.parent.transform.gameObject.SetActive(false);
			// Both dummies and their parent are hidden and the three-way state is cleared, so the
			// next ShootChangeObjectOff starts from a neutral state.
			shootChangeDummy2_1.gameObject.SetActive(false);
			shootChangeDummy3_2.gameObject.SetActive(false);
			threeChange = false;
			shootChangeLastOneFlg = false;

			shootChangeFlg = false;
		}
	}
#endregion

#region アイテム使用処理
	/// <summary>
	/// アイテム貫通使用ボタン
	/// </summary>
	public void ItemUsePenetrateButton(){
		// Ignored while itemIncentiveFlg is set, after the game ends or while shootFlg is set.
		if(itemIncentiveFlg){return;}
		//☆ゲーム終了、シューターバブル移動中非対応
		if(EndFlg == true){return;}
		if(shootFlg == true){return;}
		// With stock the button toggles: the first press turns the shooter into the penetrate
		// bubble, a second press restores it; stock is not reduced here.
		if(ItemPenetrationHave > 0){
			//シューターバブル更新
			if(shootBubbleTemp.penetrateFlg == false){
				if(shootBubbleTemp.almightyFlg == false){
					// The real type is saved only when no item is active; if almighty is already
					// on, itemOriginalShootType already holds it, so switching items never
					// overwrites it with an item type.
					itemOriginalShootType = shootBubbleTemp.Type;
				}
				else{
					//全方位使用中なら消す
					shootBubbleTemp.almightyFlg = false;
				}
				shootBubbleTemp.penetrateFlg = true;
				// A trigger collider reports overlaps without a physical collision response,
				// unlike the almighty branch, which keeps the collider solid.
				shootBubbleTemp.sphereCollider.isTrigger = true;
				shootBubbleTemp.Initilize(itemPenetrationSprite,10);
				itemPenetrationBtAnim.enabled = true;
				// Only one item animation runs at a time: the almighty button animation is stopped
				// and its scale reset.
				itemAlmightyNumBtAnim.enabled = false;
				itemAlmightyNumBtAnim.transform.localScale = new Vector3(1f, 1f, 1f);
			}
			else{
				//シューターバブル
				shootBubbleTemp.penetrateFlg = false;
				shootBubbleTemp.sphereCollider.isTrigger = false;
				// Restores the saved type together with its sprite from bubbleSpriteList.
				shootBubbleTemp.Initilize(bubbleSpriteList[itemOriginalShootType],itemOriginalShootType);
				itemPenetrationBtAnim.enabled = false;
				itemPenetrationBtAnim.transform.localScale = new Vector3(1f, 1f, 1f);
			}
		}
		else{
			// Without stock, itemPenetrationDialog opens instead; ItemBuyPenetrate then adds stock
			// and calls back into this method.
			itemPenetrationDialog.SetActive(true);
		}
		// Runs in both the stock and the no-stock branch.
		releasePeParent.SetActive(false);

		GuideReset();
	}

	/// <summary>
	/// アイテム全方位使用ボタン
	/// </summary>
	public void ItemUseAlmightyButton(){
		if(itemIncentiveFlg){return;}
		//☆ゲーム終了、シューターバブル移動中非対応
		if(EndFlg == true){return;}
		if(shootFlg == true){return;}
		if(ItemAlmightyHave > 0){
			//シューターバブル更新
			if(shootBubbleTemp.almightyFlg == false){
				// Mirror of the penetrate case: if penetrate is on, the saved type is kept and
				// only the flag is cleared.
				if(shootBubbleTemp.penetrateFlg == false){
					itemOriginalShootType = shootBubbleTemp.Type;
				}
				else{
					//貫通使用中なら消す
					shootBubbleTemp.penetrateFlg = false;
				}
				shootBubbleTemp.almightyFlg = true;
				// Almighty keeps a solid collider, so switching from penetrate turns trigger mode
				// off again.
				shootBubbleTemp.sphereCollider.isTrigger = false;
				// Item bubbles are initialized with fixed type numbers, 11 here and 10 for
				// penetrate, which is why the real type must be saved first.
				shootBubbleTemp.Initilize(itemAlmightySprite,11);
				itemAlmightyNumBtAnim.enabled = true;
				itemPenetrationBtAnim.enabled = false;
				itemPenetrationBtAnim.transform.localScale = new Vector3(1f, 1f, 1f);
			}
			else{
				//シューターバブル
				shootBubbleTemp.almightyFlg = false;
				shootBubbleTemp.sphereCollider.isTrigger = false;
				shootBubbleTemp.Initilize(bubbleSpriteList[itemOriginalShootType],itemOriginalShootType);
				itemAlmightyNumBtAnim.enabled = false;
				itemAlmightyNumBtAnim.transform.localScale = new Vector3(1f, 1f, 1f);
			}
		}
		else{
			// Without stock, itemAlmightyDialog opens; ItemBuyAlmighty calls back into this method
			// after buying.
			itemAlmightyDialog.SetActive(true);
		}
		releaseAlParent.SetActive(false);

		GuideReset();
	}

	/// <summary>
	/// アイテム色変更使用ボタン
	/// </summary>
	public void ItemUseColorChangeButton(){
		if(itemIncentiveFlg){return;}
		//☆ゲーム終了、シューターバブル移動中非対応
		if(EndFlg == true){return;}
		if(shootFlg == true){return;}
		//シューターが貫通全方位は使えない
		if(shootBubbleTempNext.penetrateFlg == true || shootBubbleTempNext.almightyFlg == true){return;}
		if(ItemColorChangeHave > 0){
			// The selection is reset to cell (0,0) until ItemColorChangeSetButton stores a real
			// choice.
			itemColorChangeX = 0;
			itemColorChangeY = 0;
			// A fresh list holds the shading overlays created below, so the yes and no handlers
			// can destroy them.
			grayObjectList = new List<GameObject>();

			for (int i1 = 0, n1 = bubbleList.Count; i1 < n1; i1++) {
				// Odd rows stop one column early: with mapSizeX 10, even rows visit columns 0..9
				// and odd rows 0..8. Every board loop below uses the same bound.
				for (int i2 = 0, n2 = mapSizeX; i2 < n2; i2++) {
					//縦軸偶数はUIの範囲外を消す
					if(i1 % 2 == 1 && i2 >= mapSizeX - 1){continue;}
					//null対策
					if(bubbleList[i1][i2].noneFlg == true){continue;}
					// Every occupied cell becomes clickable, including the grayed ones;
					// ItemColorChangeSetButton does its own rejection.
					bubbleList[i1][i2].itemColorChangeClickFlg = true;
					// Cells with a type below 7 that differs from the shooter stay bright as valid
					// targets; cells of the same type and any type of 7 or more are grayed.
					if (bubbleList[i1][i2].Type < 7 && bubbleList[i1][i2].Type != shootBubbleTemp.Type){continue;}

					//選択不可色変更
					if(bubbleList[i1][i2].uiSprite.color != Color.clear){
						// Cells whose sprite is Color.clear stay invisible rather than turning
						// gray.
						bubbleList[i1][i2].uiSprite.color = Color.gray;
					}
					
					//回転
					if(bubbleList[i1][i2].BubType == Bubble.BubbleType.Rotate){
						//表示
						GameObject tempBG = Instantiate(clearGrayObject) as GameObject;
						tempBG.transform.SetParent(clearGrayObject.transform.parent);
						//ロード
						tempBG.transform.localScale = clearGrayObject.transform.localScale;
						tempBG.transform.position = bubbleList[i1][i2].transform.position;
						tempBG.transform.localEulerAngles = clearGrayObject.transform.localEulerAngles;
						tempBG.gameObject.SetActive(true);
						grayObjectList.Add(tempBG);
					}

					//対象外色処理
					if(bubbleList[i1][i2].BubType == Bubble.BubbleType.BreakRound){
						//表示
						GameObject tempBG = Instantiate(clearBreakRoundObject) as GameObject;
						// Unlike the Rotate overlay, this one is parented to the bubble's own
						// parent; its rotation is still copied from clearGrayObject.
						tempBG.transform.SetParent(bubbleList[i1][i2].transform.parent);
						//ロード
						tempBG.transform.localScale = clearBreakRoundObject.transform.localScale;
						tempBG.transform.position = bubbleList[i1][i2].transform.position;
						tempBG.transform.localEulerAngles = clearGrayObject.transform.localEulerAngles;
						tempBG.gameObject.SetActive(true);
						grayObjectList.Add(tempBG);
					}
				}
			}
			
			// Enters selection mode: the shooter's sprite is shown as the new color, and the first
			// label prompts until a cell is chosen.
			itemColorChangeSelectBack.SetActive(true);
			itemColorChangeBtAnim.enabled = true;

			itemColorChangeUISprite1.gameObject.SetActive(false);
			itemColorChangeUISprite2.spriteName = shootBubbleTemp.uiSprite.spriteName;

			itemColorChangeUILabel1.gameObject.SetActive(true);
			itemColorChangeUILabel2.gameObject.SetActive(false);

			// Stays active until ItemColorChangeSetButton turns it off after a valid pick.
			itemIconColorYesButtonGuard.SetActive(true);

			otherColorChange1.SetActive(true);
			otherColorChange2.SetActive(true);
			// The background and the rotating stage are dimmed; the yes and no handlers reverse
			// each of these steps.
			backGround1.color = Color.gray;
			backGround2.color = Color.gray;
			RotateStageChangeColor(false);

			releaseCCParent.SetActive(false);
		}
		else{
			// Without stock, only the dialog opens and the method returns before GuideReset.
			itemColorChangeDialog.SetActive(true);
			return;
		}

		GuideReset();
	}

	/// <summary>
	/// アイテム色変更選択セット
	/// </summary>
	public void ItemColorChangeSetButton(int x,int y){
		//null対策
		if(bubbleList[y][x].noneFlg == true){return;}
		//選択対象外色処理
		if(bubbleList[y][x].ColorCheck() == false){return;}
		//同色非対応
		if(bubbleList[y][x].Type == shootBubbleTemp.Type){return;}
		// Cells flagged clearDropSub or clearGrowthSub can't be chosen either; a rejected pick
		// leaves the earlier selection and preview as they were.
		if(bubbleList[y][x].clearDropSub){return;}
		if(bubbleList[y][x].clearGrowthSub){return;}

		// The board is indexed [row][column], so y selects the row and x the column.
		itemColorChangeX = x;
		itemColorChangeY = y;

		itemColorChangeUISprite1.gameObject.SetActive(true);
		itemColorChangeUISprite1.spriteName = bubbleList[y][x].uiSprite.spriteName;
		itemColorChangeUISprite2.spriteName = shootBubbleTemp.uiSprite.spriteName;

		itemColorChangeUILabel1.gameObject.SetActive(false);
		itemColorChangeUILabel2.gameObject.SetActive(true);

		// A valid pick unlocks the yes button; picking again just replaces the target.
		itemIconColorYesButtonGuard.SetActive(false);

		// The selected type is read once and compared with every cell to mark all the cells that
		// will be recolored.
		int temp = bubbleList[itemColorChangeY][itemColorChangeX].Type;
		//エフェクト生成前に削除
		if(itemEffectRippleList != null && itemEffectRippleList.Count > 0){
			// Ripples from an earlier pick are destroyed first, so re-selecting does not stack
			// effects.
			for (int i1 = 0, n1 = itemEffectRippleList.Count; i1 < n1; i1++) {
				if(itemEffectRippleList[i1] == null){continue;}
				Destroy(itemEffectRippleList[i1].gameObject);
			}
		}
		itemEffectRippleList = new List<GameObject>();

		//選択エフェクト
		for (int i1 = 0, n1 = bubbleList.Count; i1 < n1; i1++) {
			for (int i2 = 0, n2 = mapSizeX; i2 < n2; i2++) {
				//縦軸偶数はUIの範囲外を消す
				if(i1 % 2 == 1 && i2 >= mapSizeX - 1){continue;}
				//null対策
				if(bubbleList[i1][i2].noneFlg == true){continue;}
				if(temp != bubbleList[i1][i2].Type){continue;}
				//エフェクト表示
				GameObject tempBG = Instantiate(itemEffectRipple) as GameObject;
				// Each ripple is a child of its bubble, so it moves with it.
				tempBG.transform.SetParent(bubbleList[i1][i2].transform);
				//エフェクトロード
				tempBG.transform.localScale = itemEffectRipple.transform.localScale;
				tempBG.transform.position = bubbleList[i1][i2].transform.position;
				tempBG.transform.localEulerAngles = itemEffectRipple.transform.localEulerAngles;
				tempBG.gameObject.SetActive(true);
				itemEffectRippleList.Add(tempBG);
			}
		}
		// The icon is reparented to the chosen bubble and placed 0.2 units above its center.
		itemIconColorChange.transform.SetParent(bubbleList[itemColorChangeY][itemColorChangeX].transform);
		itemIconColorChange.transform.position
			= new Vector3(bubbleList[itemColorChangeY][itemColorChangeX].transform.position.x
					, bubbleList[itemColorChangeY][itemColorChangeX].transform.position.y + 0.2f
					, bubbleList[itemColorChangeY][itemColorChangeX].transform.position.z);
		itemIconColorChange.SetActive(true);
	}

	//アイテム色変更はいボタン
	public void ItemColorChangeYesButton(){
		// The target type must be captured before the loop: cells are reinitialized as they are
		// visited, the chosen cell included, so reading it again midway would give the new type.
		int temp = bubbleList[itemColorChangeY][itemColorChangeX].Type;
		//色変更
		for (int i1 = 0, n1 = bubbleList.Count; i1 < n1; i1++) {
			for (int i2 = 0, n2 = mapSizeX; i2 < n2; i2++) {
				//縦軸偶数はUIの範囲外を消す
				if(i1 % 2 == 1 && i2 >= mapSizeX - 1){continue;}
				// Click flags are cleared before the noneFlg check, so empty cells are reset too.
				bubbleList[i1][i2].itemColorChangeClickFlg = false;
				//null対策
				if(bubbleList[i1][i2].noneFlg == true){continue;}
				if(temp != bubbleList[i1][i2].Type){continue;}
				//色変更
				if(shootBubbleTemp.Type < 7){
					bubbleList[i1][i2].Initilize(bubbleSpriteList[shootBubbleTemp.Type],shootBubbleTemp.Type,i2,i1);
				}
				else{
					bubbleList[i1][i2].Initilize(bubbleSpriteList[itemOriginalShootType],itemOriginalShootType,i2,i1);
				}
			}
		}

		//色変更アイテムを減らす
		if(ItemColorChangeHave > 0){
			// The guard keeps the count from going below zero.
			ItemColorChangeHave --;
		}
		//インセンティブによるアイテム使用では色変更カウントを増やさない
		if(!itemIncentiveSendFlg){
			sendColorChange ++;
		}
		else{
			itemIncentiveSendFlg = false;
		}

		//色変更アイテム処理お終了
		itemColorChangeSelectBack.SetActive(false);
		itemColorChangeBtAnim.enabled = false;
		itemColorChangeBtAnim.transform.localScale = new Vector3(1f, 1f, 1f);
		itemIconColorChange.SetActive(false);
		//エフェクト削除
		if(itemEffectRippleList != null && itemEffectRippleList.Count > 0){
			for (int i1 = 0, n1 = itemEffectRippleList.Count; i1 < n1; i1++) {
				if(itemEffectRippleList[i1] == null){continue;}
				Destroy(itemEffectRippleList[i1].gameObject);
			}
		}

		//背景色
		//薄くする処理削除
		if(grayObjectList != null && grayObjectList.Count > 0){
			for (int i1 = 0, n1 = grayObjectList.Count; i1 < n1; i1++) {
				if(grayObjectList[i1] == null){continue;}
				Destroy(grayObjectList[i1].gameObject);
			}
		}

		//背景戻す
		otherColorChange1.SetActive(false);
		otherColorChange2.SetActive(false);
		backGround1.color = Color.white;
		backGround2.color = Color.white;
		RotateStageChangeColor(true);
		for (int i1 = 0, n1 = bubbleList.Count; i1 < n1; i1++) {
			for (int i2 = 0, n2 = mapSizeX; i2 < n2; i2++) {
				//縦軸偶数はUIの範囲外を消す
				if(i1 % 2 == 1 && i2 >= mapSizeX - 1){continue;}
				//null対策
				if(bubbleList[i1][i2].noneFlg == true){continue;}
				// Every visible cell goes back to white, undoing the gray from
				// ItemUseColorChangeButton; clear cells stay clear.
				if(bubbleList[i1][i2].uiSprite.color != Color.clear){
					bubbleList[i1][i2].uiSprite.color = Color.white;
				}
			}
		}

		//色変更力ニック演出
		boostColorChange = false;
		//ゲームの操作不能解除
		itemIncentiveFlg = false;
		otherColorChange1.SetActive(false);
		otherColorChange2.SetActive(false);
		thisColorChange.SetActive(false);

		GuideReset();
	}

	//アイテム色変更いいえボタン
	public void ItemColorChangeNoButton(){
		//クリックイベント
		for (int i1 = 0, n1 = bubbleList.Count; i1 < n1; i1++) {
			for (int i2 = 0, n2 = mapSizeX; i2 < n2; i2++) {
				//縦軸偶数はUIの範囲外を消す
				if(i1 % 2 == 1 && i2 >= mapSizeX - 1){continue;}
				//null対策
				if(bubbleList[i1][i2].noneFlg == true){continue;}
				// Only occupied cells are reset here; ItemUseColorChangeButton never set the flag
				// on empty ones.
				bubbleList[i1][i2].itemColorChangeClickFlg = false;
			}
		}

		//ボタン
		itemColorChangeSelectBack.SetActive(false);
		// Cancelling uses no stock and leaves cell types unchanged; only the UI and shading are
		// undone, and itemIncentiveFlg is not touched.
		itemColorChangeBtAnim.enabled = false;
		itemColorChangeBtAnim.transform.localScale = new Vector3(1f, 1f, 1f);

		//エフェクト削除
		itemIconColorChange.SetActive(false);
		if(itemEffectRippleList != null && itemEffectRippleList.Count > 0){
			for (int i1 = 0, n1 = itemEffectRippleList.Count; i1 < n1; i1++) {
				if(itemEffectRippleList[i1] == null){continue;}
				Destroy(itemEffectRippleList[i1].gameObject);
			}
		}

		//色変更薄処理削除
		if(grayObjectList != null && grayObjectList.Count > 0){
			for (int i1 = 0, n1 = grayObjectList.Count; i1 < n1; i1++) {
				if(grayObjectList[i1] == null){continue;}
				Destroy(grayObjectList[i1].gameObject);
			}
		}

		//背景
		otherColorChange1.SetActive(false);
		otherColorChange2.SetActive(false);
		backGround1.color = Color.white;
		backGround2.color = Color.white;
		RotateStageChangeColor(true);
		for (int i1 = 0, n1 = bubbleList.Count; i1 < n1; i1++) {
			for (int i2 = 0, n2 = mapSizeX; i2 < n2; i2++) {
				//縦軸偶数はUIの範囲外を消す
				if(i1 % 2 == 1 && i2 >= mapSizeX - 1){continue;}
				//null対策
				if(bubbleList[i1][i2].noneFlg == true){continue;}
				if(bubbleList[i1][i2].uiSprite.color != Color.clear){
					bubbleList[i1][i2].uiSprite.color = Color.white;
				}
			}
		}

		GuideReset();
	}



	/// <summary>
	/// アイテム貫通購入
	/// </summary>
	public void ItemBuyPenetrate(){
		// The stock is raised, the price deducted and the dialog closed before the use method is
		// called, so that method's stock check passes and the item is applied at once.
		if(ItemManager.Coin >= ItemPenetrationPrice){
			ItemPenetrationHave ++;
			ItemManager.Coin -= ItemPenetrationPrice;
			itemPenetrationDialog.SetActive(false);
			// If this method's own guards return early, the bought item stays in stock.
			ItemUsePenetrateButton();
			//Crossログ
			LoginBonusManager.UseSend(4,ItemPenetrationPrice);
			//WebLog
			Service.InsertCommonHistory(2,Utility.GenerateId,null,null,1);
		}
		else{
			// With too few coins the shop dialog opens, and stock and coins stay unchanged.
			shopDialog.SetActive(true);
		}

		// All three counters are refreshed on both paths.
		itemPenetrationNumUILabel.text = ItemPenetrationHave.ToString();
		itemColorChangeNumUILabel.text = ItemColorChangeHave.ToString();
		itemAlmightyNumUILabel.text = ItemAlmightyHave.ToString();
	}

	/// <summary>
	/// アイテム全方位購入
	/// </summary>
	public void ItemBuyAlmighty(){
		if(ItemManager.Coin >= ItemAlmightyPrice){
			ItemAlmightyHave ++;
			ItemManager.Coin -= ItemAlmightyPrice;
			itemAlmightyDialog.SetActive(false);
			ItemUseAlmightyButton();
			//Crossログ
			LoginBonusManager.UseSend(5,ItemAlmightyPrice);
			//WebLog
			Service.InsertCommonHistory(2,Utility.GenerateId,null,null,null,1);
		}
		else{
			shopDialog.SetActive(true);
		}

		itemPenetrationNumUILabel.text = ItemPenetrationHave.ToString();
		itemColorChangeNumUILabel.text = ItemColorChangeHave.ToString();
		itemAlmightyNumUILabel.text = ItemAlmightyHave.ToString();
	}

	/// <summary>
	/// アイテム色変更購入
	/// </summary>
	public void ItemBuyColorChange(){
		if(ItemManager.Coin >= ItemColorChangePrice){
			ItemColorChangeHave ++;
			ItemManager.Coin -= ItemColorChangePrice;
			itemColorChangeDialog.SetActive(false);
			// This method also refuses when the next shooter holds an item; in that case the
			// purchase stands but no selection starts.
			ItemUseColorChangeButton();
			//Crossログ
			LoginBonusManager.UseSend(6,ItemColorChangePrice);
			//WebLog
			Service.InsertCommonHistory(2,Utility.GenerateId,null,null,null,null,1);
		}
		else{
			shopDialog.SetActive(true);
		}

		itemPenetrationNumUILabel.text = ItemPenetrationHave.ToString();
		itemColorChangeNumUILabel.text = ItemColorChangeHave.ToString();
		itemAlmightyNumUILabel.text = ItemAlmightyHave.ToString();
	}
#endregion



#region 消えた時のエフェクト処理

	/// <summary>
	/// 消えたバブルのうち着弾位置に最も近いものからエフェクトを表示する
	/// </summary>
	void EraseEffectCheck(){
		// Nothing to do for a null or empty list.
		if(eraseBubbleList == null || eraseBubbleList.Count == 0) return;

		// i limits the work to one erased bubble per call: once the first non-null entry has been
		// handled, the later iterations skip.
		int i = 0;
		for (int i1 = 0, n1 = eraseBubbleList.Count; i1 < n1; i1++) {
			//nullチェック
			if(eraseBubbleList[i1] == null){continue;}
			if(i != 0){continue;}

			//着弾位置に最も近いやつから実行
			float dis = 100;
			EraseBubble eBubble = null;
			// The inner scan picks the nearest entry across the whole list, so bubbles are erased
			// outward from the landing point, one per call.
			for (int i2 = 0, n2 = eraseBubbleList.Count; i2 < n2; i2++) {
				//nullチェック
				if(eraseBubbleList[i2] == null){continue;}
				if(Vector3.Distance(bubbleList[yKeep][xKeep].transform.position,bubbleList[eraseBubbleList[i2].y][eraseBubbleList[i2].x].transform.position) < dis){
					eBubble = eraseBubbleList[i2];
					dis = Vector3.Distance(bubbleList[yKeep][xKeep].transform.position,bubbleList[eraseBubbleList[i2].y][eraseBubbleList[i2].x].transform.position);
				}
			}

			//消えた時float対策
			if(bubbleList[eBubble.y][eBubble.x].noneFlg){
				//消えた時のエフェクト
				GameObject eff = null;
				// Type 20 entries take the cell's colorSubType and also spawn the growth erase
				// effect; the new type then goes through the checks below.
				if(eBubble.bubbleType == 20){
					eBubble.bubbleType = bubbleList[eBubble.y][eBubble.x].colorSubType;
					GameObject growth = Instantiate(clearGrowthEraseEffect) as GameObject;
					growth.transform.SetParent(clearGrowthEraseEffect.transform.parent);
					growth.transform.localScale = clearGrowthEraseEffect.transform.localScale;
					growth.transform.position = bubbleList[eBubble.y][eBubble.x].transform.position;
					growth.gameObject.SetActive(true);
				}
				if(eBubble.bubbleType < 7){
					// Type 0 is treated as 1, so the lookup maps types 1..6 to
					// eraseEffectList[0..5]; for example, type 3 uses index 2.
					if(eBubble.bubbleType == 0){
						eBubble.bubbleType = 1;
					}
					eff = eraseEffectList[eBubble.bubbleType - 1];
					//消えた時のエフェクトを付けた針用特殊エフェクト
					if(bubbleList[eBubble.y][eBubble.x].needleEraseFlg == true){
						// Cells flagged needleEraseFlg replace the color effect with
						// needleEraseEffect.
						eff = needleEraseEffect;
					}
				}
				// Special types choose their effect here, overriding any color effect;
				// EnduranceColor and ClearColor index their lists by subColorType - 1.
				switch((Bubble.BubbleType)(eBubble.bubbleType)){
				case Bubble.BubbleType.BreakRound:
					eff = eraseEffectList[6];
					break;
				case Bubble.BubbleType.BreakSideAll:
					eff = eraseEffectList[7];
					break;
				case Bubble.BubbleType.HitBreak:
					eff = eraseEffectList[8];
					break;
				case Bubble.BubbleType.EnduranceAll:
					eff = eraseEffectList[9];
					break;
				case Bubble.BubbleType.EnduranceColor:
					eff = eraseEffectEnduranceColorList[eBubble.subColorType - 1];
					break;
				case Bubble.BubbleType.Infection:
					eff = eraseEffectList[10];
					break;
				case Bubble.BubbleType.ClearColor:
					eff = eraseEffectClearColorList[eBubble.subColorType - 1];
					break;
				case Bubble.BubbleType.ChangeColorRound:
					eff = eraseEffectList[11];
					break;

				default:
					break;
				}

				//エフェクトが無い場合は既定のエフェクト
				if(eff == null){
					// Any type not matched above falls back to eraseEffectList[12].
					eff = eraseEffectList[12];
				}


				//リリーフエフェクト
				if( bubbleList[eBubble.y][eBubble.x].releifEffectTemp == null			//リリーフエフェクトがないなら
				 || bubbleList[eBubble.y][eBubble.x].releifEffectType != bubbleList[eBubble.y][eBubble.x].Type	//リリーフエフェクトのバブルの色が違うなら
				 || bubbleList[eBubble.y][eBubble.x].BubType == Bubble.BubbleType.ClearGrowth)					//六ちゃん５段目に対応
				{										
					//消えた時のエフェクト
					//表示
					GameObject tempSP = Instantiate(eff) as GameObject;
					// Cells without a matching relief effect, or of ClearGrowth type, get a new
					// copy of eff; in rotating stages it is parented to rotateParentBubble so that
					// it turns with the board.
					if(StageType == 0){
						tempSP.transform.SetParent(bubbleList[eBubble.y][eBubble.x].transform.parent);
					}
					else{
						tempSP.transform.SetParent(rotateParentBubble.transform);
					}

					//ロード
					tempSP.transform.localScale = adhesionMark.transform.localScale;
					tempSP.transform.position = bubbleList[eBubble.y][eBubble.x].transform.position;
					tempSP.transform.localEulerAngles = eraseUISprite.transform.localEulerAngles;
					tempSP.gameObject.SetActive(true);
					// For clearGrowthSub cells the object is still created but hidden.
					if(bubbleList[eBubble.y][eBubble.x].clearGrowthSub){
						tempSP.gameObject.SetActive(false);
					}
				}
				else{
					//バブルの色が同じリリーフエフェクトがあるならそれを使う、回転対応してる
					if(StageType == 0){
						// A stored relief effect of the same type is reused instead of spawning
						// eff.
						bubbleList[eBubble.y][eBubble.x].releifEffectTemp.transform.SetParent(bubbleList[eBubble.y][eBubble.x].transform.parent);
					}
					else{
						bubbleList[eBubble.y][eBubble.x].releifEffectTemp.transform.SetParent(rotateParentBubble.transform);
					}
					//食いしん坊リリーフエフェクト対策
					if(eBubble.bubbleType == 9){
						// Type 9 overrides the rotating-stage parent set just above.
						bubbleList[eBubble.y][eBubble.x].releifEffectTemp.transform.SetParent(bubbleList[eBubble.y][eBubble.x].transform.parent);
					}
					bubbleList[eBubble.y][eBubble.x].releifEffectTemp.transform.localScale = adhesionMark.transform.localScale;
					bubbleList[eBubble.y][eBubble.x].releifEffectTemp.transform.position = bubbleList[eBubble.y][eBubble.x].transform.position;
					bubbleList[eBubble.y][eBubble.x].releifEffectTemp.transform.localEulerAngles = eraseUISprite.transform.localEulerAngles;

					bubbleList[eBubble.y][eBubble.x].releifEffectTemp.gameObject.SetActive(true);
					if(bubbleList[eBubble.y][eBubble.x].clearGrowthSub){
						bubbleList[eBubble.y][eBubble.x].releifEffectTemp.gameObject.SetActive(false);
					}

				}

				//点数01の物以外はエイドアイコン
				if(eBubble.textScore != 1 && !bubbleList[eBubble.y][eBubble.x].clearGrowthSub){
					//エイドUIラベル
					if(eraseReliefUILabelCount >= eraseReliefObjectList.Count){
						eraseReliefUILabelCount = 0;
					}
					GameObject tempBG = Instantiate(pointObject100) as GameObject;
					tempBG.transform.SetParent(pointObject100.transform.parent);
					//エフェクトロード
					tempBG.transform.localScale = pointObject100.transform.localScale;
					// Scaling the position by 1.01 moves it slightly away from the world origin.
					tempBG.transform.position = bubbleList[eBubble.y][eBubble.x].transform.position * 1.01f;
					tempBG.transform.localEulerAngles = pointObject100.transform.localEulerAngles;
					// Switching off and then on leaves the copy active and runs its enable
					// handlers again.
					tempBG.gameObject.SetActive(false);
					tempBG.gameObject.SetActive(true);
					eraseReliefUILabelCount ++;
				}

				// Keeps moStartTime at no less than 0.2 whenever a bubble's erase effect plays.
				if(moStartTime < 0.2f){
					moStartTime = 0.2f;
				}

				//バブル非表示
				bubbleList[eBubble.y][eBubble.x].gameObject.SetActive(false);

				//達成カウント
				achieveDestroyCount ++;
			}

			//消えた時削除
			Destroy(eBubble.gameObject);
			// The entry is destroyed even when the cell was not empty; once Unity completes the
			// Destroy, the list entry compares equal to null and is skipped on later calls.
			eBubble = null;
			//カウント~~~
			i ++;
		}
	}

	/// <summary>
	/// リリーフした時のエフェクト移動処理
	/// </summary>
	void DropEffectCheck(){
		//ドロップアイテム落ちたエフェクト処理
		if(dropBubbleList == null) return;

		// i counts live drop entries and decides at the end whether moStartTime is kept at 0.2.
		int i = 0;
		for (int i1 = 0, n1 = dropBubbleList.Count; i1 < n1; i1++) {
			//nullチェック
			if(dropBubbleList[i1] == null){continue;}
			i ++;
			//ドロップ落下エフェクト処理
			if(dropBubbleList[i1].transform.position.y <= -0.4f - dropBubbleList[i1].deletePosition){
				// Relief objects form a reused pool, taken round-robin; the index wraps to 0 at
				// the pool size.
				if(eraseReliefObjectCount >= eraseReliefObjectList.Count){
					eraseReliefObjectCount = 0;
				}
				GameObject tempBG = eraseReliefObjectList[eraseReliefObjectCount];
				tempBG.transform.SetParent(dropEffect.transform.parent);
				//エフェクトロード
				tempBG.transform.localScale = dropEffect.transform.localScale;
				tempBG.transform.position = dropBubbleList[i1].transform.position;
				tempBG.transform.localEulerAngles = dropEffect.transform.localEulerAngles;
				tempBG.gameObject.SetActive(true);
				eraseReliefObjectCount ++;

				//ドロップエフェクト
				if(eraseReliefUILabelCount >= eraseReliefObjectList.Count){
					eraseReliefUILabelCount = 0;
				}
				GameObject tempBG2 = Instantiate(pointObject100) as GameObject;
				tempBG2.transform.SetParent(pointObject100.transform.parent);
				//エフェクトロード
				tempBG2.transform.localScale = pointObject100.transform.localScale;
				tempBG2.transform.position = dropBubbleList[i1].transform.position * 1.01f;
				tempBG2.transform.localEulerAngles = pointObject100.transform.localEulerAngles;
				tempBG2.gameObject.SetActive(false);
				tempBG2.gameObject.SetActive(true);
				eraseReliefUILabelCount ++;

				//宝石落下
				if(dropBubbleList[i1].BubType == Bubble.BubbleType.ClearColor){
					// The jewel effect is chosen by colorSubType - 1, like the ClearColor erase
					// effects.
					GameObject jewelEff = eraseEffectClearColorList[dropBubbleList[i1].colorSubType - 1];
					GameObject tempSP = Instantiate(jewelEff) as GameObject;
					if(StageType == 0){
						tempSP.transform.SetParent(dropBubbleList[i1].transform.parent);
					}
					else{
						tempSP.transform.SetParent(rotateParentBubble.transform);
					}
					//ロード
					tempSP.transform.localScale = dropBubbleList[i1].transform.localScale;
					tempSP.transform.position = dropBubbleList[i1].transform.position;
					tempSP.transform.localEulerAngles = eraseUISprite.transform.localEulerAngles;
					tempSP.gameObject.SetActive(true);
				}

				//達成カウント
				achieveDestroyCount ++;

				//エフェクト消す
				Destroy(dropBubbleList[i1].gameObject);
				// Nulling the slot keeps the entry from firing again on later calls; the list
				// length is unchanged.
				dropBubbleList[i1] = null;

			}
		}

		//落下中のバブルが残っているなら待機時間を確保
		if(i > 0 && moStartTime < 0.2f){
			// Any entry that was live at the start of this call, including one that landed just
			// now, keeps the wait at 0.2 or more.
			moStartTime = 0.2f;
		}
	}

#endregion
}
