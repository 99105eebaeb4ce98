/*
 * Stores player progress in PlayerPrefs, runs the stage's frame loop, and drives the character
 * skill that clears bubbles. The progress values are static members: the almighty item count, the
 * boost video count, and per-stage best scores and tutorial flags. Start resets the end-state
 * flags, uses up any items chosen before the stage, builds the board through Initialize and then
 * sets up the character motions and the skill gauge. Update runs timers and effects every frame
 * and handles clear, continue and give-up once endStartTimer passes zero. Until the game ends, it
 * also reads clicks by the name of the object hit. The skill code treats the board as a hex grid,
 * where odd rows are treated as one column narrower than mapSizeX.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using Pathfinding; // 必ずusingを追加
using UnityEngine.UI;
using Pathfinding.Util;
using GoogleMobileAds;
using GoogleMobileAds.Api;
using DG.Tweening;
using PathFind2d;
using Shapes2D;
using UnityStandardAssets.ImageEffects;

public partial class BubbleManager : MonoBehaviour
{
	//AlmightyOfItemHave
	static public int ItemAlmightyHave
	{
		// Each write goes straight to PlayerPrefs under ItemAlmightyHaveSave, and each read goes
		// back to storage, so no copy is kept in memory.
		set
		{
			PlayerPrefs.SetInt(ItemAlmightyHaveSave, value);
		}
		get
		{
			// PlayerPrefs.GetInt returns 0 for a key that was never saved, so a new player starts
			// with zero of this item.
			return PlayerPrefs.GetInt(ItemAlmightyHaveSave);
		}
	}
	//BestScore
	static public void BestScoreRecord(int stageNum, int value)
	{
		// The key is the prefix with the stage number appended as text, so stage 12 is stored
		// under "BestScoreSave12". BestScoreLoad must build the same string.
		string saveUserName = "BestScoreSave";
		PlayerPrefs.SetInt(saveUserName + stageNum, value);
	}
	static public int BestScoreLoad(int stageNum)
	{
		string saveUserName = "BestScoreSave";
		// A stage with no recorded score reads as 0.
		return PlayerPrefs.GetInt(saveUserName + stageNum);
	}
	//チュートリアルフラグ
	static public void TutorialFirstRecord(int stageNum, int value)
	{
		// Each stage gets its own first-tutorial flag by appending the stage number. Reading a
		// stage that was never written gives 0.
		string saveUserName = "TutorialFirstSave";
		PlayerPrefs.SetInt(saveUserName + stageNum, value);
	}
	static public int TutorialFirstLoad(int stageNum)
	{
		string saveUserName = "TutorialFirstSave";
		return PlayerPrefs.GetInt(saveUserName + stageNum);
	}
	static public void TutorialSecondRecord(int stageNum, int value)
	{
		// This prefix differs from the first tutorial's, so a stage's two flags never share a key.
		string saveUserName = "TutorialSecondSave";
		PlayerPrefs.SetInt(saveUserName + stageNum, value);
	}
	static public int TutorialSecondLoad(int stageNum)
	{
		string saveUserName = "TutorialSecondSave";
		return PlayerPrefs.GetInt(saveUserName + stageNum);
	}
	static public void TutorialSkillRecord(int skillNum, int value)
	{
		string saveUserName = "TutorialSkillSave";
		// These flags are keyed by skill number, not by stage number.
		PlayerPrefs.SetInt(saveUserName + skillNum, value);
	}
	static public int TutorialSkillLoad(int skillNum)
	{
		string saveUserName = "TutorialSkillSave";
		return PlayerPrefs.GetInt(saveUserName + skillNum);
	}
	//ブーストビデオ
	static public int BoostVideoCount
	{
		set
		{
			// The setter and getter share the key BoostVideoCounteSave, spelled as it is, so both
			// must change together.
			PlayerPrefs.SetInt(BoostVideoCounteSave, value);
		}
		get
		{
			return PlayerPrefs.GetInt(BoostVideoCounteSave);
		}
	}

	void Awake()
	{
		// Frees assets nothing references anymore and caps the frame rate at 60. Update's FPS
		// label uses targetFrameRate as its refresh interval.
		Resources.UnloadUnusedAssets();
		Application.targetFrameRate = 60;
	}

	// Use this for initialization
	void Start()
	{


		StageSelectManager.ScrollSetFlg = true;

		//ゲームスタートリジットボディ
		Rigidbody r = uiRoot.gameObject.GetComponent<Rigidbody>();
		// Removing a Rigidbody left on the UI root keeps physics from moving it during play.
		if (r != null)
		{
			Destroy(r);
		}

		LoginTimer.OnePlayCount++;
		// Update returns early while any of these is true, so they must be false before the first
		// frame.
		ClearFlg = false;
		GameOverFlg = false;
		EndFlg = false;
		SceneChange = false;

		// Entries are appended rather than assigned, so each list ends Start with exactly five
		// entries only if it was empty before.
		bubbleRuleList.Add(5);
		bubbleRuleList.Add(5);
		bubbleRuleList.Add(5);
		bubbleRuleList.Add(5);
		bubbleRuleList.Add(5);
		chainIntList.Add(0);
		chainIntList.Add(0);
		chainIntList.Add(0);
		chainIntList.Add(0);
		chainIntList.Add(0);

		if (TutorialFirstLoad(StageNumber) != 0
			&& DebugTutorialFlg)
		{
		}

		particleObjectList.Add(itemEffectNormal.gameObject);
		// A triple-shot chosen before the stage is used once here. The static ItemTripleOn is
		// cleared, one item comes off the stock, the third launch pad is shown and sendThree
		// counts the use.
		if (ItemTripleOn)
		{
			itemThreeShootFlg = true;
			ItemTripleOn = false;

			ItemThreeShootHave--;

			launchPad3.SetActive(true);

			sendThree++;
		}
		else
		{
			launchPad3.SetActive(false);
		}

		// The reflection item is used the same way, but it has no launch pad to show.
		if (ItemReflectionOn)
		{
			itemReflectionFlg = true;
			ItemReflectionOn = false;

			ItemReflectShowHave--;

			sendReflect++;
		}

		ShootLineGenerate();
		// Initialize loads the stage data, builds the board and makes the first shot bubble.
		Initialize();

		ItemButtonReflesh();

		StarGaugeSetFirst();

		guardObject.SetActive(true);

		TargetCount();

		// Fades in from black over ShootChangeTime seconds. The callback only writes a log line.
		ScreenFadeManager.Instance.FadeIn(ShootChangeTime, Color.black, () => {
			Debug.Log("フェードイン完了");
		});

		// Loads both ad types ahead of time so they can be shown later without waiting.
		AppLovin.LoadRewardedInterstitial();
		MainManager.LoadInterstitial();

		VideoInitialize();



		//アイテムの解放に合わせて使用可能アイテムをリセットする
		ItemRelease();

		//スキル使用メソッドの処理を合わせる
		CharacterMotionFirst();
		// SkillGaugeFirst reads skillOn, so it has to follow CharacterMotionFirst, which sets it.
		SkillGaugeFirst();
		resultButtonParent1.SetActive(false);
		resultButtonParent2.SetActive(false);




	}

	void Update()
	{
		ScoreCount();
		TargetCount();
		MotionResetCheck();

		// endStartTimer keeps counting down on every frame. Once it drops below 1.6 on a clear,
		// the between-clear dialog and motion 6 (the clear pose) are set. The activeSelf check
		// stops them being set again on later frames.
		endStartTimer -= Time.deltaTime;
		if (endStartTimer < 1.6f
			&& ClearFlg
			&& !betweenClearDialog.activeSelf)
		{
			betweenClearDialog.SetActive(true);
			CharacterMotionSet(6);
		}
		// Each end flag is cleared before its handler runs, so Clear, Continue and GameOver each
		// run once. A clear waits until restFinishMoves is 0; until then, finish effects are made
		// and checked every frame.
		if (endStartTimer < 0)
		{
			if (ClearFlg)
			{
				if (restFinishMoves <= 0)
				{
					ClearFlg = false;
					Clear();
					RateCheck();
					logoEffectList[3].gameObject.SetActive(false);
				}
				FinishEffectGenerate();
				FinishEffectCheck();
			}
			if (GameOverFlg)
			{
				GameOverFlg = false;
				Continue();
			}
			if (GameOverDialogFlg)
			{
				GameOverDialogFlg = false;
				//ギブアップ
				GameOver();
			}
		}

		// These checks sit above the early return below, so effects and counters keep running
		// after the stage ends.
		MoveObjectCheck();
		ShootChangeCheck();

		EraseEffectCheck();
		StarGaugeCheck();
		DropEffectCheck();
		ParticleDialogCheck();
		ItemEffectCheck();
		ClearScoreCount();

		//ゲーム開始後に操作方法などが記載されている画面の表示排除
		if (startDialog.activeSelf)
		{
			// The start dialog closes once conditionTimer runs out. tutorialFirstFlg makes sure
			// the first tutorial starts only once.
			conditionTimer -= Time.deltaTime;
			if (conditionTimer < 0)
			{
				startDialog.SetActive(false);

				//チュートリアル
				if (!tutorialFirstFlg)
				{
					tutorialFirstFlg = true;
					TutorialSetFirst();
				}
			}
		}


		//虹色処理
		if (shootBubbleTempNext != null)
		{
			// The rainbow indicator shows only while the next bubble is penetrating or almighty,
			// and hides when there is no next bubble.
			if (shootBubbleTempNext.penetrateFlg
			|| shootBubbleTempNext.almightyFlg)
			{
				thisColorChange.SetActive(true);
			}
			else
			{
				thisColorChange.SetActive(false);
			}
		}
		else
		{
			thisColorChange.SetActive(false);
		}

		VideoTimerCheck();

		SceneChangeCheck();

		TurnEndGimmickCheck();

		SkillGaugeCheck();
		SkillEndCheck();

		//虹色インジェクション
		if (itemColorChangeSelectBack.activeSelf)
		{
			// Keeps the injection object at z 100 while the color-change selector is open and at z
			// -100 otherwise. The comparison skips the write when it is already there.
			if (injectionObject.transform.localPosition != new Vector3(0f, 0f, 100f))
			{
				injectionObject.transform.localPosition = new Vector3(0f, 0f, 100f);
			}
		}
		else
		{
			if (injectionObject.transform.localPosition != new Vector3(0f, 0f, -100f))
			{
				injectionObject.transform.localPosition = new Vector3(0f, 0f, -100f);
			}
		}

		ShootBubbleEffect();

		//ゲーム終了後制御なし
		if (EndFlg || ClearFlg || GameOverFlg)
			return;
		//ガイドのタイマーチェック
		GuideCheck();
		//プレイ時間を足す
		playTime += Time.deltaTime;
		//タップチェック
		TapCheck();
		//フレームの更新
		FrameCheck();
		//マウスクリックによる発射線の描画
		ShootLineCheck();

		//FPS更新
		if (Time.frameCount % Application.targetFrameRate == 0)
		{
			// With targetFrameRate 60, this runs once every 60 frames and shows the rate of that
			// one frame only. A delta of 0.0167 s gives "FPS : 59.9".
			this.fpsUILabel.text = "FPS : " + (1f / Time.deltaTime).ToString("f1");
		}


		//バブルが回転する場合には処理を実行する
		RotateCheck();

		//移動回数の更新
		movesUILabel.text = moves.ToString();

		//発射可能な場合にはレイキャストによる判定式（バブルが発射中は親を移動させていないので処理が行われないようにしている）
		if (shootFlg)
		{
			RayCastCheck();
			ColliderSizeSet(25f);
		}
		else
		{
			ColliderSizeSet(25f);
		}

		ItemButtonReflesh();
		//マウスではなく、タッチでの発射入力
		if (tapFlg)
		{
		}

		//マウスのクリックイベント
		if (Input.GetMouseButtonDown(0)
			&& skillEndTimer < 1f
			&& !skillEndFlg
			&& !shootFlg)
		{
			Collider collider = null;
			Ray ray = cam.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit = new RaycastHit();
			// Only the first collider along the camera ray counts. Buttons are matched by
			// GameObject name, so renaming a scene object cuts it off from its handler.
			if (Physics.Raycast(ray.origin, ray.direction, out hit, Mathf.Infinity))
			{
				collider = hit.collider;
			}
			//コライダーが見つからない場合にはnullが代入される
			if (collider != null)
			{
				//クリックしたコライダーが付いているゲームオブジェクトを取得
				GameObject clickObject = collider.transform.gameObject;
				//注入ボタンを押した時（毎回処理するとバブルに触れただけで発射してしまうため
				//今回は、オブジェクト名が「注入ボタン」の時のみ処理を行う
				if (clickObject.gameObject.name == "Injection Button")
				{
					// The injection button works even with a skill armed. The buttons below only
					// work while skillSetFlg is false.
					InjectionButton();
				}
				if (!skillSetFlg)
				{
					if (clickObject.gameObject.name == "Bt Pause")
					{
						if (pauseDialogStageNumUILabel != null)
						{
							pauseDialogStageNumUILabel.text = StageNumber.ToString();
						}
						pauseDialog.SetActive(true);
						headerObject.gameObject.SetActive(true);
					}
					if (clickObject.gameObject.name == "NextShootBubble Button")
					{
						ShootChangeButton();
					}
					//虹色注射器
					if (clickObject.gameObject.name == "Item Back 1 Pe")
					{
						ItemUsePenetrateButton();
					}
					//虹色注射器
					if (clickObject.gameObject.name == "Item Back 2 CC")
					{
						ItemUseColorChangeButton();
					}
					if (clickObject.gameObject.name == "Item Back 3 Al")
					{
						ItemUseAlmightyButton();
					}
					if (clickObject.gameObject.name == "PlusBall Icon Button"
						&& !pauseDialog.activeSelf)
					{
						// The plus-ball dialog does not open from behind the pause dialog.
						PlusBallDialogSet();
					}

					if (clickObject.gameObject.name == "Item Back 2 CC No Button"
						&& !boostColorChange)
					{
						ItemColorChangeNoButton();
					}
					// The skill can start only when the current bubble is neither penetrating nor
					// almighty and the color selector is closed. The On button must also be
					// showing, which SkillGaugeCheck allows only at a full gauge.
					if (clickObject.gameObject.name == "Skill Button"
						&& !(shootBubbleTemp.penetrateFlg
						|| shootBubbleTemp.almightyFlg)
						&& !itemColorChangeSelectBack.activeSelf
						&& skillButtonOn.gameObject.activeSelf)
					{
						SkillUseButton();
					}
				}
			}
		}
	}

	void LateUpdate()
	{
		if (StageType == 1)
		{
			// On a rotating stage (type 1), this runs after every Update. It puts the bubble at
			// rotateBubbleY/rotateBubbleX back at rotateVecKeep, overriding any move made this
			// frame.
			bubbleList[rotateBubbleY][rotateBubbleX].transform.position = rotateVecKeep;
		}
		if (EndFlg || ClearFlg || GameOverFlg)
			return;
		//バブルを移動させているので、レイキャストを再度LateUpdateのタイミングで調べなおしている
		//下の関数ではオブジェクトを非表示にし、当たり判定とバブル名チェックで判定を行っている
		RayCastDummy();
	}

	void Initialize()
	{
		// StageSet fills the static StageBubble data that the next two lines read straight away.
		StageBubble.StageSet(StageNumber);
		StageType = StageBubble.StageType;
		moves = StageBubble.DeathMoves;
		bubbleList = new List<List<Bubble>>();
		//全てのバブルを生成する前に、移動用バブルの位置を設定している（生成前に処理しないと原点に見えない位置でバブルの生成を行ってしまい
		//見た目が不自然になってしまう）
		moveParent.transform.localPosition = Vector3.zero;
		MapGenerate();
		//最初に発射するバブルを生成
		CreateShoot();
		// CreateShoot fills shootBubbleTempNext, and that bubble becomes the current shot here.
		shootBubbleTemp = shootBubbleTempNext;
		shootBubbleTemp.gameObject.SetActive(true);

		//MoveSet
		moNextPosition = new Vector3(moveParent.transform.localPosition.x, moveParent.transform.localPosition.y, moveParent.transform.localPosition.z);
		MoveStart();

		startTime = Time.timeSinceLevelLoad;
		// For example, a moveActivePosition of 3 gives 500 * 3 / 30 = 50.
		moMoveSpeed = 500 * moveActivePosition / 30;

		FirstReliefGenerate();
	}

	void MotionResetCheck()
	{
		motionTimer -= Time.deltaTime;
		// Motion 2 falls back to motion 1 once its timer runs out. Both branches do the same
		// thing, and CharacterMotionSet(1) then sets the timer to 1, replacing the 0.7.
		if (motionNumber == 2 && motionTimer < 0f)
		{
			if (ClearFlg)
			{
				motion2.SetActive(false);
				motion1.SetActive(true);
				motionTimer = 0.7f;
				motionNumber = 1;
			}
			else
			{
				motion2.SetActive(false);
				motion1.SetActive(true);
				motionTimer = 0.7f;
				motionNumber = 1;
			}
			CharacterMotionSet(1);
		}
	}

	void MotionSet2()
	{
		// Motion 2 plays only while the gauge is below full and no skill is armed.
		if (skillGauge < 1f
			&& !skillSetFlg)
		{
			CharacterMotionSet(2);
		}
	}

	void CharacterMotionFirst()
	{
		// A CharacterType above 5 is treated as 0, meaning no character and no skill. Values 1 to
		// 5 become indexes 0 to 4. With 0, index 0 is still used for the motion lists.
		if (StageBubble.CharacterType > 5)
		{
			StageBubble.CharacterType = 0;
		}
		if (StageBubble.CharacterType == 0)
		{
			CharacterType = 0;
			skillOn = false;
			skillGaugeParent.SetActive(false);
		}
		else
		{
			CharacterType = StageBubble.CharacterType - 1;
			skillOn = true;
			skillGaugeParent.SetActive(true);
		}

		if (StageBubble.SkillMax == 0)
		{
			//0の場合は未設定した個所があるので暫定対応
			skillGaugeCount = 3;
		}
		else
		{
			skillGaugeCount = StageBubble.SkillMax;
		}

		// There are six motions in a fixed order. CharacterMotionSet(n) shows index n - 1: 1 wait,
		// 2 grad, 3 charge, 4 set, 5 return, 6 clear.
		characterMotionList.Add(characterMotionWaitList[CharacterType]);
		characterMotionList.Add(characterMotionGradList[CharacterType]);
		characterMotionList.Add(characterMotionChargeList[CharacterType]);
		characterMotionList.Add(characterMotionSetList[CharacterType]);
		characterMotionList.Add(characterMotionReturnList[CharacterType]);
		characterMotionList.Add(characterMotionClearList[CharacterType]);
		CharacterMotionSet(1);

		//falseの場合はスキル説明ボタンを見せる
		if (StageSelectManager.Level >= 6)
		{
			skillNotice.SetActive(false);
		}
		else
		{
			skillNotice.SetActive(true);
		}
	}

	void CharacterMotionSet(int num)
	{

		if (num == 2)
		{
			// Index 1 is motion 2 itself, and the loop turns it back on. Switching it off first
			// makes it re-enable, so it restarts even if it was already showing.
			characterMotionList[num - 1].gameObject.SetActive(false);
		}

		// Without a skill, motions 3 to 5 are ignored, and motionNumber and the timer are left as
		// they are.
		if (!skillOn)
		{
			if (num == 3
				|| num == 4
				|| num == 5)
				return;
		}

		// Exactly one non-null motion ends up active. Null entries are skipped, not switched off.
		for (int i = 0, max = characterMotionList.Count; i < max; i++)
		{
			if (characterMotionList[i] == null)
			{
				continue;
			}
			if (i == num - 1)
			{
				characterMotionList[i].gameObject.SetActive(true);
			}
			else
			{
				characterMotionList[i].gameObject.SetActive(false);
			}
		}
		motionNumber = num;
		motionTimer = 1f;
	}

	void SkillGaugeFirst()
	{
		skillGauge = 0;
		skillNow = 0;
		skillGaugeUISprite.fillAmount = skillNow;
		skillGaugeUISprite.gameObject.SetActive(true);
		skillGaugeSubUISprite.gameObject.SetActive(true);
		skillMaxUISprite.gameObject.SetActive(false);
		skillMaxSubUISprite.gameObject.SetActive(false);
		skillSetFlg = false;
		skillButtonOn.gameObject.SetActive(false);
		skillButtonOff.gameObject.SetActive(true);

		if (!skillOn)
		{
			skillButtonLock.SetActive(true);
		}
		else 
		{
			skillButtonLock.SetActive(false);
		}
	}

	void SkillGaugeCheck()
	{
		if (!skillOn)
			return;
		// skillNow moves 0.03 per frame toward skillGauge and is clamped so it never overshoots.
		// Going from 0.5 to 0.6 gives 0.53, 0.56, 0.59, then 0.6, which takes four frames.
		if (skillNow < skillGauge)
		{
			skillNow += 0.03f;
			if (skillNow > skillGauge)
			{
				skillNow = skillGauge;
			}
		}
		if (skillNow > skillGauge)
		{
			skillNow -= 0.03f;
			if (skillNow < skillGauge)
			{
				skillNow = skillGauge;
			}
		}
		skillGaugeUISprite.fillAmount = skillNow;
		// A full gauge swaps in the max sprites and, unless a skill is already armed, shows the On
		// button. skillMaxSeFlg latches once per charge and is cleared in SkillEndCheck.
		if (skillNow >= 1)
		{
			skillGaugeUISprite.gameObject.SetActive(false);
			skillGaugeSubUISprite.gameObject.SetActive(false);
			skillMaxUISprite.gameObject.SetActive(true);
			skillMaxSubUISprite.gameObject.SetActive(true);

			if (!skillSetFlg)
			{
				skillButtonOn.gameObject.SetActive(true);
				skillButtonOff.gameObject.SetActive(false);

				if (!skillMaxSeFlg)
				{
					skillMaxSeFlg = true;
				}
			}
		}
		else
		{
			skillGaugeUISprite.gameObject.SetActive(true);
			skillGaugeSubUISprite.gameObject.SetActive(true);
			skillMaxUISprite.gameObject.SetActive(false);
			skillMaxSubUISprite.gameObject.SetActive(false);
			skillButtonOn.gameObject.SetActive(false);
			skillButtonOff.gameObject.SetActive(true);
		}
	}



	void SkillUseButton()
	{
		// Shows motion 4, hides the On button and arms the skill. sendSkillUse counts the use.
		CharacterMotionSet(4);
		skillButtonOn.gameObject.SetActive(false);
		skillButtonOff.gameObject.SetActive(true);
		skillSetFlg = true;


		sendSkillUse++;

		GuideReset();
	}

	void SkillEndCheck()
	{
		// The timer always counts down. Once skillEndFlg is set and the timer is under 1.5, the
		// ball effect is destroyed, motion 5 plays and the skill flags clear, so the gauge can
		// offer the button again.
		skillEndTimer -= Time.deltaTime;
		if (skillEndFlg)
		{
			if (skillEndTimer < 1.5f
				&& characterBallEffectTemp != null)
			{
				Destroy(characterBallEffectTemp);
			}
			if (skillEndTimer < 1.5f)
			{
				CharacterMotionSet(5);
				skillEndFlg = false;
				skillSetFlg = false;
				skillMaxSeFlg = false;
			}
		}
	}

	void SkillShootSet()
	{
		// Type 100 marks the current shot as the skill shot.
		shootBubbleTemp.Type = 100;
	}

	void SkillHitEffect()
	{
		// Effects are parented to moveParent so they move with the board. Case 2 sits at the hit
		// bubble's x with y 0, and case 4 at its y with x 0. These match the column skill (Yellow)
		// and the row skill (Purple). Case 3 uses charaRipple but takes its scale and rotation
		// from the list entry.
		characterBallEffectTemp.transform.SetParent(moveParent.transform);
		characterBallEffectTemp.transform.position = bubbleList[generateY][generateX].transform.position;
		GameObject characterSkillEffectTemp = null;
		switch (CharacterType + 1)
		{
			case 1:
				characterSkillEffectTemp = Instantiate(characterSkillEffectList[CharacterType]) as GameObject;
				characterSkillEffectTemp.transform.SetParent(moveParent.transform);
				characterSkillEffectTemp.transform.localScale = characterSkillEffectList[CharacterType].transform.localScale;
				characterSkillEffectTemp.transform.position = bubbleList[generateY][generateX].transform.position;
				characterSkillEffectTemp.transform.localEulerAngles = characterSkillEffectList[CharacterType].transform.localEulerAngles;
				characterSkillEffectTemp.gameObject.SetActive(true);
				break;
			case 2:
				characterSkillEffectTemp = Instantiate(characterSkillEffectList[CharacterType]) as GameObject;
				characterSkillEffectTemp.transform.SetParent(moveParent.transform);
				characterSkillEffectTemp.transform.localScale = characterSkillEffectList[CharacterType].transform.localScale;
				Vector3 ch2 = bubbleList[generateY][generateX].transform.position;
				characterSkillEffectTemp.transform.position = new Vector3(ch2.x, 0, 0);
				characterSkillEffectTemp.transform.localEulerAngles = characterSkillEffectList[CharacterType].transform.localEulerAngles;
				characterSkillEffectTemp.gameObject.SetActive(true);

				break;
			case 3:
				characterSkillEffectTemp = Instantiate(charaRipple) as GameObject;
				characterSkillEffectTemp.transform.SetParent(moveParent.transform);
				characterSkillEffectTemp.transform.localScale = characterSkillEffectList[CharacterType].transform.localScale;
				characterSkillEffectTemp.transform.position = bubbleList[generateY][generateX].transform.position;
				characterSkillEffectTemp.transform.localEulerAngles = characterSkillEffectList[CharacterType].transform.localEulerAngles;
				characterSkillEffectTemp.gameObject.SetActive(true);
				break;
			case 4:
				characterSkillEffectTemp = Instantiate(characterSkillEffectList[CharacterType]) as GameObject;
				characterSkillEffectTemp.transform.SetParent(moveParent.transform);
				characterSkillEffectTemp.transform.localScale = characterSkillEffectList[CharacterType].transform.localScale;
				Vector3 ch4 = bubbleList[generateY][generateX].transform.position;
				characterSkillEffectTemp.transform.position = new Vector3(0, ch4.y, 0);
				characterSkillEffectTemp.transform.localEulerAngles = characterSkillEffectList[CharacterType].transform.localEulerAngles;
				characterSkillEffectTemp.gameObject.SetActive(true);
				break;
			case 5:
				characterSkillEffectTemp = Instantiate(characterSkillEffectList[CharacterType]) as GameObject;
				characterSkillEffectTemp.transform.SetParent(moveParent.transform);
				characterSkillEffectTemp.transform.localScale = characterSkillEffectList[CharacterType].transform.localScale;
				characterSkillEffectTemp.transform.position = bubbleList[generateY][generateX].transform.position;
				characterSkillEffectTemp.transform.localEulerAngles = characterSkillEffectList[CharacterType].transform.localEulerAngles;
				characterSkillEffectTemp.gameObject.SetActive(true);
				break;
		}

		// Turning the camera object off and on runs its components' enable step again.
		cameraAnim.enabled = true;
		cameraAnim.gameObject.SetActive(false);
		cameraAnim.gameObject.SetActive(true);
	}

	void SkillAct()
	{
		// CharacterType + 1 picks the skill: 1 Red, 2 Yellow, 3 Blue, 4 Purple, 5 Green.
		switch (CharacterType + 1)
		{
			case 1:
				RedSkill(generateX, generateY);
				break;
			case 2:
				YellowSkill(generateX, generateY);
				break;
			case 3:
				BlueSkill(generateX, generateY);
				break;
			case 4:
				PurpleSkill(generateX, generateY);
				break;
			case 5:
				GreenSkill(generateX, generateY);
				break;
		}
	}

	//赤
	void RedSkill(int x, int y)
	{

		//穴は無しで、固定用のサイズをマップのサイズから引いている
		if (y % 2 == 1)
		{
			// These are the six hex neighbours. From an odd row, the rows above and below use
			// columns x and x + 1 and have full width. For y 3, x 2, the cells are (2,2), (3,2),
			// (3,3), (3,4), (2,4) and (1,3).
			if (DeleteRangeCheck2(x, y - 1, mapSizeX))
			{
			}
			if (DeleteRangeCheck2(x + 1, y - 1, mapSizeX))
			{
			}
			if (DeleteRangeCheck2(x + 1, y, mapSizeX - 1))
			{
			}
			if (DeleteRangeCheck2(x + 1, y + 1, mapSizeX))
			{
			}
			if (DeleteRangeCheck2(x, y + 1, mapSizeX))
			{
			}
			if (DeleteRangeCheck2(x - 1, y, mapSizeX - 1))
			{
			}
		}
		else
		{
			// From an even row, the rows above and below use columns x - 1 and x and are one
			// column narrower.
			if (DeleteRangeCheck2(x - 1, y - 1, mapSizeX - 1))
			{
			}
			if (DeleteRangeCheck2(x, y - 1, mapSizeX - 1))
			{
			}
			if (DeleteRangeCheck2(x + 1, y, mapSizeX))
			{
			}
			if (DeleteRangeCheck2(x, y + 1, mapSizeX - 1))
			{
			}
			if (DeleteRangeCheck2(x - 1, y + 1, mapSizeX - 1))
			{
			}
			if (DeleteRangeCheck2(x - 1, y, mapSizeX))
			{
			}
		}

		moStartTime = 1f;
	}

	//黄
	void YellowSkill(int xS, int yS)
	{
		// Yellow clears a column: every active cell within 0.25 world units of the hit bubble's x,
		// as long as its world y is below 4.2.
		for (int i = 0, iMax = bubbleList.Count; i < iMax; i++)
		{
			for (int j = 0, max = mapSizeX; j < max; j++)
			{
				if (i % 2 == 1 && j >= mapSizeX - 1)
				{
					continue;
				}
				if (bubbleList[i][j].noneFlg)
				{
					continue;
				}

				//消えるバブルの座標じゃなければ、すべてを判定する
				Vector3 crt = bubbleList[i][j].transform.position;
				if (Mathf.Abs(crt.x - bubbleList[yS][xS].transform.position.x) < 0.25f
					&& bubbleList[i][j].transform.gameObject.activeSelf)
				{
					if (bubbleList[i][j].transform.position.y < 4.2f)
					{
						DeleteRangeCheck2(j, i, mapSizeX);
					}
				}
			}
		}

		moStartTime = 1f;
	}

	//青

	void BlueSkill(int xS, int yS)
	{
		//青スキルでも消すバブルに含まれないバブルを選定する処理を追加
		Bubble bu = BlueSkillCount(xS, yS);
		// Blue picks a random neighbour and then clears every bubble on the board of that
		// neighbour's Type. If no neighbour qualifies, nothing happens and moStartTime is not set.
		if (bu == null)
		{
			return;
		}

		for (int i = 0, iMax = bubbleList.Count; i < iMax; i++)
		{
			for (int j = 0, max = mapSizeX; j < max; j++)
			{

				if (i % 2 == 1 && j >= mapSizeX - 1)
				{
					continue;
				}
				if (bubbleList[i][j].noneFlg)
				{
					continue;
				}

				if (bu.Type == bubbleList[i][j].Type
				&& !bubbleList[i][j].clearGrowthSub
				&& !bubbleList[i][j].clearDropSub
				&& bubbleList[i][j].gameObject.activeSelf)
				{

					// Each match is flagged for deletion and gets an EraseBubble copied from
					// eraseOriginal's parent, scale and position. The copy is given the cell's
					// grid position, colours and world position, plus its own effect.
					bubbleList[i][j].deleteCheckFlg = true;
					bubbleList[i][j].gimmickDeleteCheckFlg = true;
					EraseBubble e = Instantiate(eraseOriginal) as EraseBubble;
					e.transform.SetParent(eraseOriginal.transform.parent);
					e.transform.localScale = eraseOriginal.transform.localScale;
					e.transform.position = eraseOriginal.transform.position;
					e.Initialize(j, i, bubbleList[i][j].Type, bubbleList[i][j].colorSubType, bubbleList[i][j].transform.position);
					eraseBubbleList.Add(e);

					GameObject characterSkillEffectTemp = Instantiate(characterSkillEffectList[CharacterType]
					) as GameObject;
					characterSkillEffectTemp.transform.SetParent(moveParent.transform);
					characterSkillEffectTemp.transform.localScale = characterSkillEffectList[CharacterType].transform.localScale;
					characterSkillEffectTemp.transform.position = bubbleList[i][j].transform.position;
					characterSkillEffectTemp.transform.localEulerAngles = characterSkillEffectList[CharacterType].transform.localEulerAngles;
					characterSkillEffectTemp.gameObject.SetActive(true);

				}
			}
		}

		moStartTime = 1f;
	}

	Bubble BlueSkillCount(int x, int y)
	{
		Bubble bu = null;
		Bubble eraseBubble = null;
		List<Bubble> blueSkillEraseBubbleList = new List<Bubble>();
		if (y % 2 == 1)
		{
			if (BlueSkillSub(x, y - 1, mapSizeX))
			{
				blueSkillEraseBubbleList.Add(bubbleList[y - 1][x]);
			}
			if (BlueSkillSub(x + 1, y - 1, mapSizeX))
			{
				blueSkillEraseBubbleList.Add(bubbleList[y - 1][x + 1]);
			}
			if (BlueSkillSub(x + 1, y, mapSizeX - 1))
			{
				blueSkillEraseBubbleList.Add(bubbleList[y][x + 1]);
			}
			if (BlueSkillSub(x + 1, y + 1, mapSizeX))
			{
				blueSkillEraseBubbleList.Add(bubbleList[y + 1][x + 1]);
			}
			if (BlueSkillSub(x, y + 1, mapSizeX))
			{
				blueSkillEraseBubbleList.Add(bubbleList[y + 1][x]);
			}
			if (BlueSkillSub(x - 1, y, mapSizeX - 1))
			{
				blueSkillEraseBubbleList.Add(bubbleList[y][x - 1]);
			}
		}
		else
		{
			if (BlueSkillSub(x - 1, y - 1, mapSizeX - 1))
			{
				blueSkillEraseBubbleList.Add(bubbleList[y - 1][x - 1]);
			}
			if (BlueSkillSub(x, y - 1, mapSizeX - 1))
			{
				blueSkillEraseBubbleList.Add(bubbleList[y - 1][x]);
			}
			if (BlueSkillSub(x + 1, y, mapSizeX))
			{
				blueSkillEraseBubbleList.Add(bubbleList[y][x + 1]);
			}
			if (BlueSkillSub(x, y + 1, mapSizeX - 1))
			{
				blueSkillEraseBubbleList.Add(bubbleList[y + 1][x]);
			}
			if (BlueSkillSub(x - 1, y + 1, mapSizeX - 1))
			{
				blueSkillEraseBubbleList.Add(bubbleList[y + 1][x - 1]);
			}
			if (BlueSkillSub(x - 1, y, mapSizeX))
			{
				blueSkillEraseBubbleList.Add(bubbleList[y][x - 1]);

			}
		}

		if (blueSkillEraseBubbleList != null
			&& blueSkillEraseBubbleList.Count > 0)
		{
			// Random.Range with int arguments leaves out the upper bound, so any index from 0 to
			// Count - 1 can be picked.
			eraseBubble = blueSkillEraseBubbleList[UnityEngine.Random.Range(0, blueSkillEraseBubbleList.Count)];
		}

		return eraseBubble;

	}

	bool BlueSkillSub(int x, int y, int xMaxS)
	{
		// A cell qualifies when it is inside the row's width, not empty, not marked with either
		// clear flag, passes ColorCheck and has no skillBlueCheckFlg set.
		if (x >= 0
			&& y >= 0
			&& x < xMaxS
			&& y < bubbleList.Count

			&& !bubbleList[y][x].noneFlg
			&& !bubbleList[y][x].clearDropSub
			&& !bubbleList[y][x].clearGrowthSub
			&& bubbleList[y][x].ColorCheck())
		{
			if (!bubbleList[y][x].skillBlueCheckFlg)
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		return false;
	}

	//紫
	void PurpleSkill(int xS, int yS)
	{
		// Purple clears a row: every active cell whose world y is within 0.25 of the hit bubble's.
		for (int i = 0, iMax = bubbleList.Count; i < iMax; i++)
		{
			for (int j = 0, max = mapSizeX; j < max; j++)
			{
				if (i % 2 == 1 && j >= mapSizeX - 1)
				{
					continue;
				}
				if (bubbleList[i][j].noneFlg)
				{
					continue;
				}

				Vector3 pur = bubbleList[i][j].transform.position;
				if (Mathf.Abs(pur.y - bubbleList[yS][xS].transform.position.y) < 0.25f
					&& bubbleList[i][j].transform.gameObject.activeSelf)
				{
					DeleteRangeCheck2(j, i, mapSizeX);
				}
			}
		}

		moStartTime = 1f;
	}

	//緑
	void GreenSkill(int x, int y)
	{

		// Green clears each neighbour and then runs GreenSub around that neighbour, so the area
		// reaches two rings out from the hit cell. Cells shared by neighbours are passed to
		// DeleteRangeCheck2 more than once.
		if (y % 2 == 1)
		{
			if (DeleteRangeCheck2(x, y - 1, mapSizeX))
			{
			}
			GreenSub(x, y - 1);
			if (DeleteRangeCheck2(x + 1, y - 1, mapSizeX))
			{
			}
			GreenSub(x + 1, y - 1);
			if (DeleteRangeCheck2(x + 1, y, mapSizeX - 1))
			{
			}
			GreenSub(x + 1, y);
			if (DeleteRangeCheck2(x + 1, y + 1, mapSizeX))
			{
			}
			GreenSub(x + 1, y + 1);
			if (DeleteRangeCheck2(x, y + 1, mapSizeX))
			{
			}
			GreenSub(x, y + 1);
			if (DeleteRangeCheck2(x - 1, y, mapSizeX - 1))
			{
			}
			GreenSub(x - 1, y);
		}
		else
		{
			if (DeleteRangeCheck2(x - 1, y - 1, mapSizeX - 1))
			{
			}
			GreenSub(x - 1, y - 1);
			if (DeleteRangeCheck2(x, y - 1, mapSizeX - 1))
			{
				GreenSub(x, y - 1);
			}
			GreenSub(x, y - 1);
			if (DeleteRangeCheck2(x + 1, y, mapSizeX))
			{
			}
			GreenSub(x + 1, y);
			if (DeleteRangeCheck2(x, y + 1, mapSizeX - 1))
			{
			}
			GreenSub(x, y + 1);
			if (DeleteRangeCheck2(x - 1, y + 1, mapSizeX - 1))
			{
			}
			GreenSub(x - 1, y + 1);
			if (DeleteRangeCheck2(x - 1, y, mapSizeX))
			{
			}
			GreenSub(x - 1, y);
		}

		moStartTime = 1f;
	}

	void GreenSub(int x, int y)
	{
		//穴は無しで、固定用のサイズをマップのサイズから引いている
		if (y % 2 == 1)
		{
			if (DeleteRangeCheck2(x, y - 1, mapSizeX))
			{
			}
			if (DeleteRangeCheck2(x + 1, y - 1, mapSizeX))
			{
			}
			if (DeleteRangeCheck2(x + 1, y, mapSizeX - 1))
			{
			}
			if (DeleteRangeCheck2(x + 1, y + 1, mapSizeX))
			{
			}
			if (DeleteRangeCheck2(x, y + 1, mapSizeX))
			{
			}
			if (DeleteRangeCheck2(x - 1, y, mapSizeX - 1))
			{
			}
		}
		else
		{
			if (DeleteRangeCheck2(x - 1, y - 1, mapSizeX - 1))
			{
			}
			if (DeleteRangeCheck2(x, y - 1, mapSizeX - 1))
			{
			}
			if (DeleteRangeCheck2(x + 1, y, mapSizeX))
			{
			}
			if (DeleteRangeCheck2(x, y + 1, mapSizeX - 1))
			{
			}
			if (DeleteRangeCheck2(x - 1, y + 1, mapSizeX - 1))
			{
			}
			if (DeleteRangeCheck2(x - 1, y, mapSizeX))
			{
			}
		}

		moStartTime = 1f;
	}
}
