/*
 * Resolves each landed shot on a grid held as rows of Bubble cells, where odd rows hold one cell
 * fewer and noneFlg marks an empty cell. HitTop places the shot bubble, DeleteBubbleCheck and
 * DeleteRangeCheck flood-fill matching neighbours by setting deleteCheckFlg and counting
 * sameCount, and BubbleHitCall then erases the marked cells and drops unattached ones through
 * NewDropBubbleSet. BubbleHitCall also scores the shot, updates combo, skill gauge and item
 * counts, and checks clear and game-over. It then clears the per-shot flags. generateX and
 * generateY carry the landed cell from HitTop through BubbleHitCall, which copies them to xKeep
 * and yKeep and resets them to 0. PenetrateBubble erases single cells for a penetrating shot and
 * leaves its counts to be scored by the next BubbleHitCall.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using UnityEngine.UI;
using LitJson;

public partial class BubbleManager : MonoBehaviour {

	/// <summary>
	/// Runs at the end of HitTop and relies on the deleteCheckFlg marks and the sameCount left by
	/// DeleteBubbleCheck. It also uses generateX and generateY, so it must not run before a landing
	/// cell is chosen.
	/// </summary>
	void BubbleHitCall()
	{
		if (skillSetFlg)
		{
			SkillAct();
		}
		
		//消えるシークエンス開始
		if (sameCount >= 2 || shootBubbleTemp.almightyFlg)
		{
			// sameCount counts only the neighbours that DeleteRangeCheck marked, not the landed
			// bubble itself, so sameCount >= 2 means at least three connected matches. For
			// example, a red landing next to one red gives sameCount 1, nothing is erased here,
			// and the marks are cleared in the final pass.
			for (int i = 0; i < bubbleList.Count; i++)
			{
				for (int n = 0; n < mapSizeX; n++)
				{
					// Odd rows are one cell shorter, so their last column (index mapSizeX - 1) is
					// not a real cell and every grid loop skips it.
					if ((i % 2 == 1)&&(n >= mapSizeX - 1))
					{
						continue;
					}
					if (bubbleList[i][n].noneFlg)
					{
						continue;
					}
					if (bubbleList[i][n].deleteCheckFlg)
					{
						if (moStartTime < 0.2f)
						{
							moStartTime = 0.5f;
						}

						bubbleList[i][n].sphereCollider.enabled = false;
						// The Bubble object stays in bubbleList and only its noneFlg changes;
						// every later pass treats a noneFlg cell as empty.
						bubbleList[i][n].noneFlg = true;

						GimmickCheckHitNew(n, i);

						sameEraseCount++;
						// ClearColor bubbles report their colorSubType instead of Type to the
						// gimmick check, since that is the colour they match by.
						if (bubbleList[i][n].BubType == Bubble.BubbleType.ClearColor)
						{
							GimmickCheckDeleteNow(n, i, bubbleList[i][n].colorSubType);
						}
						else
						{
							GimmickCheckDeleteNow(n, i, bubbleList[i][n].Type);
						}
						if(bubbleList[i][n].BubType == Bubble.BubbleType.ClearColor)
						{
							clearColorCount++;
							if(!logoEffectList[4].gameObject.activeSelf)
							{
								logoEffectList[4].gameObject.SetActive(true);
							}
							achieveClearColorCount++;
							MotionSet2();
						}
						// nonGimmickCt counts only cells erased by colour matching in this pass;
						// it alone decides below whether the combo grows or resets.
						nonGimmickCt++;

					}
				}
			}
		}

		for (int i = 0; i < bubbleList.Count; i++)
		{
			for (int n = 0; n < mapSizeX; n++)
			{
				if ((i % 2 == 1) && (n >= mapSizeX - 1))
				{
					continue;
				}
				if (bubbleList[i][n].noneFlg)
				{
					continue;
				}
				// Each occupied cell gets its own fresh list for InfectionCheckDelete.
				List<Bubble> nobubbleList = new List<Bubble>();
				InfectionCheckDelete(n, i, nobubbleList);
			}
		}
		//感染解除されたのでgimmickDeleteCheckFlgをチェック
		for (int i = 0; i < bubbleList.Count; i++)
		{
			for (int n = 0; n < mapSizeX; n++)
			{
				if ((i % 2 == 1) && (n >= mapSizeX - 1))
				{
					continue;
				}

				if (bubbleList[i][n].noneFlg)
				{
					continue;
				}
				// Cells flagged gimmickDeleteCheckFlg are erased here and added to sameEraseCount
				// for scoring, but not to nonGimmickCt, so they never extend the combo.
				if (bubbleList[i][n].gimmickDeleteCheckFlg)
				{

					if (moStartTime < 0.2f)
					{
						moStartTime = 0.5f;
					}

					bubbleList[i][n].sphereCollider.enabled = false;
					bubbleList[i][n].noneFlg = true;
					GimmickCheckHitNew(n, i);
					sameEraseCount++;
					if (bubbleList[i][n].BubType == Bubble.BubbleType.ClearColor)
					{
						clearColorCount++;
						if(!logoEffectList[4].gameObject.activeSelf)
						{
							logoEffectList[4].gameObject.SetActive(true);
						}
						achieveClearColorCount++;
						MotionSet2();
					}


				}
			}
		}

		// Attachment is computed only after both erase passes, so bubbles left hanging by either
		// pass fall in the same shot.
		NewDropBubbleSet();

		RotateAdd();

		//一時ギミック文言が消えた後のギミック文言を決める
		for (int i = 0; i < bubbleList.Count; i++)
		{
			for (int n = 0; n < mapSizeX; n++)
			{
				if ((i % 2 == 1) && (n >= mapSizeX - 1))
				{
					continue;
				}
				if (bubbleList[i][n].noneFlg)
				{
					continue;
				}
				// An Infection bubble sitting on the landed cell also gets a turn-end gimmick and
				// an appear effect, which is tracked in turnGimmickEffectEffectList.
				GimmickCheckAllAfter(n, i, bubbleList[i][n].Type);
				//ターン終わりの感染ギミックを一定後ギミック文言を設定
				if (bubbleList[i][n].BubType == Bubble.BubbleType.Infection && i == generateY && n == generateX)
				{
					TurnEndGimmickAdd(bubbleList[i][n].gameObject);
					GameObject turnGimmickEffect = Instantiate(infectionApperEffect);
					turnGimmickEffect.transform.SetParent(bubbleList[i][n].transform.parent);
					turnGimmickEffect.transform.localScale = infectionApperEffect.transform.localScale;
					turnGimmickEffect.transform.position = bubbleList[i][n].transform.position;
					turnGimmickEffect.SetActive(true);
					turnGimmickEffectEffectList.Add(turnGimmickEffect);
				}
			}
		}
		ClearGrowthNext();
		//この返答したギミック文言がなくなるかもしれない
		GimmickCheckHitNew(generateX, generateY);

		//コンボ計算します
		if (!EndFlg)
		{
			// A shot that erased nothing by colour resets the combo, and it also zeroes a partly
			// filled skill gauge; a gauge already at 1 or more is kept.
			if (nonGimmickCt == 0)//連鎖なし
			{
				comboCount = 0;
				comboUILabel.text = "0";
				comboObject.SetActive(false);
				if (skillGauge < 1)
				{
					skillGauge = 0;
					if (!skillSetFlg && motionNumber != 2)
					{
						CharacterMotionSet(1);
					}
				}
			}
			else//連鎖なのでコンボを伸ばしまーす
			{
				// sendComboCount keeps the highest combo reached so far.
				comboCount++;
				comboUILabel.text = comboCount.ToString();
				if (comboCount > sendComboCount)
				{
					sendComboCount = comboCount;
				}
				//ステージ7以降なら通常必殺ゲージアップ処理
				if (nonGimmickCt > 0 && StageNumber >= 7)
				{
					if (comboCount >= 2)
					{
						comboObject.SetActive(false);
						comboObject.SetActive(true);
					}

					if (comboCount >= 0)
					{
						//必殺ゲージアップ処理
						if (!skillSetFlg && skillOn)
						{
							if (skillGauge< 1)
							{
								// Switching the object off and on again restarts it even if it was
								// already active.
								skillGaugeMaxEffect.gameObject.SetActive(false);
								skillGaugeMaxEffect.gameObject.SetActive(true);
							}
							// Each erasing shot from stage 7 on adds 1/skillGaugeCount. With
							// skillGaugeCount 5, five erasing shots in a row fill the gauge, since
							// a miss in between zeroes it.
							skillGauge += 1.0f / skillGaugeCount;

						}
					}
				}
			}

		}
		if (skillGauge >= 1)
		{
			CharacterMotionSet(3);
		}

		//塊消えスコア
		ChainEffect(sameEraseCount + sameDropCount);

		// Each erased and each dropped bubble is worth 100. For example, 3 erased and 2 dropped
		// add 500, and ChainEffect receives 5.
		if (sameEraseCount > 0)
		{
			sameEraseScore = 100;
		}

		for (int i = 0; i < sameEraseCount; i++)
		{
			score += sameEraseScore;
		}

		// Both counters return to zero so the next shot starts fresh; counts that PenetrateBubble
		// and NewDropBubbleSet add before the next call are scored then.
		sameEraseCount = 0;
		//ドロップスコア
		if (sameDropCount > 0)
		{
			sameDropScore = 100;
		}

		for (int i = 0; i < sameDropCount; i++)
		{
			score += sameDropScore;
		}
		sameDropCount = 0;
		if (skillSetFlg)
		{

			SkillHitEffect();
		}

		//最後に残った玉のチェック
		RestBubbleCheck();
		//貫通玉の場合には貫通玉使用回数をへらす
		if (shootBubbleTemp.penetrateFlg)
		{

			// Item stocks stop at zero. A use is counted into sendPenetrate unless
			// itemIncentiveSendFlg is set, in which case that flag is consumed instead; penetrate
			// uses during a skill are not counted.
			if (ItemPenetrationHave > 0)
			{
				ItemPenetrationHave--;
			}

			if (!skillSetFlg)
			{
				if (itemIncentiveSendFlg==false)
				{
					sendPenetrate++;
				}
				else {
					itemIncentiveSendFlg = false;
				}
			}
		}

		//万能玉の場合
		if (shootBubbleTemp.almightyFlg)
		{
			if (ItemAlmightyHave > 0)
			{
				ItemAlmightyHave--;
			}

			if (itemIncentiveSendFlg == false)
			{
				sendAlmighty++;
			}
			else
			{
				itemIncentiveSendFlg = false;
			}
		}

		// The item buttons are refreshed first, then the shot object is destroyed and the queued
		// next bubble becomes the current shot.
		ItemButtonReflesh();
		//発射した玉を消す
		Destroy(shootBubbleTemp.gameObject);

		//次に発射する玉を選ぶ
		shootBubbleTemp = shootBubbleTempNext;

		//最終確定処理
		for (int i = 0; i < bubbleList.Count; i++)
		{
			// Every cell, empty ones included, goes back to layer 5 (Unity's UI layer) with its
			// collider enabled; only occupied cells reach the rotate-clear check and flag reset
			// below.
			for (int n = 0; n < mapSizeX; n++)
			{
				if ((i % 2 == 1) && (n >= mapSizeX - 1))
				{
					continue;
				}
				if (bubbleList[i][n].gameObject.layer != 5)
				{
					bubbleList[i][n].gameObject.layer = 5;
				}
				bubbleList[i][n].sphereCollider.enabled = true;

				if (bubbleList[i][n].noneFlg)
				{
					continue;
				}
				//クリア条件の回転玉消去
				if (ClearRotateCheckSub(n,i))
				{
					// A cell passing ClearRotateCheckSub counts toward the rotate goal and is
					// removed from the grid.
					clearRotateCount++;
					if(!logoEffectList[6].gameObject.activeSelf)
					{
						logoEffectList[6].gameObject.SetActive(true);
					}
					achieveClearRotateCount++;
					bubbleList[i][n].noneFlg = true;
					bubbleList[i][n].gameObject.SetActive(false);
					rotateNormalEffect.gameObject.SetActive(false);
				}

				// These per-shot flags must be cleared. A deleteCheckFlg left set would make
				// DeleteRangeCheck skip that cell on the next shot, and a stale dropFlg would
				// mislead NewDropBubbleSet.
				bubbleList[i][n].hitFlg = false;
				bubbleList[i][n].deleteCheckFlg = false;
				bubbleList[i][n].gimmickDeleteCheckFlg = false;
				bubbleList[i][n].dropFlg = false;
				bubbleList[i][n].hitPointCheck = false;
				bubbleList[i][n].itemColorChangeClickFlg = false;
				bubbleList[i][n].infectionCheck = false;
				bubbleList[i][n].invisible = false;
			}
		}

		shootFlg = false;
		hitBreakDropFlg = false;

		// positionCount ends as one past the lowest occupied row. For example, bubbles in rows 0
		// to 7 give 8, and an empty grid gives 0.
		positionCount = 0;
		for (int i = 0; i < bubbleList.Count; i++)
		{
			for (int n = 0; n < mapSizeX; n++)
			{
				if ((i % 2 == 1) && (n >= mapSizeX - 1))
				{
					continue;
				}
				if (bubbleList[i][n].noneFlg)
				{
					continue;
				}
				positionCount = i + 1;
			}
		}
		MoveStart();

		//クリア条件のドロップの玉の数
		if (!EndlessFlg)
		{
			// The stage clears when any goal with a nonzero maximum is reached; a maximum of 0
			// switches that goal off. The remaining moves become the finish moves shown on the
			// label.
			if ((clearDropMax > 0 && clearDropCount >= clearDropMax) || (clearColorMax > 0 && clearColorCount >= clearColorMax) || (clearRotateMax > 0 && clearRotateCount >= clearRotateMax) || (clearGrowthMax > 0 && clearGrowthCount >= clearGrowthMax))
			{
				ClearFlg = true;
				endStartTimer = 3;
				generateFinishMoves = moves;
				restFinishMoves = moves;
				movesUILabel.gameObject.SetActive(false);
				finishMovesUILabel.text = generateFinishMoves.ToString();
				finishMovesUILabel.gameObject.SetActive(true);
				//新回転玉クリア処理、bubbleの親は一つなので操作する対象はUI
				if (rotateParentBubble != null)
				{
					GameObject temp = Instantiate(rotateClearEffect);
					temp.transform.SetParent(rotateClearEffect.transform.parent);
					temp.transform.localScale = rotateClearEffect.transform.localScale;
					temp.transform.position = rotateNormalEffect.transform.position;
					temp.gameObject.SetActive(true);
					particleObjectList.Add(temp.GetComponent<EffectParticleSet>().particles);
				}
			}
			// Running out of moves loses only when the stage is not cleared and DeathMoves is
			// nonzero; DeathMoves 0 disables this loss.
			if (!ClearFlg && StageBubble.DeathMoves != 0 && moves <= 0)
			{
				GameOverFlg = true;
				endStartTimer = 1;
				BoostVideoCount++;
			}
		}

		//5手になったらプラス玉を表示する
		if (!plusBallFlg && moves == 5)
		{
			// plusBallFlg keeps the icon from being shown again once moves has passed 5.
			plusBallIcon.SetActive(true);
			plusBallFlg = true;
		}

		//回転玉アニメーション処理
		AnimationSet();
		reflectCount = 0;//跳ね返る回数
		// In stage type 0, a bubble landing at either end of an odd row (column 0 or 9) gets a
		// kinematic rigidbody and a sideDummy child shifted outward by RangeX. The cell (0,0) is
		// excluded, which is also the reset value of generateX and generateY. The null check means
		// the dummy is only added once per cell.
		if (StageType == 0)
		{
			if (generateX != 0 || generateY != 0)
			{
				if ((generateY % 2 == 1) && (generateX == 0 || generateX == 9))
				{
					Rigidbody rigid = bubbleList[generateY][generateX].rigidbody;
					if (rigid == null)
					{
						bubbleList[generateY][generateX].rigidbody = bubbleList[generateY][generateX].gameObject.AddComponent<Rigidbody>();
						rigid = bubbleList[generateY][generateX].rigidbody;
						rigid.useGravity = false;
						rigid.isKinematic = true;

						GameObject obj = Instantiate(sideDummy);
						obj.transform.SetParent(bubbleList[generateY][generateX].transform);
						obj.transform.localScale = sideDummy.transform.localScale;
						obj.transform.position = bubbleList[generateY][generateX].transform.position;
						Vector3 vecSub = obj.transform.localPosition;

						if (generateX == 0)
						{
							obj.transform.localPosition = new Vector3(vecSub.x - (float)RangeX, vecSub.y, vecSub.z);

						}
						else
						{
							obj.transform.localPosition = new Vector3(vecSub.x + (float)RangeX, vecSub.y, vecSub.z);
						}
						obj.gameObject.SetActive(true);
					}
				}
			}
		}

		// The landed cell is kept in xKeep and yKeep before generateX and generateY return to 0
		// for the next shot.
		xKeep = generateX;
		yKeep = generateY;
		generateX = 0;
		generateY = 0;

		// With no moves left, the launcher's parent object is hidden.
		if (moves == 0)
		{
			shootBubble.transform.parent.gameObject.SetActive(false);
		}
		if (skillSetFlg)
		{
			skillEndFlg = true;
			skillEndTimer = 2.0f;
		}
		// nonGimmickCt is reset so the next shot's combo decision starts at zero.
		nonGimmickCt = 0;
		GuideReset();
	}


	/// <summary>
	/// Places the shot bubble after it reaches the top row at column n, resolves matches and then
	/// hands off to BubbleHitCall.
	/// </summary>
	public void HitTop(int n)//最上段にヒットした時ｎは場所
	{
		Bubble bub = (Bubble)Instantiate(bubble);
		bub.transform.SetParent(bubble.transform.parent);
		bub.transform.localScale = bubble.transform.localScale;
		// Positions the new bubble n columns right of the template. For example, n = 3 puts it 3 *
		// RangeX to the right.
		bub.transform.localPosition = new Vector3(bubble.transform.localPosition.x + n * RangeX, bubble.transform.localPosition.y, bubble.transform.localPosition.z);
		int type = shootBubbleTemp.Type;
		// Types 10, 11 and 100 are stored in the grid as type 1.
		if(shootBubbleTemp.Type==10 || shootBubbleTemp.Type == 11 || shootBubbleTemp.Type == 100)
		{
			type = 1;
		}

		if (bubbleList[0][n].noneFlg)
		{
			// Type 100 places no bubble in an empty top cell but still records the cell as the
			// landing point.
			if (shootBubbleTemp.Type != 100)
			{
				bub.Initilize(bubbleSpriteList[type], type, n, 0);
				bub.gameObject.SetActive(true);
				bubbleList[0][n] = bub;
			}
			generateX = n;
			generateY = 0;
		}
		else
		{
			// If the top cell is taken, the shot snaps to the empty cell nearest to it in world
			// space; dTemp starts at 100 and shrinks with each closer empty cell found.
			int retX = 0;
			int retY = 0;
			float dTemp = 100;
			for (int i = 0; i < bubbleList.Count; i++)
			{
				for (int j = 0; j < mapSizeX; j++)
				{
					if ((i % 2 == 1) && (j >= mapSizeX - 1))
					{
						continue;
					}
					if (bubbleList[i][j].noneFlg)
					{
						if (Vector3.Distance(shootBubbleTemp.transform.position, bubbleList[i][j].transform.position) < dTemp)
						{
							retY = i;
							retX = j;
							dTemp = Vector3.Distance(shootBubbleTemp.transform.position, bubbleList[i][j].transform.position);
						}
					}
				}
			}
			bub.transform.localPosition = bubbleList[retY][retX].transform.localPosition;
			bub.Initilize(bubbleSpriteList[type], type, retX, retY);
			bub.gameObject.SetActive(true);
			bubbleList[retY][retX] = bub;
			generateX = retX;
			generateY = retY;
		}

		//貫通 or スキル発射時は消えが確定する
		if (shootBubbleTemp.penetrateFlg || skillSetFlg)
		{
			// Pre-marking the landed bubble means DeleteBubbleCheck will not spawn its erase
			// effect, because that only happens for an unmarked cell.
			bub.deleteCheckFlg = true;
		}

		// sameCount restarts for this shot; during a skill the flood fill is skipped, so it stays
		// 0.
		sameCount = 0;
		//スキル中は発動させない
		if (!skillSetFlg)
		{
			DeleteBubbleCheck(generateX, generateY, shootBubbleTemp.almightyFlg);
		}
		// The order matters: matches are marked first, gimmicks are checked on the landed cell
		// next, and BubbleHitCall then erases and drops.
		GimmickCheckHitAfter(generateX, generateY);
		BubbleHitCall();
	}

	/// <summary>
	/// Removes the single cell (x, y) that a penetrating shot passes through, if
	/// BreakCheckBreakRound allows it. It then erases any cells flagged gimmickDeleteCheckFlg,
	/// adding to sameEraseCount without scoring.
	/// </summary>
	public void PenetrateBubble(int x, int y)
	{
		//左右ガードのレイヤーをもとにもどしとく、レーザーの命令で変更していると思う
		for (int i = 0; i < bubbleList.Count; i++)
		{
			for (int j = 0; j < mapSizeX; j++)
			{
				if ((i % 2 == 1) && (j >= mapSizeX - 1))
				{
					continue;
				}
				// Every cell gets its collider re-enabled and layer 5 restored before the break
				// check.
				bubbleList[i][j].sphereCollider.enabled = true;//一旦追加
				if (bubbleList[i][j].gameObject.layer != 5)
				{
					bubbleList[i][j].gameObject.layer = 5;
				}
			}
		}
		rotateHitParentBubble = null;

		//感染解除後にアニメーションで発動する
		//まずは今打ち出されたマスのデータをリセットしとく
		if (!bubbleList[y][x].noneFlg && bubbleList[y][x].BreakCheckBreakRound())
		{
			RoundBreakCheck(x, y);
			BreakSideAllCheck(x, y);

			if (bubbleList[y][x].BubType == Bubble.BubbleType.ClearColor)
			{
				clearColorCount++;
				if(!logoEffectList[4].gameObject.activeSelf)
				{
					logoEffectList[4].gameObject.SetActive(true);
				}
				achieveClearColorCount++;
				MotionSet2();
			}

			//消えるバブル
			EraseBubble bubErase = (EraseBubble)Instantiate(eraseOriginal);
			bubErase.transform.SetParent(eraseOriginal.transform.parent);
			bubErase.transform.localScale = eraseOriginal.transform.localScale;
			bubErase.transform.position = eraseOriginal.transform.position;
			bubErase.Initialize(x, y, bubbleList[y][x].Type, bubbleList[y][x].colorSubType, bubbleList[y][x].transform.position);
			eraseBubbleList.Add(bubErase);

			bubbleList[y][x].sphereCollider.enabled = false;
			bubbleList[y][x].noneFlg = true;
			sameEraseCount++;
			sameEraseScore = 100;
			// A drop pass runs right after the single erase so bubbles hanging from this cell fall
			// at once; their count waits in sameDropCount.
			NewDropBubbleSet();
		}


		//感染解除されたのでgimmickDeleteCheckFlgをチェック
		for (int i = 0; i < bubbleList.Count; i++)
		{
			for (int n = 0; n < mapSizeX; n++)
			{
				if ((i % 2 == 1) && (n >= mapSizeX - 1))
				{
					continue;
				}
				if (bubbleList[i][n].noneFlg)
				{
					continue;
				}
				if (bubbleList[i][n].gimmickDeleteCheckFlg)
				{
					bubbleList[i][n].sphereCollider.enabled = false;
					bubbleList[i][n].noneFlg = true;
					GimmickCheckHitNew(n, i);
					sameEraseCount++;
					if (bubbleList[i][n].BubType == Bubble.BubbleType.ClearColor)
					{
						clearColorCount++;
						if(!logoEffectList[4].gameObject.activeSelf)
						{
							logoEffectList[4].gameObject.SetActive(true);
						}
						achieveClearColorCount++;
						MotionSet2();
					}
				}
			}
		}

		GuideReset();
	}

	/// <summary>
	/// Flood fill from (x, y). Each neighbour that DeleteRangeCheck accepts is marked there and
	/// then recursed into; because marked cells are rejected, each cell is entered at most once and
	/// the recursion ends.
	/// </summary>
	void DeleteBubbleCheck(int x, int y, bool almighty)//消える玉判定
	{
		if (!bubbleList[y][x].deleteCheckFlg)
		{
			//消えるバブル
			EraseBubble bubErase = (EraseBubble)Instantiate(eraseOriginal);
			bubErase.transform.SetParent(eraseOriginal.transform.parent);
			bubErase.transform.localScale = eraseOriginal.transform.localScale;
			bubErase.transform.position = eraseOriginal.transform.position;
			bubErase.Initialize(x, y, bubbleList[y][x].Type, bubbleList[y][x].colorSubType, bubbleList[y][x].transform.position);
			eraseBubbleList.Add(bubErase);
		}

		// The cell is marked before its neighbours are checked, so no neighbour can lead back into
		// it.
		bubbleList[y][x].deleteCheckFlg = true;

		// Odd rows sit half a cell to the right, so they touch even-row columns x and x+1, while
		// even rows touch odd-row columns x-1 and x. The fifth argument is the target row's width:
		// mapSizeX for even rows and mapSizeX - 1 for odd rows.
		if (y % 2 == 1)
		{
			if (DeleteRangeCheck(x, y, x, y - 1, mapSizeX, almighty))
			{
				// Only the first call can pass almighty; recursion passes false, so an almighty
				// shot takes any direct neighbour, but spreading past it follows the colour rules.
				DeleteBubbleCheck(x, y - 1, false);
			}
			if (DeleteRangeCheck(x, y, x + 1, y - 1, mapSizeX, almighty))
			{
				DeleteBubbleCheck(x + 1, y - 1, false);
			}
			if (DeleteRangeCheck(x, y, x + 1, y, mapSizeX - 1, almighty))
			{
				DeleteBubbleCheck(x + 1, y, false);
			}
			if (DeleteRangeCheck(x, y, x + 1, y + 1, mapSizeX, almighty))
			{
				DeleteBubbleCheck(x + 1, y + 1, false);
			}
			if (DeleteRangeCheck(x, y, x, y + 1, mapSizeX, almighty))
			{
				DeleteBubbleCheck(x, y + 1, false);
			}
			if (DeleteRangeCheck(x, y, x - 1, y, mapSizeX - 1, almighty))
			{
				DeleteBubbleCheck(x - 1, y, false);
			}
		}
		else
		{
			if (DeleteRangeCheck(x, y, x - 1, y - 1, mapSizeX - 1, almighty))
			{
				DeleteBubbleCheck(x - 1, y - 1, false);
			}
			if (DeleteRangeCheck(x, y, x, y - 1, mapSizeX - 1, almighty))
			{
				DeleteBubbleCheck(x, y - 1, false);
			}
			if (DeleteRangeCheck(x, y, x + 1, y, mapSizeX, almighty))
			{
				DeleteBubbleCheck(x + 1, y, false);
			}
			if (DeleteRangeCheck(x, y, x, y + 1, mapSizeX - 1, almighty))
			{
				DeleteBubbleCheck(x, y + 1, false);
			}
			if (DeleteRangeCheck(x, y, x - 1, y + 1, mapSizeX - 1, almighty))
			{
				DeleteBubbleCheck(x - 1, y + 1, false);
			}
			if (DeleteRangeCheck(x, y, x - 1, y, mapSizeX, almighty))
			{
				DeleteBubbleCheck(x - 1, y, false);
			}
		}
	}

	/// <summary>
	/// Accepts the neighbour (x, y) of the origin (xO, yO) when it is in range, occupied and
	/// unmarked, and matches by colour. On acceptance it marks the neighbour, counts it in
	/// sameCount and spawns its erase effect.
	/// </summary>
	bool DeleteRangeCheck(int xO, int yO, int x, int y, int xMaxS, bool almighty)//消える玉判定範囲
	{
		// xMaxS is the width of row y. For example, with mapSizeX 10, x = 9 on an odd row is
		// rejected because odd rows end at index 8.
		if ((x >= 0) && (y >= 0) && (x < xMaxS) && (y < bubbleList.Count))
		{
			if (!bubbleList[y][x].noneFlg && !bubbleList[y][x].deleteCheckFlg)
			{
				// There are three ways to match: same Type with both bubbles normal; one bubble's
				// Type equal to the other's colorSubType with neither invisible; or equal nonzero
				// colorSubType with neither invisible. almighty bypasses all three.
				if ((bubbleList[yO][xO].Type == bubbleList[y][x].Type && bubbleList[y][x].NormalBubbleCheck() && bubbleList[yO][xO].NormalBubbleCheck())//色が一緒なら
					|| ((bubbleList[yO][xO].BubType != Bubble.BubbleType.Invisible) && (bubbleList[y][x].BubType != Bubble.BubbleType.Invisible)&& (bubbleList[yO][xO].Type == bubbleList[y][x].colorSubType || bubbleList[yO][xO].colorSubType == bubbleList[y][x].Type))//おにぎりの場合
						|| ((bubbleList[yO][xO].BubType != Bubble.BubbleType.Invisible) && (bubbleList[y][x].BubType != Bubble.BubbleType.Invisible) && (bubbleList[yO][xO].colorSubType!=0 && bubbleList[yO][xO].colorSubType == bubbleList[y][x].colorSubType)||almighty))
				{
					// Even a matching cell is only taken when its own BreakCheck allows it.
					if (bubbleList[y][x].BreakCheck())
					{
						sameCount++;
						bubbleList[y][x].deleteCheckFlg = true;
						EraseBubble bubErase = (EraseBubble)Instantiate(eraseOriginal);
						bubErase.transform.SetParent(eraseOriginal.transform.parent);
						bubErase.transform.localScale = eraseOriginal.transform.localScale;
						bubErase.transform.position = eraseOriginal.transform.position;
						bubErase.Initialize(x, y, bubbleList[y][x].Type, bubbleList[y][x].colorSubType, bubbleList[y][x].transform.position);
						eraseBubbleList.Add(bubErase);

						return true;
					}
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Finds bubbles no longer attached and removes them: falling copies for ordinary bubbles, and
	/// goal effects for ClearDrop bubbles.
	/// </summary>
	void NewDropBubbleSet()//ドロップ玉のセット
	{

		// Every occupied cell below the top row is first assumed to fall; the top row is the
		// anchor and is left as it is.
		for (int i = 1; i < bubbleList.Count; i++)
		{
			for (int n = 0; n < mapSizeX; n++)
			{
				if ((i % 2 == 1) && (n >= mapSizeX - 1))
				{
					continue;
				}
				if (bubbleList[i][n].noneFlg)
				{
					continue;
				}
				bubbleList[i][n].dropCheckFlg = false;
				bubbleList[i][n].dropFlg = true;
			}
		}

		for (int i = 0; i < bubbleList[0].Count; i++)
		{
			if (bubbleList[0][i].noneFlg)
			{
				continue;
			}
			// When hitBreakDropFlg is set, the landed cell is not used as an anchor, and below it
			// is forced to fall if still occupied.
			if (hitBreakDropFlg && generateY == 0 && i == generateX)
			{
				continue;
			}
			NewDropBubbleCheck(i, 0);
		}

		for (int i = 0; i < bubbleList.Count; i++)
		{
			for (int n = 0; n < mapSizeX; n++)
			{
				if ((i % 2 == 1) && (n >= mapSizeX - 1))
				{
					continue;
				}
				if (bubbleList[i][n].noneFlg)
				{
					continue;
				}
				if (hitBreakDropFlg && i == generateY && n == generateX)
				{
					continue;
				}
				// Levitation cells act as extra anchors besides the top row.
				if (bubbleList[i][n].levitation)
				{
					NewDropBubbleCheck(n, i);
				}
			}
		}

		if (hitBreakDropFlg && !bubbleList[generateY][generateX].noneFlg)
		{
			bubbleList[generateY][generateX].dropFlg = true;
		}

		for (int i = 0; i < bubbleList.Count; i++)
		{
			for (int n = 0; n < mapSizeX; n++)
			{
				if ((i % 2 == 1) && (n >= mapSizeX - 1))
				{
					continue;
				}
				if (bubbleList[i][n].noneFlg)
				{
					continue;
				}
				// Levitation cells never fall, even if they are still flagged.
				if (bubbleList[i][n].dropFlg && !bubbleList[i][n].levitation)
				{
					//ドロップ玉のステージ用語比較及びドロップ玉表示
					if (bubbleList[i][n].BubType == Bubble.BubbleType.ClearColor)
					{
						clearColorCount++;
						if(!logoEffectList[4].gameObject.activeSelf)
						{
							logoEffectList[4].gameObject.SetActive(true);
						}
						achieveClearColorCount++;
						MotionSet2();
					}
					if (bubbleList[i][n].BubType == Bubble.BubbleType.ClearDrop)
					{
						// clearDropType is 1-based, so type 1 uses index 0 of clearDropEraseList
						// and clearDropEffectList.
						GameObject temp = Instantiate(clearDropEraseList[bubbleList[i][n].clearDropType-1]);
						temp.transform.SetParent(clearDropEraseList[bubbleList[i][n].clearDropType - 1].transform.parent);
						temp.transform.localScale = clearDropEraseList[bubbleList[i][n].clearDropType - 1].transform.localScale;
						temp.transform.position = bubbleList[i][n].transform.position;
						temp.transform.localEulerAngles = clearDropEraseList[bubbleList[i][n].clearDropType - 1].transform.localEulerAngles;

						temp.gameObject.SetActive(true);
						clearDropCount++;
						if (!logoEffectList[5].gameObject.activeSelf)
						{
							logoEffectList[5].gameObject.SetActive(true);
						}

						MotionSet2();
					}
					// Ordinary bubbles are cloned as physics bodies that fall under gravity with a
					// random sideways push of -50 to 50. These clones are tracked in
					// dropBubbleList and counted in sameDropCount. A clearDropSub cell is only
					// hidden.
					if (bubbleList[i][n].BubType != Bubble.BubbleType.ClearDrop && !bubbleList[i][n].clearDropSub)
					{
						Bubble retBub = (Bubble)Instantiate(bubbleList[i][n]);
						retBub.transform.SetParent(bubble.transform.parent);
						retBub.transform.localScale = bubble.transform.localScale;
						retBub.transform.position = bubbleList[i][n].transform.position;
						retBub.transform.eulerAngles = bubbleList[i][n].transform.eulerAngles;
						retBub.hitFlg = true;
						retBub.deleteCheckFlg = true;
						if (retBub.rigidbody == null)
						{
							retBub.rigidbody = retBub.gameObject.AddComponent<Rigidbody>();
						}
						retBub.rigidbody.useGravity = true;
						retBub.rigidbody.isKinematic = false;
						retBub.sphereCollider.isTrigger = false;
						retBub.sphereCollider.isTrigger = true;
						retBub.gameObject.SetActive(true);
						retBub.transform.SetParent(noneMoveObjectParent.transform);
						retBub.rigidbody.AddForce(UnityEngine.Random.Range(-50.0f, 50.0f), 0, 0);

						dropBubbleList.Add(retBub);
						retBub.BubType = bubbleList[i][n].BubType;
						retBub.colorSubType = bubbleList[i][n].colorSubType;
						retBub.deletePosition = UnityEngine.Random.Range(0.0f, 0.1f);
						sameDropCount++;
					}
					else if(bubbleList[i][n].BubType == Bubble.BubbleType.ClearDrop)
					{

						GameObject temp = Instantiate(pointObject100);
						temp.transform.SetParent(pointObject100.transform.parent);
						temp.transform.localScale = pointObject100.transform.localScale;
						temp.transform.position = bubbleList[i][n].transform.position*1.01f;
						if (bubbleList[i][n].clearDropType == 2)
						{
							temp.transform.position = new Vector3(bubbleList[i][n].transform.position.x, bubbleList[i][n].transform.position.y-0.1f, bubbleList[i][n].transform.position.z);
						}
						temp.transform.localEulerAngles = pointObject100.transform.localEulerAngles;
						temp.gameObject.SetActive(false);
						temp.gameObject.SetActive(true);


						temp = Instantiate(clearDropEffectList[bubbleList[i][n].clearDropType - 1]);
						temp.transform.SetParent(moveParent.transform);
						temp.transform.localScale = clearDropEffectList[bubbleList[i][n].clearDropType - 1].transform.localScale;
						temp.transform.position = bubbleList[i][n].transform.position;
						if (bubbleList[i][n].clearDropType == 2)
						{
							temp.transform.position = new Vector3(bubbleList[i][n].transform.position.x, bubbleList[i][n].transform.position.y - 0.18f, bubbleList[i][n].transform.position.z);
						}
						temp.transform.localEulerAngles = clearDropEffectList[bubbleList[i][n].clearDropType - 1].transform.localEulerAngles;
						temp.gameObject.SetActive(true);
					}
					//消す
					bubbleList[i][n].gameObject.SetActive(false);
					bubbleList[i][n].noneFlg = true;
				}
			}
		}
	}
}
