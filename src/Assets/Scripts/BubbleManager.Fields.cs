/*
 * Declares the state of a bubble-shooting manager. This covers item counts and review flags kept
 * in PlayerPrefs, and static prices and mode flags that outlive any one scene. It also holds
 * inspector references to dialogs, effects, labels and sprites, and the private grid, counters,
 * timers and flags that the game loop works on. The two methods handle the aiming guide.
 * GuideRayCast fans rays out from the shooter and picks the first bubble that matches the loaded
 * shot's type and passes GuideDoubleCheck. It then lays dot sprites along that ray into guideList.
 * GuideShootLineCollider turns the colliders of every aiming-line sprite on or off together.
 */
using UnityEngine;
using System.Collections.Generic;

public partial class BubbleManager : MonoBehaviour
{
	//セーブキー
	public const string ItemAlmightyHaveSave = "ItemAlmightyHaveSave";
	/// <summary>
	/// These strings are PlayerPrefs keys; changing one loses the value saved under the old key on
	/// existing installs.
	/// </summary>
	public const string BoostVideoCounteSave = "BoostVideoCounteSave";
	/// <summary>
	/// Same string as BrickManager's penetration key, so both managers read and write one stored
	/// penetration count.
	/// </summary>
	public const string ItemPenetrationHaveSave = "ItemPenetrationHaveSave";
	public const string ItemColorChangeHaveSave = "ItemColorChangeHaveSave";
	public const string ItemThreeShootHaveSave = "ItemThreeShootHaveSave";
	public const string ItemReflectShowHaveSave = "ItemReflectShowHaveSave";
	public const string AppRateFlgSave = "AppRateFlgSave";
	public const string AppRateCountSave = "AppRateCountSave";

	/// <summary>
	/// Android store URI; the market: scheme is handled by the store app rather than a browser.
	/// </summary>
	public const string MarketURL = "market://details?id=com.obveza.circleshoot";

	//バブル交換の時間
	public const float ShootChangeTime = 0.3f;
	//バブルの間隔
	public const int RangeX = 41;
	public const int RangeY = 36;
	//スターゲージの長さ
	public const float StarGaugeMax = 200f;
	//回転ステージの下限
	public const float RotateDownLimit = -3.2f;

	//アイテム所持数
	static public int ItemPenetrationHave
	{
		// Each count goes straight to PlayerPrefs on every get and set, and GetInt with no default
		// gives 0 for a key never written, so a fresh install owns none. Values reach disk when
		// PlayerPrefs.Save is called or the app quits normally.
		set { PlayerPrefs.SetInt(ItemPenetrationHaveSave, value); }
		get { return PlayerPrefs.GetInt(ItemPenetrationHaveSave); }
	}
	static public int ItemColorChangeHave
	{
		set { PlayerPrefs.SetInt(ItemColorChangeHaveSave, value); }
		get { return PlayerPrefs.GetInt(ItemColorChangeHaveSave); }
	}
	static public int ItemThreeShootHave
	{
		set { PlayerPrefs.SetInt(ItemThreeShootHaveSave, value); }
		get { return PlayerPrefs.GetInt(ItemThreeShootHaveSave); }
	}
	static public int ItemReflectShowHave
	{
		set { PlayerPrefs.SetInt(ItemReflectShowHaveSave, value); }
		get { return PlayerPrefs.GetInt(ItemReflectShowHaveSave); }
	}
	//レビュー
	static public int AppRateFlg
	{
		// Review state works like the item counts: stored in PlayerPrefs and 0 until first set.
		set { PlayerPrefs.SetInt(AppRateFlgSave, value); }
		get { return PlayerPrefs.GetInt(AppRateFlgSave); }
	}
	static public int AppRateCount
	{
		set { PlayerPrefs.SetInt(AppRateCountSave, value); }
		get { return PlayerPrefs.GetInt(AppRateCountSave); }
	}

	//値段(ServerKeyGet)
	static public int RepairPrice;
	/// <summary>
	/// Prices are plain statics with no PlayerPrefs backing, so they read 0 until assigned and
	/// reset when the app restarts.
	/// </summary>
	static public int ItemPenetrationPrice;
	static public int ItemColorChangePrice;
	static public int ItemAlmightyPrice;
	static public int ItemTriplePrice;
	static public int ItemReflectPrice;
	static public int ContinuePrice;
	static public int ContinuePrice2;

	//選んだステージ
	static public int StageNumber
	{
		// Forwards to StageSelectManager.StageNum with no local copy, so both names always see the
		// same stage, and BrickManager.Clear reads it too.
		set { StageSelectManager.StageNum = value; }
		get { return StageSelectManager.StageNum; }
	}
	/// <summary>
	/// Static flags belong to the type, not the component, so they carry over into later scenes
	/// until reset.
	/// </summary>
	static public bool BoostRetryFlg;
	static public bool ItemTripleOn;
	static public bool ItemReflectionOn;
	static public bool LastStageShow;
	static public bool DebugTutorialFlg;
	static public bool EndlessFlg;

	//ダイヤログ・演出・親
	public GameObject adhesionMark, almightyLockObject, betweenClearDialog, betweenContinueDialog, betweenGameOverlearDialog, boostRetryDialog;
	public GameObject charaRipple, characterBallEffectTemp, clearBreakRoundObject, clearConditionColor, clearConditionDrop, clearConditionGrowth, clearConditionRotate;
	public GameObject clearDialog, clearGrayObject, clearGrowthEraseEffect, clearStar1, clearStar2, clearStar3, colorChangeLockObject, colorChangeMark, comboObject;
	public GameObject continueDialog, dropEffect, dummyShootBubble, finalStageDialog, gameOverDialog, growthEraseObject, growthObject, guardObject, headerObject;
	public GameObject infectionApperEffect, injectionObject, invisibleEffect, itemAlmightyDialog, itemColorChangeDialog, itemColorChangeSelectBack;
	public GameObject itemEffectAlmighty, itemEffectNormal, itemEffectPenetration, itemEffectRipple, itemIconColorChange, itemIconColorYesButtonGuard, itemPenetrationDialog;
	public GameObject launchPad3, lifeConsumptionParent, motion1, motion2, moveParent, needleEraseEffect, noLifeDialog, noneMoveObjectParent, otherColorChange1, otherColorChange2;
	public GameObject pauseDialog, penetarationLockObject, plusBallDialog, plusBallIcon, pointObject100, pointObject500, rateDialog, releaseAlParent, releaseCCParent, releasePeParent;
	public GameObject resultButtonParent1, resultButtonParent2, resultNextButton, rotateClearEffect, rotateNormalEffect, rotateThunder, shootLineParent, shopDialog, sideDummy;
	public GameObject skillButtonLock, skillGaugeMaxEffect, skillGaugeParent, skillNotice, startDialog, thisColorChange, tutorialTradeObject;

	/// <summary>
	/// Public lists are filled in the inspector, and their initializers only matter for a freshly
	/// added component.
	/// </summary>
	public List<GameObject> characterBallEffectList = new List<GameObject>();
	public List<GameObject> characterMotionChargeList = new List<GameObject>();
	public List<GameObject> characterMotionClearList = new List<GameObject>();
	public List<GameObject> characterMotionGradList = new List<GameObject>();
	public List<GameObject> characterMotionReturnList = new List<GameObject>();
	public List<GameObject> characterMotionSetList = new List<GameObject>();
	public List<GameObject> characterMotionWaitList = new List<GameObject>();
	public List<GameObject> characterSkillEffectList = new List<GameObject>();
	public List<GameObject> clearDropEffectList = new List<GameObject>();
	public List<GameObject> clearDropEraseList = new List<GameObject>();
	public List<GameObject> clearDropGameObjectList = new List<GameObject>();
	public List<GameObject> eraseEffectList = new List<GameObject>();
	public List<GameObject> eraseEffectClearColorList = new List<GameObject>();
	public List<GameObject> eraseEffectEnduranceColorList = new List<GameObject>();
	public List<GameObject> logoEffectList = new List<GameObject>();
	public List<GameObject> normalEffectList = new List<GameObject>();
	public List<GameObject> particleDialogList = new List<GameObject>();
	public List<GameObject> shootBubbleEffectList = new List<GameObject>();
	public List<GameObject> tutorialFirstList = new List<GameObject>();
	public List<GameObject> tutorialSecondList = new List<GameObject>();
	/// <summary>
	/// Private lists are not serialized by Unity, so each new component starts with them empty.
	/// </summary>
	List<GameObject> characterMotionList = new List<GameObject>();
	List<GameObject> eraseReliefObjectList = new List<GameObject>();
	List<GameObject> grayObjectList = new List<GameObject>();
	/// <summary>
	/// GuideRayCast only adds to guideList, so the dots stay in the scene until other code destroys
	/// them.
	/// </summary>
	List<GameObject> guideList = new List<GameObject>();
	List<GameObject> itemEffectRippleList = new List<GameObject>();
	List<GameObject> particleObjectList = new List<GameObject>();
	List<GameObject> turnGimmickEffectEffectList = new List<GameObject>();
	List<GameObject> turnGimmickEffectOriginalList = new List<GameObject>();

	public UILabel clearBestScoreUILabel, clearNumUILabel, clearScoreUILabel, clearStageNumberUILabel, comboUILabel, continuePriceUILabel, dummyLifeUILabel, finishMovesUILabel, fpsUILabel;
	public UILabel gameOverConditionNumUILabel, gameOverConditionUILabel, gameOverStageNumberUILabel, itemAlmightyNumUILabel, itemAlmightyPriceUILabel, itemColorChangeNumUILabel, itemColorChangePriceUILabel;
	public UILabel itemPenetrationNumUILabel, itemPenetrationPriceUILabel, itemColorChangeUILabel1, itemColorChangeUILabel2, movesUILabel, pauseDialogStageNumUILabel, scoreUILabel;

	public UISprite backGround1, backGround2, clearGrowthUISprite, clearUISprite, eraseUISprite, gameOverConditionUISprite, itemColorChangeUISprite1, itemColorChangeUISprite2;
	public UISprite shootBubbleSubUISprite, shootBubbleSub2UISprite, shootChangeDummy2_1, shootChangeDummy3_2, shootLineUISprite, skillButtonOn, skillButtonOff, skillGaugeUISprite, skillGaugeSubUISprite;
	public UISprite skillMaxUISprite, skillMaxSubUISprite, starGaugeStar1Get, starGaugeStar2Get, starGaugeStar3Get, starGaugeStar2, starGaugeUISprite;

	//照準線
	List<UISprite> shootLineUISpriteList = new List<UISprite>();
	/// <summary>
	/// All seven aiming-line lists are walked together by GuideShootLineCollider.
	/// </summary>
	List<UISprite> shootLineDummyList = new List<UISprite>();
	List<UISprite> shootLineDummy1List = new List<UISprite>();
	List<UISprite> shootLineDummy2List = new List<UISprite>();
	List<UISprite> shootLineDummy3List = new List<UISprite>();
	List<UISprite> shootLineDummy4List = new List<UISprite>();
	List<UISprite> shootLineDummy5List = new List<UISprite>();

	public Sprite clearColorSprite, clearDropSprite, clearGrowthSprite, clearRotateSprite, itemAlmightySprite, itemPenetrationSprite;
	Sprite clearConditionSpriteTemp;
	//タイプ順のバブル画像
	public List<Sprite> bubbleSpriteList = new List<Sprite>();
	public List<Sprite> bubbleSpriteAllList = new List<Sprite>();
	public List<Sprite> bubbleSpriteClearColorList = new List<Sprite>();
	public List<Sprite> bubbleSpriteClearDropList = new List<Sprite>();
	public List<Sprite> bubbleSpriteClearGrowthList = new List<Sprite>();
	public List<Sprite> bubbleSpriteColorHp1List = new List<Sprite>();
	public List<Sprite> bubbleSpriteColorHp2List = new List<Sprite>();
	public List<Sprite> bubbleSpriteHitBreakList = new List<Sprite>();
	public List<Sprite> characterLineSpriteList = new List<Sprite>();

	public TweenScale itemPenetrationBtAnim, itemAlmightyNumBtAnim, itemColorChangeBtAnim;
	public Animator cameraAnim, illustHeartAnimUse, illustHeartAnimUseBoost, illustHeartAnimUsePause;

	//バブルの元
	public Bubble bubble;
	public ShootBall shootBubble;
	public EraseBubble eraseOriginal;
	public FinishBubble finishBubble, finishEffect;
	public Camera cam;
	public UIRoot uiRoot;
	public List<Collider> buttonColliderList = new List<Collider>();

	List<List<Bubble>> bubbleList = new List<List<Bubble>>();
	List<List<Bubble>> clearDropBubbleSubList = new List<List<Bubble>>();
	List<List<Bubble>> clearGrowthBubbleSubList = new List<List<Bubble>>();
	List<Bubble> clearGrowthBubbleList = new List<Bubble>();
	List<Bubble> clearGrowthNextBubbleList = new List<Bubble>();
	List<Bubble> dropBubbleList = new List<Bubble>();
	List<FinishBubble> finishBubbleList = new List<FinishBubble>();
	Bubble growthKeep, rotateHitParentBubble, rotateParentBubble;
	/// <summary>
	/// GuideRayCast reads shootBubbleTemp's Type and sprite name, so shootBubbleTemp must be
	/// assigned before a guide is drawn.
	/// </summary>
	ShootBall shootBubbleTemp, shootBubbleTempNext;

	List<int> bubbleRuleList = new List<int>();
	List<int> chainIntList = new List<int>();
	List<int> typeIntList = new List<int>();
	List<string> mapData = new List<string>();
	Vector3 downPos, moNextPosition, mousePos, raycastPosition, rotateVecKeep;

	//解放レベル
	public int almightyReleaseLevel = 7;
	/// <summary>
	/// Like almightyReleaseLevel, this initializer is only a default; a value saved in the
	/// inspector takes precedence.
	/// </summary>
	public int penetarationReleaseLevel = 11;
	public int colorChangeReleaseLevel = 14;
	//画面に見える行数
	public int positionMax = 10;

	public int mapSizeX;
	int CharacterType, StageType, mapSizeY, moves, score, scoreAdd, generateX, generateY, xKeep, yKeep, rotateBubbleX, rotateBubbleY;
	int positionCount, moveActivePosition, shootColor, shootColorSub = -1, shootColorSub2 = -1, lastCreateType, itemColorChangeX, itemColorChangeY, itemOriginalShootType;
	int clearColorCount, clearColorMax, clearDropCount, clearDropMax, clearRotateCount, clearRotateMax, clearGrowthCount, clearGrowthMax;
	int clearDropIndex, clearGrowthIndex, clearScoreNow, clearTypeTemp, comboCount, nonGimmickCt, sameEraseCount, sameEraseScore, sameDropCount, sameDropScore, sameCount;
	int continueCount, plusBallCount, generateFinishMoves, restFinishMoves, finishFrameCount, reflect, reflectCount, motionNumber, skillGaugeCount;
	int eraseReliefObjectCount, eraseReliefUILabelCount, achieveDestroyCount, achieveClearColorCount, achieveClearRotateCount;
	int sendRetry, sendBoostRetry, sendPenetrate, sendAlmighty, sendColorChange, sendReflect, sendThree, sendComboCount, sendSkillUse;
	//目標の現在数
	int clearColorNow { get { return clearColorCount; } }
	int clearDropNow { get { return clearDropCount; } }
	int clearRotateNow { get { return clearRotateCount; } }
	int clearGrowthNow { get { return clearGrowthCount; } }

	float conditionTimer = 2f, guideTimer = 6f, lifeTimer = 3f, repairTimer = 3f;
	float clearScoreTimer, endStartTimer, gameStartTimer, moMoveSpeed, moMoveTime, moStartTime, motionTimer, playTime, positionMove, reflectTimer;
	float shootChangeTimer, skillEndTimer, skillGauge, skillNow, starGauge, starGaugeNow, startTime, turnGimmickTimer;

	public bool lifeFlg;
	bool ClearFlg, EndFlg, GameOverFlg, GameOverDialogFlg, SceneChange, VideoPlaying, boostCheck, boostColorChange, chartReward, firstFlg, gameStartFlg, guidedFlg;
	bool hitBreakDropFlg, itemIncentiveFlg, itemIncentiveSendFlg, itemReflectionFlg, itemThreeShootFlg, moveUpFlg, plusBallFlg, rateFlg, reflectFlg, resultClear, retryFlg;
	bool shootChangeFlg, shootChangeLastOneFlg, shootChangeThreeKeepFlg, shootCheck, shootFlg, skillEndFlg, skillMaxSeFlg, skillOn, skillSetFlg, star2Got, star3Got, tapFlg, threeChange, tutorialFirstFlg;

	//同じ色が二つ並ぶバブルに届く方向を探してガイドを出す
	void GuideRayCast()
	{
		// Rays start at the shooter sprite's position, while the color to match comes from
		// shootBubbleTemp.
		Vector3 origin = shootBubble.transform.position;
		// Sweeps 29 directions in 5° steps, from 70° right of straight up (angle -70) to 70° left
		// (angle 70), and stops at the first that qualifies, so the rightmost valid path wins.
		for (float angle = -70f; angle <= 70f; angle += 5f)
		{
			Vector3 dir = Quaternion.Euler(0f, 0f, angle) * Vector3.up;
			// The target and distance reset for every angle, so each ray is judged on its own.
			Bubble target = null;
			float dis = Mathf.Infinity;
			// Rays reach 10 world units, so a bubble farther away counts as no hit.
			foreach (RaycastHit hit in Physics.RaycastAll(origin, dir, 10f))
			{
				// GetComponentInParent lets a hit on a child collider count for its Bubble.
				// Bubbles with noneFlg set are ignored, and RaycastAll gives hits in no fixed
				// order, so the distance check keeps the nearest.
				Bubble b = hit.collider.GetComponentInParent<Bubble>();
				if (b != null && !b.noneFlg && hit.distance < dis)
				{
					target = b;
					dis = hit.distance;
				}
			}
			// Skips a ray that hit nothing, a bubble already examined, or a bubble whose Type
			// differs from the loaded shot.
			if (target == null || target.guideCheckedFlg || target.Type != shootBubbleTemp.Type)
			{
				continue;
			}
			// Marked before the pair check, so a bubble that fails GuideDoubleCheck is not tried
			// again from another angle while the flag stays set.
			target.guideCheckedFlg = true;
			if (!GuideDoubleCheck(target.PositionX, target.PositionY))
			{
				continue;
			}
			//発射位置からバブルまで点を並べる
			for (float d = 0.3f; d < dis; d += 0.3f)
			{
				// Dots go every 0.3 units from 0.3 out, stopping short of the hit; e.g. a hit at
				// 1.0 gives dots at 0.3, 0.6 and 0.9.
				UISprite point = Instantiate(shootLineUISprite);
				// Each dot is parented under moveParent, takes the template's local scale and the
				// shot's sprite name so it shows the shot's color, and is tracked in guideList.
				point.transform.SetParent(moveParent.transform);
				point.transform.localScale = shootLineUISprite.transform.localScale;
				point.transform.position = origin + dir * d;
				point.spriteName = shootBubbleTemp.uiSprite.spriteName;
				point.gameObject.SetActive(true);
				guideList.Add(point.gameObject);
			}
			// Returning here means at most one guide path is drawn per call.
			return;
		}
	}

	//照準線の当たり判定の切り替え
	void GuideShootLineCollider(bool enable)
	{
		// Sprites in these lists that have no Collider are skipped instead of failing.
		foreach (List<UISprite> list in new List<UISprite>[] { shootLineUISpriteList, shootLineDummyList, shootLineDummy1List, shootLineDummy2List, shootLineDummy3List, shootLineDummy4List, shootLineDummy5List })
		{
			foreach (UISprite s in list)
			{
				Collider c = s.GetComponent<Collider>();
				if (c != null)
				{
					c.enabled = enable;
				}
			}
		}
	}
}
