/*
 * Runs part of the bubble puzzle scene: per-frame timers for the life refill and the scene change,
 * item unlocks by player level, tutorials shown once per stage, animated score and star-gauge
 * counters, and building the bubble grid from a stage string. MapGenerate splits the stage string
 * into rows on ';' and cells on '.', and calls BubbleTypeSet, then GimmickTypeSet, for each cell.
 * It then runs the clear-drop and growth area setup and, for stage type 1, parents the grid under
 * the rotate bubble before FirstReliefObject. Rows with odd index hold one cell fewer, so every
 * grid loop skips column mapSizeX-1 on them. BubbleTypeSet raises the clear*Max counters, which
 * StartDialogSet and TargetCount read later.
 */
using UnityEngine;
using System.Collections.Generic;

public partial class BubbleManager : MonoBehaviour {

	/// <summary>
	/// Subtracts Time.deltaTime from its timers on each call, so it must run once per frame for the
	/// timings to count in seconds; repairTimer, lifeTimer and gameStartTimer keep falling past
	/// zero, and the flags stop their actions from repeating.
	/// </summary>
	private void SceneChangeCheck(){
		
		//ライフ関係
		if(lifeFlg){
			//残り時間を更新
			repairTimer -= Time.deltaTime;
			//時間が過ぎたら
			if(repairTimer < 0){
				//ダミーライフ表示を消す
				dummyLifeUILabel.transform.parent.gameObject.SetActive(false);
			}

			//ライフ減少パネルをオンにする
			lifeConsumptionParent.SetActive(true);
			// The guard object is switched on only while retrying after a game over, and it is
			// switched on again on every frame while lifeFlg holds.
			if(retryFlg){
				guardObject.SetActive(true);
			}

			//残り時間を更新
			lifeTimer -= Time.deltaTime;
			//ライフ回復後一定時間が経ったので
			if(lifeTimer < 0){
				
				//ゲームオーバーだったら
				if(retryFlg){
					//ブーストがONだったら
					if(boostCheck){
						//ブーストを開始する
						lifeFlg = false;
						// When boost is on, lifeFlg is cleared before BoostStart runs, and it is
						// cleared again below, so the life branch ends once lifeTimer expires
						// whether or not a retry was pending.
						BoostStart();
					//ブーストがOFFだったら
					}else{
						//リトライする
						RetryButton();
					}
				}
				// Runs on every lifeTimer expiry, including the case with no game over, so the
				// consumption panel branch is left after one expiry.
				lifeFlg = false;
			}
		}

		//タイマーを更新
		gameStartTimer -= Time.deltaTime;
		//経過したら
		if(gameStartTimer < 0 && gameStartFlg){
			// Clearing the flag first makes the fade and scene load be requested only once,
			// because gameStartTimer stays below zero on every later frame.
			gameStartFlg = false;
			//画面をフェードして次のシーンへ
			ScreenFadeManager.Instance.FadeOut (0.2f, Color.black, () => {
				// Runs as the fade callback, after the 0.2-second fade to black has finished.
				Application.LoadLevel ("Game");
			});
		}
	}

	/// <summary>
	/// Each lock object is hidden when the stage-select level has reached its release level and
	/// shown otherwise; for example, level 10 against a release level of 8 hides the lock, and
	/// level 7 shows it.
	/// </summary>
	private void ItemRelease(){
		//レベルチェック
		if(StageSelectManager.Level >= almightyReleaseLevel){
			almightyLockObject.SetActive(false);
		}else{
			almightyLockObject.SetActive(true);
		}

		//レベルチェック
		if(StageSelectManager.Level >= penetarationReleaseLevel){
			penetarationLockObject.SetActive(false);
		}else{
			penetarationLockObject.SetActive(true);
		}

		//レベルチェック
		if(StageSelectManager.Level >= colorChangeReleaseLevel){
			colorChangeLockObject.SetActive(false);
		}else{
			colorChangeLockObject.SetActive(true);
		}
		//セーブ
		PlayerPrefs.Save();
	}


	/// <summary>
	/// LastStageShow stops the final-stage dialog from opening again once it has been shown, even
	/// when the stage number still equals StageMax.
	/// </summary>
	private void LastCheck(){
		//ステージチェック
		if(StageNumber == StageBubble.StageMax && !LastStageShow){
			//コンテニュー表示するハコを非表示
			resultNextButton.SetActive(false);
			//ラストステージ確定表示をアクティブにする
			finalStageDialog.SetActive(true);
			//フラグ更新
			LastStageShow = true;
		}
	}

	/// <summary>
	/// Sets the sphere collider radius of every grid cell, including empty ones, and writes it only
	/// where it differs from size.
	/// </summary>
	private void ColliderSizeSet(float size){
		for(int i1 = 0, i2 = bubbleList.Count; i1 < i2; i1++){
			for(int j1 = 0, j2 = mapSizeX; j1 < j2; j1++){
				// Rows with odd index are one cell shorter; with mapSizeX 11, even rows use
				// columns 0 to 10 and odd rows use 0 to 9, so column 10 there would be out of
				// range.
				if(i1 % 2 == 1 && j1 >= mapSizeX - 1){
					continue;
				}
				//サイズが違ったら
				if(bubbleList[i1][j1].sphereCollider.radius != size){
					//サイズを更新
					bubbleList[i1][j1].sphereCollider.radius = size;
				}
			}
		}
	}

	//最初のダイヤログセット
	private void StartDialogSet(){
		// clearUISprite holds the sprite of the last clear-type cell that BubbleTypeSet read, so
		// the dialog shows that condition's icon.
		gameOverConditionUISprite.spriteName = clearUISprite.spriteName;
		//ドロップ条件が0以上だったら
		if(clearDropMax > 0){
			//画像をオンにする
			clearConditionDrop.SetActive(true);
		}
		//色条件が0以上だったら
		if(clearColorMax > 0){
			//画像をオンにする
			clearConditionColor.SetActive(true);
		}
		//回転条件が0以上だったら
		if(clearRotateMax > 0){
			//画像をオンにする
			clearConditionRotate.SetActive(true);
		}
		//成長条件が0以上だったら
		if(clearGrowthMax > 0){
			//画像をオンにする
			clearConditionGrowth.SetActive(true);
		}
		//ダイヤログON
		startDialog.SetActive(true);
		// The guard is lowered once the start dialog is up.
		guardObject.SetActive(false);
	}

	/// <summary>
	/// With the colour-change boost, the item count is raised by one around
	/// ItemUseColorChangeButton so that call sees at least one item; the count is then lowered,
	/// leaving it unchanged.
	/// </summary>
	public void TutorialSetFirst(){
		//カラーチェンジブーストをもらえたなら
		if(boostColorChange){
			//アイテムを増やす
			ItemColorChangeHave++;  
			//アイテム使用オブジェ　※このなかで色チェンジオブジェが何個あるか調べられてる
			ItemUseColorChangeButton();
			//アイテムを減らす
			ItemColorChangeHave--;  
			//インセンティブをもらったことを報告
			itemIncentiveFlg = true;
			//色チェンジオブジェのアクティブを変更(No1)
			otherColorChange1.SetActive(true);
			//色チェンジオブジェのアクティブを変更(No2)
			otherColorChange2.SetActive(true);
			//色チェンジオブジェのアクティブを変更(No3)
			thisColorChange.SetActive(true);
		}

		// Becomes true only when a tutorial panel was opened, and it picks between recording the
		// view and falling through to the skill tutorial.
		bool flg = false;
		// A stored value of 0 means this stage's first tutorial has not been seen;
		// DebugTutorialFlg shows it regardless.
		if(TutorialFirstLoad(StageNumber) == 0 || DebugTutorialFlg){
			// Maps stage numbers to tutorialFirstList indices 0 to 18, so the list needs 19
			// entries; stages not listed show nothing here.
			switch(StageNumber){
			case 1:
				tutorialFirstList[0].SetActive(true);
				flg = true;
				break;
			case 2:
				tutorialFirstList[1].SetActive(true);
				flg = true;
				break;
			case 3:
				tutorialFirstList[2].SetActive(true);
				flg = true;
				break;
			case 4:
				tutorialFirstList[3].SetActive(true);
				flg = true;
				break;
			case 6:
				tutorialFirstList[4].SetActive(true);
				flg = true;
				break;
			case 7:
				tutorialFirstList[5].SetActive(true);
				flg = true;
				break;
			case 8:
				//なんでも消せるボタン解放なので所持数を1増やしとく
				ItemAlmightyHave++;
				tutorialFirstList[6].SetActive(true);
				flg = true;
				releaseAlParent.SetActive(true);
				break;
			case 10:
				tutorialFirstList[7].SetActive(true);
				flg = true;
				break;
			case 12:
				//ブチ抜くボタン解放なので所持数を1増やしとく
				ItemPenetrationHave++;
				tutorialFirstList[8].SetActive(true);
				flg = true;
				releasePeParent.SetActive(true);
				break;
			case 15:
				//色選択ボタン解放なので所持数を1増やしとく
				ItemColorChangeHave++;
				tutorialFirstList[9].SetActive(true);
				flg = true;
				releaseCCParent.SetActive(true);
				break;
			case 16:
				tutorialFirstList[10].SetActive(true);
				flg = true;
				break;
			case 17:
				tutorialFirstList[11].SetActive(true);
				flg = true;
				break;
			case 21:
				tutorialFirstList[12].SetActive(true);
				flg = true;
				break;
			case 29:
				tutorialFirstList[13].SetActive(true);
				flg = true;
				break;
			case 30:
				tutorialFirstList[14].SetActive(true);
				flg = true;
				break;
			case 36:
				tutorialFirstList[15].SetActive(true);
				flg = true;
				break;
			case 43:
				tutorialFirstList[16].SetActive(true);
				flg = true;
				break;
			case 51:
				tutorialFirstList[17].SetActive(true);
				flg = true;
				break;
			case 77:
				tutorialFirstList[18].SetActive(true);
				flg = true;
				break;
			}
		}

		// Recording 1 makes TutorialFirstLoad return non-zero for this stage next time; without a
		// tutorial the call goes to TutorialSetSkill, whose body is empty.
		if(flg){
			//見たことを記録
			TutorialFirstRecord(StageNumber, 1);
		}else{
			//スキルチュートリアルセット
			TutorialSetSkill();
		}

		//セーブ
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Works like TutorialSetFirst with a separate store and five stages; stages 7 and 16 appear in
	/// both lists, and nothing falls through when no tutorial matches.
	/// </summary>
	public void TutorialSetSecond(){
		bool flg = false;
		//まだ見ていなかったら
		if(TutorialSecondLoad(StageNumber) == 0 || DebugTutorialFlg){
			switch(StageNumber){
			case 5:
				tutorialSecondList[0].SetActive(true);
				flg = true;
				break;
			case 7:
				tutorialSecondList[1].SetActive(true);
				flg = true;
				break;
			case 11:
				tutorialSecondList[2].SetActive(true);
				flg = true;
				break;
			case 14:
				tutorialSecondList[3].SetActive(true);
				flg = true;
				break;
			case 16:
				tutorialSecondList[4].SetActive(true);
				flg = true;
				break;
			}
		}

		//見たチュートリアルがあったら
		if(flg){
			//見たことを記録
			TutorialSecondRecord(StageNumber, 1);
		}
	}

	/// <summary>
	/// Has an empty body, so calling it changes nothing.
	/// </summary>
	public void TutorialSetSkill(){
	}

	//消えるエフェクトの下に出てくるリリーフオブジェ
	private void FirstReliefGenerate(){
		// Builds a pool of 30 copies of dropEffect under the same parent with the same scale,
		// position and rotation; each copy is activated once and then deactivated before it is
		// added to eraseReliefObjectList.
		for(int i = 0, max = 30; i < max; i++){
			//ドロップ用のゲームオブジェ生成
			GameObject go = Instantiate(dropEffect) as GameObject;
			//一応親を出現場所にWA制セット
			go.transform.SetParent(dropEffect.transform.parent);
			go.transform.localScale = dropEffect.transform.localScale;
			go.transform.position = dropEffect.transform.position;
			go.transform.localEulerAngles = dropEffect.transform.localEulerAngles;
			go.gameObject.SetActive(true);

			//消す
			go.gameObject.SetActive(false);

			//消えるエフェクトオブジェのリストに追加
			eraseReliefObjectList.Add(go);
		}
	}

	/// <summary>
	/// Counts the active particle dialogs and disables every button collider if any is active, or
	/// enables them all if none is; null entries in either list are skipped.
	/// </summary>
	private void ButtonReliefColliderCheck(){
		
		int temp = 0;
		for(int i = 0, iMax = particleDialogList.Count; i < iMax; i++){
			
			if(particleDialogList[i] == null)continue;
			
			//パーティクルDIALOGがオンなら
			if(particleDialogList[i].activeSelf){
				temp++;
			}
		}

		if(temp > 0){
			//当たり判定リストを見てく
			for(int i = 0, iMax = buttonColliderList.Count; i < iMax; i++){
				//当たり判定を無効化
				if(buttonColliderList[i] == null)continue;
				
				buttonColliderList[i].enabled = false;
			}
		}else{
			//当たり判定リストを見てく
			for(int i = 0, iMax = buttonColliderList.Count; i < iMax; i++){
				//当たり判定を有効化
				if(buttonColliderList[i] == null)continue;
				
				buttonColliderList[i].enabled = true;
			}
		}
	}

	//請け入れて無いなくなり方への対応
	private void FirstReliefObject(){
		// For each present bubble, clones a per-type erase effect template and stores the inactive
		// clone and the current type on the bubble.
		for(int i1 = 0, i2 = bubbleList.Count; i1 < i2; i1++){
			for(int j1 = 0, j2 = mapSizeX; j1 < j2; j1++){
				if(i1 % 2 == 1 && j1 >= mapSizeX - 1){
					continue;
				}
				//バブルがあったら(バブルじゃなかったら)
				if(!bubbleList[i1][j1].noneFlg){
					Bubble tBub = bubbleList[i1][j1];
					GameObject go = null;

					//普通の色
					if(tBub.Type < (int)Bubble.BubbleType.Rotate){
						// Plain colours use the 1-based type as a 0-based index, so type 3 takes
						// eraseEffectList[2].
						go = eraseEffectList[tBub.Type - 1];
					}
					
					// Special types replace that choice with fixed slots 6 to 11, or with
					// per-sub-colour lists indexed by colorSubType - 1.
					switch(tBub.Type){
					//周囲爆発
					case (int)Bubble.BubbleType.BreakRound:
						go = eraseEffectList[6];
						break;
					//変更色と同じ行消し
					case (int)Bubble.BubbleType.BreakSideAll:
						go = eraseEffectList[7];
						break;
					//点滅爆発
					case (int)Bubble.BubbleType.HitBreak:
						go = eraseEffectList[8];
						break;
					//耐久色
					case (int)Bubble.BubbleType.EnduranceAll:
						go = eraseEffectList[9];
						break;
					//耐久色
					case (int)Bubble.BubbleType.EnduranceColor:
						go = eraseEffectEnduranceColorList[tBub.colorSubType - 1];
						break;
					//伝染
					case (int)Bubble.BubbleType.Infection:
						go = eraseEffectList[10];
						break;
					//全て吸収色
					case (int)Bubble.BubbleType.ClearColor:
						go = eraseEffectClearColorList[tBub.colorSubType - 1];
						break;
					//色変更
					case (int)Bubble.BubbleType.ChangeColorRound:
						go = eraseEffectList[11];
						break;
					}

					//どれにも当てはまらなかったら
					if(go == null){
						// Any type not matched above, so Rotate and the higher types without a
						// case, uses slot 12.
						go = eraseEffectList[12];
					}

					//ドロップ用のゲームオブジェ生成
					GameObject go2 = Instantiate(go) as GameObject;
					//一応親を出現場所にWA制セット
					go2.transform.SetParent(go.transform.parent);
					go2.transform.localScale = go.transform.localScale;
					go2.transform.position = go.transform.position;
					go2.transform.localEulerAngles = go.transform.localEulerAngles;
					go2.gameObject.SetActive(true);

					//消す
					go2.gameObject.SetActive(false);

					//リリーフエフェクトを記録
					tBub.releifEffectTemp = go2;
					tBub.releifEffectType = tBub.Type;
				}
			}
		}
	}

	//スコアカウント
	private void ScoreCount(){
		//差分に応じて加算量も変える
		float temp = ((float)score - (float)scoreAdd) / 10;
		// Moves scoreAdd a tenth of the gap toward score per call, at least 1; with score 1000 and
		// scoreAdd 0 it shows 100, then 190, and steps by 1 once the gap is under 20. If scoreAdd
		// is above score, the step is 1 and the clamp snaps it down to score.
		if(temp < 1){
			temp = 1;
		}
		//数値をUPさせとく
		scoreAdd += (int)temp;
		//超えてしまったら
		if(scoreAdd > score){
			//補正
			scoreAdd = score;
		}
		//表示にも反映させておく
		scoreUILabel.text = "" + scoreAdd.ToString();	
	}

	//目標数字更新
	private void TargetCount(){
		//目標スコアが設定してあったら
		if(clearDropMax > 0){	
			//現在の数字のついたゲームオーバーテキストを表示する
			clearNumUILabel.text = clearDropNow.ToString() + "/" + clearDropMax.ToString();
		}

		//目標スコアが設定してあったら
		if(clearColorMax > 0){	
			//現在の数字のついたゲームオーバーテキストを表示する
			clearNumUILabel.text = clearColorNow.ToString() + "/" + clearColorMax.ToString();
		}

		//目標スコアが設定してあったら
		if(clearRotateMax > 0){	
			//現在の数字のついたゲームオーバーテキストを表示する
			clearNumUILabel.text = clearRotateNow.ToString() + "/" + clearRotateMax.ToString();
		}

		//目標スコアが設定してあったら
		if(clearGrowthMax > 0){	
			//現在の数字のついたゲームオーバーテキストを表示する
			clearNumUILabel.text = clearGrowthNow.ToString() + "/" + clearGrowthMax.ToString();
		}
	}

	//クリアスコアのスコアカウント
	private void ClearScoreCount(){
		//クリアダイヤログが消えてたら
		if(!clearDialog.activeSelf){
			//処理を終わる
			return;
		}

		//クリアスコア加算タイマーを減らす
		clearScoreTimer -= Time.deltaTime;
		//タイマーが終わってなかったら
		if(clearScoreTimer > 0){
			//処理を終わる
			return;
		}

		//差分に応じて加算量も変える
		float temp = ((float)score - (float)clearScoreNow) / 5;
		// Steps a fifth of the gap per call, at least 1, and only once clearScoreTimer has run
		// out; with score 500 and clearScoreNow 0 it shows 100, then 180, then 244, and the clamp
		// keeps it from passing score.
		if(temp < 1){
			temp = 1;
		}
		//数値をUPさせとく
		clearScoreNow += (int)temp;
		//超えてしまったら
		if(clearScoreNow > score){
			//補正
			clearScoreNow = score;
		}
		//表示にも反映させておく
		clearScoreUILabel.text = "" + clearScoreNow.ToString();	
	}

	//スターゲージの初期化
	private void StarGaugeSetFirst(){
		//ゲージを初期化
		starGauge = 0;
		//ゲージのカウント用変数
		starGaugeNow = 0;
		//ゲージの反映
		starGaugeUISprite.fillAmount = starGaugeNow;
		//星ゲージ一個目取得
		starGaugeStar1Get.gameObject.SetActive(true);
		//星ゲージ二個目取得
		starGaugeStar2Get.gameObject.SetActive(false);
		//星ゲージ三個目取得
		starGaugeStar3Get.gameObject.SetActive(false);
		//星の座標位置を修正
		Vector3 v = starGaugeStar2.transform.localPosition;
		// Places the second star marker along the gauge in proportion to its threshold; with
		// StarGaugeMax 400, Star2 3000 and Star3 6000 it goes to x 200.
		float starX = StarGaugeMax * StageBubble.Star2 / StageBubble.Star3;
		//反映させる
		starGaugeStar2.transform.localPosition = new Vector3(starX, v.y, v.z);
	}

	//スターゲージのチェック
	private void StarGaugeCheck(){
		//ゲージ増加量計算
		starGauge = (float)score / (float)StageBubble.Star3;
		//徐々に数値を増やしてく
		starGaugeNow += 0.01f;
		//超えなかったら
		if(starGaugeNow > starGauge){
			// starGauge is score/Star3, so 1.0 means the third-star score; the shown fill rises by
			// 0.01 per call up to that value, so filling from 0 to 1 takes 100 calls.
			starGaugeNow = starGauge;
		}

		//ゲージを反映
		starGaugeUISprite.fillAmount = starGaugeNow;

		//星2個目ゲット出来ていないなら
		if(!star2Got){
			//星を2個目ゲット出来てるなら
			if(starGauge >= (float)StageBubble.Star2 / (float)StageBubble.Star3){
				//星2個目ゲット報告
				star2Got = true;

				//パーティクルがオフなら
				if(!logoEffectList[8].gameObject.activeSelf){
					//演出開始
					logoEffectList[8].gameObject.SetActive(true);
				}
			}
		}

		//星3個目ゲット出来ていないなら
		if(!star3Got){
			//星を3個目ゲット出来てるなら
			if(starGauge >= (float)StageBubble.Star3 / (float)score){
				//星3個目ゲット報告
				star3Got = true;

				//パーティクルがオフなら
				if(!logoEffectList[8].gameObject.activeSelf){
					//演出開始
					logoEffectList[8].gameObject.SetActive(true);
				}
			}
		}

		//ゲージ増加量が星2つのねだんより大きかったら
		if(starGaugeNow >= (float)StageBubble.Star2 / (float)StageBubble.Star3){
			// With Star2 3000 and Star3 6000, the second star icon appears when the shown fill
			// reaches 0.5.
			starGaugeStar2Get.gameObject.SetActive(true);
		}
		
		//ゲージ増加量が星3つのねだんより大きかったら
		if(starGaugeNow >= 1){
			// The third star icon appears only once the shown fill is full.
			starGaugeStar3Get.gameObject.SetActive(true);
		}
	}

	//アイテムボタンのリロード
	private void ItemButtonReflesh(){
		//UIを更新
		itemPenetrationNumUILabel.text = ItemPenetrationHave.ToString();
		
		//UIを更新
		itemColorChangeNumUILabel.text = ItemColorChangeHave.ToString();
		
		//UIを更新
		itemAlmightyNumUILabel.text = ItemAlmightyHave.ToString();

		// Price labels are prefixed with "x"; below, each price label's parent is shown only when
		// that item's count is 0.
		itemPenetrationPriceUILabel.text = "x" + ItemPenetrationPrice.ToString();
		
		itemColorChangePriceUILabel.text = "x" + ItemColorChangePrice.ToString();
		
		itemAlmightyPriceUILabel.text = "x" + ItemAlmightyPrice.ToString();
		
		//個数が一個以上だったら
		if(ItemPenetrationHave > 0){
			//補充するボタンを隠す
   			itemPenetrationPriceUILabel.transform.parent.gameObject.SetActive(false);
		//0個だったら
		}else{
			//補充するボタンを出現させる
			itemPenetrationPriceUILabel.transform.parent.gameObject.SetActive(true);	
		}

		//個数が一個以上だったら
		if(ItemColorChangeHave > 0){
			//補充するボタンを隠す
   			itemColorChangePriceUILabel.transform.parent.gameObject.SetActive(false);
		//0個だったら
		}else{
			//補充するボタンを出現させる
			itemColorChangePriceUILabel.transform.parent.gameObject.SetActive(true);	
		}

		//個数が一個以上だったら
		if(ItemAlmightyHave > 0){
			//補充するボタンを隠す
   			itemAlmightyPriceUILabel.transform.parent.gameObject.SetActive(false);
		//0個だったら
		}else{
			//補充するボタンを出現させる
			itemAlmightyPriceUILabel.transform.parent.gameObject.SetActive(true);	
		}
	}

	//マップ生成
	private void MapGenerate(){
		//マップの情報を行ごとに分割
		string[] v = StageBubble.MapResource[StageNumber].Split(";"[0]);
		//マップリスト初期化
		mapData = new List<string>();
		//行を順に見てく
		for(int i = 0, max = v.Length; i < max; i++){
			//文字が入ってなかったら
			if(v[i] == null){
				//繰り返しやめて次行く
				continue;
			}
			//まとめたやつを保存しておく
			mapData.Add(v[i]);
		}
		
		//マップサイズに反映してく
		mapSizeY = mapData.Count;

		//普通じゃなかったら(オセロなど)
		if(StageType != 0){
			//横幅反映
			mapSizeX = 21;
		//普通だったら
		}else{
			//横幅反映
			mapSizeX = 11;
		}

		//位置調整用
		int plus = 0;

		//行ごとにバブルを生成
		for(int i = 0, max = mapData.Count; i < max; i++){
			// Holds one row of bubbles, empty cells included, so list indices line up with
			// columns.
			List<Bubble> tempList = new List<Bubble>();
			// Counts the visible bubbles in this row; an all-empty row adds 1 to plus, which
			// lowers moveActivePosition.
			int tempCount = 0;
			//各行を配列にして取得
			string[] temp = mapData[i].Split("."[0]);
			//リレー開始！
			for(int j = 0, jMax = temp.Length; j < jMax; j++){
				//ポジション分加算
				float pos = 20.5f;

				//偶数だったら
				if(i % 2 == 1){
					//最後だったら
					if(j >= mapSizeX - 1){
						//処理をしない
						continue;
					}
				//奇数だったら
				}else{
					// Rows with even index start at offset 0 and rows with odd index are shifted
					// by 20.5 to form the staggered layout; extra cells on odd rows at column
					// mapSizeX-1 or beyond are ignored.
					pos = 0;
				}

				//バブルを作る
				Bubble bubBase = Instantiate(bubble) as Bubble;
				//親を指定　※んなんで自動でWA制で入るんやで
				bubBase.transform.SetParent(bubble.transform.parent);
				//スケールをWA制で調整
				bubBase.transform.localScale = bubble.transform.localScale;

				//Othelloじゃなかったら
				if(StageType != 1){
					//ポジションを指定
					bubBase.transform.localPosition = new Vector3(bubble.transform.localPosition.x + j * RangeX + pos, bubble.transform.localPosition.y - i * RangeY , bubble.transform.localPosition.z);
				//Othelloだったら
				}else{
					//位置調整
					bubBase.transform.localPosition = new Vector3(bubble.transform.localPosition.x + j * RangeX + pos - 205, bubble.transform.localPosition.y - i * RangeY + 180 , bubble.transform.localPosition.z);
				}

				//バブルのタイプを決定
				int bubType = BubbleTypeSet(bubBase, temp[j].ToString(), j, i);
				//バブルのギミックを決定
				GimmickTypeSet(bubBase, temp[j].ToString());

				//クリアドロップだったら
				if(bubBase.BubType == Bubble.BubbleType.ClearDrop){
					//ナイトだったら
					if(bubBase.clearDropType == 2){
						//サイズを小さく
						bubBase.uiSprite.SetDimensions(115, 115);	
					//スケルトンだったら
					}else if(bubBase.clearDropType == 3){
						//サイズを小さく
						bubBase.uiSprite.SetDimensions(120, 120);	
					}
				}

				//何もない場所じゃなかったら
				if(bubType != 0){
					//バブルを見えるようにする
					bubBase.gameObject.SetActive(true);
					//バブルを出した数を増やす
					tempCount++;

					//ノーマル演出生成
					NormalEffectSet(bubBase);
				//何もない場所だったら
				}else{
					//バブルはみえないように
					bubBase.gameObject.SetActive(false);
					//ないフラグを起こす
					bubBase.noneFlg = true;
				}

				//回転バブルだったら
				if(bubType == (int)Bubble.BubbleType.Rotate){
					//回転バブルの位置を記録する
					rotateBubbleY = i;
					// If the map holds several Rotate cells, the last one read is the one kept.
					rotateBubbleX = j;
					rotateParentBubble = bubBase;
				}
				// Every cell is added, hidden ones too; after this, on normal stages, odd rows get
				// a kinematic rigidbody and a side dummy placed one RangeX outside at columns 0
				// and mapSizeX-2, but only where the bubble had no rigidbody.
				tempList.Add(bubBase);

				//サイドダマには特殊な設定が必要なので
				if(StageType == 0){
					//偶数列だったら
					if(i % 2 == 1){
						//端っこだったら
						if(j == 0 || j == mapSizeX - 2){
							//一度Rigitbodyを取得
							Rigidbody rigidbody = bubBase.rigidbody;
							//取得が出来ていなかったら
							if(rigidbody == null){
								//バブルにRigitbodyをコンポーネントする
								bubBase.rigidbody = bubBase.gameObject.AddComponent<Rigidbody>();
								//取得
								rigidbody = bubBase.rigidbody;
								//重力無効
								rigidbody.useGravity = false;
								//手元でコントロールするように
								rigidbody.isKinematic = true;
								//サイドダマを生成する
								GameObject sideDummyTemp = Instantiate(sideDummy) as GameObject;
								//親を指定　※んなんで自動でWA制で入るんやで
								sideDummyTemp.transform.SetParent(bubBase.transform);
								//スケールをWA制で調整
								sideDummyTemp.transform.localScale = sideDummy.transform.localScale;
								//位置を初期化
								sideDummyTemp.transform.position = bubBase.transform.position;
								//ローカルポジションをコピー
								Vector3 lo = sideDummyTemp.transform.localPosition;
								//一番左だったら
								if(j == 0){
									//ダマを左に持ってく
									sideDummyTemp.transform.localPosition = new Vector3(lo.x - RangeX, lo.y, lo.z);
								//一番右だったら
								}else{
									//ダマを右に持ってく
									sideDummyTemp.transform.localPosition = new Vector3(lo.x + RangeX, lo.y, lo.z);
								}
								//見えるように
								sideDummyTemp.gameObject.SetActive(true);
							}
						}
					}
				}
				
			}
			//バブルリストに追加
			bubbleList.Add(tempList);

			//バブルが一個も出ていない列だったら
			if(tempCount == 0){
				//順番変更
				plus++;
			}
		//次へ
		}

		//可変列幅を出すための数式
		moveActivePosition = mapSizeY - plus;
		//カウント用
		positionCount = moveActivePosition;

		//クリアドロップ用処理
		for(int i1 = 0, i2 = bubbleList.Count; i1 < i2; i1++){
			// Runs after all rows exist, because the clear-drop and growth setup looks at row y+1.
			for(int j1 = 0, j2 = mapSizeX; j1 < j2; j1++){
				if(i1 % 2 == 1 && j1 >= mapSizeX - 1){
					continue;
				}

				//収まる領域にナイトがいたら
				ClearDropSubSet2(j1, i1);

				//収まる領域にスケルトンがいたら
				ClearDropSubSet3(j1, i1);

				//収まる領域に成長がいたら
				ClearGrowthSubSet(j1, i1);
			}
		}
		

		//オセロの時は
		if(StageType == 1){
			//適切な場所にくっ付ける
			for(int i1 = 0, i2 = bubbleList.Count; i1 < i2; i1++){
				// On Othello stages every non-rotate cell is parented to the recorded rotate
				// bubble, so turning that bubble turns the whole grid.
				for(int j1 = 0, j2 = mapSizeX; j1 < j2; j1++){
					if(i1 % 2 == 1 && j1 >= mapSizeX - 1){
						continue;
					}

					//回転じゃなかったら
					if(bubbleList[i1][j1].BubType != Bubble.BubbleType.Rotate){
						//回転爆弾の子に入れる
						bubbleList[i1][j1].transform.SetParent(bubbleList[rotateBubbleY][rotateBubbleX].transform);
					//回転だったら
					}else{
						//通常のエフェクトを生成する
						GameObject go = Instantiate(rotateNormalEffect) as GameObject;
						//一応親を出現場所にWA制セット
						go.transform.SetParent(rotateNormalEffect.transform.parent);
						// The clone replaces rotateNormalEffect, and its particles join
						// particleObjectList.
						go.transform.localScale = rotateNormalEffect.transform.localScale;
						go.transform.position = bubbleList[i1][j1].transform.position;
						//見えるように
						go.gameObject.SetActive(true);
						//移し替える
						rotateNormalEffect = go;
						//リストに追加
						particleObjectList.Add(go.GetComponent<EffectParticleSet>().particles);
					}
				}
			}
			//Rigitbodyを取得
			Rigidbody rigidbody = bubbleList[rotateBubbleY][rotateBubbleX].rigidbody;
			//取得が出来ていなかったら
			if(rigidbody == null){
				//バブルにRigitbodyをコンポーネントする
				bubbleList[rotateBubbleY][rotateBubbleX].rigidbody = bubbleList[rotateBubbleY][rotateBubbleX].gameObject.AddComponent<Rigidbody>();
				//取得
				rigidbody = bubbleList[rotateBubbleY][rotateBubbleX].rigidbody;
				//重力無効
				rigidbody.useGravity = false;
				// 抵抗を与えることで　回転停止時の、挙動を安定化。
		        rigidbody.angularDrag = 2.0f;
		        // 回転の制御
		        rigidbody.constraints = RigidbodyConstraints.FreezePosition | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY;
			}

			//位置を取得しておく
			rotateVecKeep = bubbleList[rotateBubbleY][rotateBubbleX].transform.position;

			//最後の雷発射
			rotateThunder.SetActive(true);
		}

		//最初のリリーフのみ特殊な対応が必要なので
		FirstReliefObject();
	}

	//バブルのタイプを決める
	private int BubbleTypeSet(Bubble b, string t, int x, int y){
		// The first character picks the type, and unknown characters keep the default of 1; the
		// returned value decides visibility and rotate tracking in MapGenerate.
		int i = 1;

		//マップから色情報を取得
		switch(t[0].ToString()){
		//&記号がついてたら
		case "&":
			//色ランダム
			i = Random.Range(1, (int)Bubble.BubbleType.Orange); 
			// Unity's integer Random.Range excludes its upper bound, so this gives 1 to Orange-1.
			break;
		//@記号がついてたら
		case "@":
			//赤固定
			i = (int)Bubble.BubbleType.Red;
			break;
		case "0":
			i = (int)Bubble.BubbleType.None; 
			break;
		case "1":
			i = (int)Bubble.BubbleType.Red; 
			break;
		case "2":
			i = (int)Bubble.BubbleType.Green; 
			break;
		case "3":
			i = (int)Bubble.BubbleType.Blue; 
			break;
		case "4":
			i = (int)Bubble.BubbleType.Yellow; 
			break;
		case "5":
			i = (int)Bubble.BubbleType.Purple; 
			break;
		case "6":
			i = (int)Bubble.BubbleType.Orange;
			break;
		case "7":
			i = (int)Bubble.BubbleType.Block;
			break;    
		case "8":
			i = (int)Bubble.BubbleType.Daiamond;
			break;    
		case "9":
			i = (int)Bubble.BubbleType.Rainbow;
			break;  
		case "f":
			i = (int)Bubble.BubbleType.BreakRound;
			break;
		case "z":
			i = (int)Bubble.BubbleType.BreakSideAll;
			break;
		case "d":
			i = (int)Bubble.BubbleType.HitBreak;
			break;
		case "e":
			i = (int)Bubble.BubbleType.EnduranceAll;
			break;
		case "g":
			i = (int)Bubble.BubbleType.EnduranceColor;
			break;
		case "h":
			i = (int)Bubble.BubbleType.EnduranceColor;
			break;
		// Needs a second character, which t[1] reads; '1' selects InfectionAll and anything else
		// selects Infection.
		case "n":
			//2文字目で種類を分ける
			//1だったら
			if(t[1].ToString() == "1"){
				//全体伝染
				i = (int)Bubble.BubbleType.InfectionAll;
			//それ以外だったら
			}else{
				//伝染
				i = (int)Bubble.BubbleType.Infection;
			}
			break;
		case "i":
			i = (int)Bubble.BubbleType.ChangeColorRound;
			break;
		case "l":
			i = (int)Bubble.BubbleType.Adhesion;
			break;
		case "a":
			//何消す画像を変える
			clearUISprite.spriteName = clearRotateSprite.name;
			//何消すの数を増やす
			clearRotateMax++;
			//回転色に
			i = (int)Bubble.BubbleType.Rotate;
			//何消すは回転
			clearTypeTemp = 3;
			break;
		case "b":
			//何消す画像を変える
			clearUISprite.spriteName = clearDropSprite.name;
			//何消すの数を増やす
			clearDropMax++;
			//何消すはドロップ
			i = (int)Bubble.BubbleType.ClearDrop;
			break;
		case "c":
			//何消す画像を変える
			clearUISprite.spriteName = clearColorSprite.name;
			//何消すの数を増やす
			clearColorMax++;
			//何消すは同色
			i = (int)Bubble.BubbleType.ClearColor;
			break;
		case "j":
			//何消す画像を変える
			clearUISprite.spriteName = clearGrowthSprite.name;
			//何消すの数を増やす
			clearGrowthMax++;
			//何消すは成長
			i = (int)Bubble.BubbleType.ClearGrowth;
			break;
		case "}":
			//氷
			i = (int)Bubble.BubbleType.Ice;
			// 'g' and 'h' both map to EnduranceColor here, and GimmickTypeSet tells them apart by
			// hit points.
			break;
		}
		//バブルの設定
		b.Initilize(bubbleSpriteList[i], i, x, y);
		//バブルブーストで必要
		return i;
	}

	//特殊ギミックも指定
	private int GimmickTypeSet(Bubble b, string t){
		// Returns 1 for every input.
		int i = 1;
		int levelInt = 1;
		//2文字目があったら段階として取得
		if(t.Length > 1){
			// The second character must be a digit or int.Parse throws; "d3" gives levelInt 3 and
			// so index 2 in the 1-based sprite lists below.
			levelInt = int.Parse(t[1].ToString());
		}

		//マップから色情報を取得
		switch(t[0].ToString()){
		//d型だったら
		case "d":
			b.InitializeGimmick(bubbleSpriteHitBreakList[levelInt - 1], levelInt, 0);
			break;
		//f型だったら
		case "f":
			// 'f' keeps the bubble's own type sprite and passes the level as the third argument.
			b.InitializeGimmick(bubbleSpriteList[b.Type], 0, levelInt);
			break;
		//e型だったら
		case "e":
			//二段階目の色をセットする
			b.InitializeGimmick(bubbleSpriteAllList[levelInt - 1], levelInt, 0);
			break;
		//g型だったら
		case "g":
			//二段階目の色をセットする
			b.InitializeGimmick(bubbleSpriteColorHp1List[levelInt - 1], 1, levelInt);
			// 'g' sets 1 as the second argument and 'h' below sets 2; both index by the level.
			break;
		//h型だったら
		case "h":
			//二段階目の色をセットする
			b.InitializeGimmick(bubbleSpriteColorHp2List[levelInt - 1], 2, levelInt);
			break;
		//i型だったら
		case "i":

			//子供として挿入
			GameObject go = Instantiate(colorChangeMark) as GameObject;
			//親を指定　※んなんで自動でWA制で入るんやで
			go.transform.SetParent(b.transform);
			//スケールをWA制で調整
			go.transform.localScale = colorChangeMark.transform.localScale;
			//位置を初期化
			go.transform.localPosition = Vector3.zero;
			go.transform.localEulerAngles = colorChangeMark.transform.localEulerAngles;
			go.SetActive(true);

			// 'i' and 'l' attach a mark and pick a random colour from 1 to Orange-1.
			int tempColor = 0;
			//色をランダムに
			tempColor = Random.Range(1, (int)Bubble.BubbleType.Orange);
			//バブルの設定
			b.InitializeGimmick(bubbleSpriteList[tempColor], 0, tempColor);
			break;
		//l型だったら
		case "l":

			//子供として挿入
			GameObject go2 = Instantiate(adhesionMark) as GameObject;
			//親を指定　※んなんで自動でWA制で入るんやで
			go2.transform.SetParent(b.transform);
			//スケールをWA制で調整
			go2.transform.localScale = adhesionMark.transform.localScale;
			//位置を初期化
			go2.transform.localPosition = Vector3.zero;
			go2.transform.localEulerAngles = adhesionMark.transform.localEulerAngles;
			go2.SetActive(true);

			// Reuses tempColor from the 'i' section, since all switch sections share one scope.
			tempColor = 0;
			//色をランダムに
			tempColor = Random.Range(1, (int)Bubble.BubbleType.Orange);
			//バブルの設定
			b.InitializeGimmick(bubbleSpriteList[tempColor], 0, tempColor);
			break;
		//b型だったら
		case "b":
			//バブルの設定
			b.InitializeGimmick(bubbleSpriteClearDropList[levelInt - 1], 0, 0);
			//クリア条件を変える
			clearConditionSpriteTemp = bubbleSpriteClearDropList[levelInt - 1];
			//クリアドロップ消す数を記録
			b.clearDropType = levelInt;
			//クリアドロップ
			clearTypeTemp = 1;

			//アイコンを指定
			GameObject go3 = Instantiate(clearDropGameObjectList[b.clearDropType - 1]) as GameObject;
			//親を指定　※んなんで自動でWA制で入るんやで
			go3.transform.SetParent(b.transform);
			//スケールをWA制で調整
			go3.transform.localScale = clearDropGameObjectList[b.clearDropType - 1].transform.localScale;
			//位置を初期化
			go3.transform.position = b.transform.position;
			// The icon template is chosen by clearDropType - 1, matching the 1-based level.
			go3.transform.localEulerAngles = clearDropGameObjectList[b.clearDropType - 1].transform.localEulerAngles;
			go3.gameObject.SetActive(true);
			break;
		//c型だったら
		case "c":
			//バブルの設定
			b.InitializeGimmick(bubbleSpriteClearColorList[levelInt - 1], 0, levelInt);
			//クリア条件を変える
			clearConditionSpriteTemp = bubbleSpriteClearColorList[levelInt - 1];
			//クリアドロップ
			clearTypeTemp = 2;
			// clearTypeTemp records the last clear kind read: 1 drop, 2 colour, 3 rotate, 4
			// growth.
			break;
		//j型だったら
		case "j":
			//バブルの設定
			b.InitializeGimmick(bubbleSpriteClearGrowthList[levelInt - 1], 0, levelInt);
			//クリア条件を変える
			clearConditionSpriteTemp = bubbleSpriteClearGrowthList[levelInt - 1];
			//クリア成長
			clearTypeTemp = 4;
			//クリアUIを追加
			UISprite us = Instantiate(clearGrowthUISprite) as UISprite;
			//バブルの子に入れる
			us.transform.SetParent(b.transform);
			//バブルと大きさ同じに
			us.transform.localScale = b.transform.localScale;
			//位置をリセットしてピタッとくっつける
			us.transform.localPosition = Vector3.zero;
			//回転をリセットしてピタッとくっつける
			us.transform.localEulerAngles = b.transform.localEulerAngles;
			//数字を変える
			us.spriteName = bubbleSpriteClearGrowthList[levelInt - 1].name;
			//オンにする
			us.gameObject.SetActive(true);
			// The growth overlay copies the bubble's scale and rotation, and its sprite follows
			// the level.
			break;
		}
		//バブルブーストで必要
		return i;
	}

	//ナイトのクリアドロップの下の領域を設定する
	private void ClearDropSubSet2(int x, int y){
		//ナイトのクリアドロップじゃなかったら
		if(bubbleList[y][x].BubType != Bubble.BubbleType.ClearDrop || bubbleList[y][x].clearDropType != 2){
			//処理を終わる
			return;
		}
		//クリアドロップのインデックスを作る
		clearDropBubbleSubList.Add(new List<Bubble>());

		//クリアドロップにインデックスを付与する
		bubbleList[y][x].clearDropIndex = clearDropIndex;

		//偶数列だったら
		if(y % 2 == 1){
			//エリア内だったら
			if(RangeOnlyCheck(x + 1, y + 1, mapSizeX)){
				//サブセット実行
				ClearDropSubSetSub(x + 1, y + 1);
			}
			//エリア内だったら
			if(RangeOnlyCheck(x, y + 1, mapSizeX)){
				//サブセット実行
				ClearDropSubSetSub(x, y + 1);
			}
		//奇数列だったら
		}else{
			//エリア内だったら
			if(RangeOnlyCheck(x, y + 1, mapSizeX - 1)){
				//サブセット実行
				ClearDropSubSetSub(x, y + 1);
			}
			//エリア内だったら
			if(RangeOnlyCheck(x - 1, y + 1, mapSizeX - 1)){
				//サブセット実行
				ClearDropSubSetSub(x - 1, y + 1);
			}
		}

		//インデックスを加算
		clearDropIndex++;
	}
}
