/*
 * Runs the aquarium scene. On start it rebuilds the fish and decoration objects from the saved
 * lists in UserSave, subtracts the time spent away from the food, dog, growth, hunger and shipping
 * timers, and shows one-time guide icons and dialogs. Each frame, Update re-sorts draw depths,
 * counts shipping timers down once per second, opens currency dialogs that other code requests
 * through static flags, toggles the exclamation marks, recomputes notification times and drags any
 * held decoration. State is shared with other scenes through static fields and UserSave. Save
 * writes it all back on pause, on quit or when leaving for the game scene. GetGift credits coupon
 * or lottery rewards into the saved stocks.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using Cross;
using Cross.WebService;

public class AquariumManager : MonoBehaviour {

	#region 定数

	/// <summary>
	/// 装飾アイテム表示初回ガイド
	/// </summary>
	public const string DecorationFirstIconSave = "DecorationFirstIconSave";

	#endregion

	#region Serialize参照

	/// <summary>
	/// 実績マネージャー
	/// </summary>
	[SerializeField]
	private ExAchieveManager exAchieveManager;

	/// <summary>
	/// 金魚オリジナル
	/// </summary>
	[SerializeField]
	private AquariumFish aquariumFish;

	#endregion

	#region 初期化サイン

	/// <summary>
	/// 金魚リスト
	/// </summary>
	public List<AquariumFish> aquariumFishList;

	/// <summary>
	/// シーンチェンジフラグ
	/// </summary>
	public static bool SceneChange;

	/// <summary>
	/// セル時間の秒数
	/// </summary>
	private float sellTimeSec;

	#endregion

	#region 足りない通貨ダイアローグ

	/// <summary>
	/// 足りない通貨ダイアローグフラグ
	/// </summary>
	public static bool NotEnoughAsset1Flg;

	/// <summary>
	/// 足りない通貨ダイアローグフラグ
	/// </summary>
	public static bool NotEnoughAsset2Flg;

	/// <summary>
	/// 足りない通貨ダイアローグ
	/// </summary>
	[SerializeField]
	private DialogOpenClose notEnoughAsset1Dialog;

	/// <summary>
	/// 足りない通貨ダイアローグ
	/// </summary>
	[SerializeField]
	private DialogOpenClose notEnoughAsset2Dialog;

	#endregion

	#region 設定ボタン

	/// <summary>
	/// 設定オブジェクト
	/// </summary>
	[SerializeField]
	private GameObject configOpen;

	/// <summary>
	/// 設定オブジェクト
	/// </summary>
	[SerializeField]
	private GameObject configClose;

	/// <summary>
	/// 設定用タイマー初期化
	/// </summary>
	private float configTimer;

	/// <summary>
	/// 音UI
	/// </summary>
	[SerializeField]
	private UISprite soundUISprite;

	/// <summary>
	/// 音が出るスプライト
	/// </summary>
	[SerializeField]
	private Sprite onSprite;

	/// <summary>
	/// 音が出ないスプライト
	/// </summary>
	[SerializeField]
	private Sprite offSprite;

	#endregion

	#region ビックリマークの初期化

	/// <summary>
	/// ExclamationCheck shows this while any fish has fishGrowth 1 and hides it otherwise.
	/// </summary>
	[SerializeField]
	private GameObject exclamationFish;

	/// <summary>
	/// ExclamationCheck shows this while any shipping entry has status 1, the state
	/// SellFishTimeCheck sets when an entry's timer runs out.
	/// </summary>
	[SerializeField]
	private GameObject exclamationSell;

	#endregion

	#region エサ計測

	/// <summary>
	/// 消費アイテム1の使用回数
	/// </summary>
	public int food1UseCount;

	/// <summary>
	/// 消費アイテム2の使用回数
	/// </summary>
	public int food2UseCount;

	/// <summary>
	/// 消費アイテム1の使用量
	/// </summary>
	public int food1UseNum;

	/// <summary>
	/// 消費アイテム2の使用量
	/// </summary>
	public int food2UseNum;

	#endregion

	#region アクアリウムフィッシュ通知

	/// <summary>
	/// AquariumFishGrowthNotificationTimeCheck rewrites this each frame with the largest
	/// growthRestTime among fish whose fishGrowth is not -1. It is -100 when no fish counts, and in
	/// that case the flag on the next line is false.
	/// </summary>
	public static float AquaiumFishNoticeTime;
	public static bool AquaiumFishNoticeFlg;
	/// <summary>
	/// The same pair for shipping: the largest time_to_sell2 over entries whose status is not -1,
	/// and whether any such entry was found.
	/// </summary>
	public static float AquaiumSellNoticeTime;
	public static bool AquaiumSellNoticeFlg;

	#endregion

	#region どうぶつ通知

	#endregion

	#region アクアリウム通知

	#endregion

	#region 装飾アイテム

	/// <summary>
	/// 装飾アイテム
	/// </summary>
	[SerializeField]
	private ItemAquarium decorationItemOriginal;

	/// <summary>
	/// 装飾アイテム
	/// </summary>
	private ItemAquarium decorationItemMoving;

	/// <summary>
	/// 装飾アイテムフラグ
	/// </summary>
	private bool decorationFlg;

	/// <summary>
	/// 装飾タイマー
	/// </summary>
	private float decorationTimer;
	
	/// <summary>
	/// 装飾アイテムポジションスケール初期化
	/// </summary>
	public static float DecorationPositionScaleCorrect = 20f;
	
	/// <summary>
	/// 装飾アイテムポジションスケール
	/// </summary>
	[SerializeField]
	private UILabel decorationScaleCorrectUILabel;

	/// <summary>
	/// 装飾アイテムのリスト
	/// </summary>
	private List<ItemAquarium> decorationItemList = new List<ItemAquarium>();

	/// <summary>
	/// 装飾初回ガイドアイコン
	/// </summary>
	[SerializeField]
	private GameObject decorationFirstIcon1;

	/// <summary>
	/// 装飾初回ガイドアイコン
	/// </summary>
	[SerializeField]
	private GameObject decorationFirstIcon2;

	#endregion

	#region カメラ

	/// <summary>
	/// カメラ
	/// </summary>
	public Camera cam;

	/// <summary>
	/// 古いポジション
	/// </summary>
	private UnityEngine.Vector3 oldPos;

	/// <summary>
	/// タップしたフラグ
	/// </summary>
	private bool tapFlg;

	/// <summary>
	/// タップしたときの位置を一時記憶
	/// </summary>
	private UnityEngine.Vector3 downPos;

	/// <summary>
	/// マウスの位置の追跡用
	/// </summary>
	private UnityEngine.Vector3 mousePos;

	#endregion

	#region 実績達成アイコン

	[SerializeField]
	private GameObject exAchieveFirstIcon;

	#endregion

	#region ソーシャル報酬ダイアローグ

	/// <summary>
	/// ソーシャル報酬ダイアローグオブジェクト
	/// </summary>
	[SerializeField]
	private GameObject socialHelpDialog;

	#endregion

	#region 装飾アイテム初回ガイドアイコン
	/// <summary>
	/// The value is stored in PlayerPrefs under DecorationFirstIconSave. A missing key reads as 0,
	/// so the guide icons appear on the first Start, and the 1 written there keeps them hidden
	/// afterwards.
	/// </summary>
	public static int DecorationFirstIcon {
		get{ return PlayerPrefs.GetInt (DecorationFirstIconSave); }
		set{ PlayerPrefs.SetInt (DecorationFirstIconSave, value);}
	}
	#endregion

	#region Unlimited

	/// <summary>
	/// GetGift casts its raw presentType argument to this enum, so the numbers must match the ids
	/// the caller passes. Only Item is acted on.
	/// </summary>
	public enum PresetType
	{
		/// <summary>
		/// 初期値
		/// </summary>
		None = 0,

		/// <summary>
		/// アイテム
		/// </summary>
		Item = 1,

		/// <summary>
		/// さかな
		/// </summary>
		Fish = 2,
	}

	/// <summary>
	/// GetGift casts raw element ids to this enum. An id with no listed member, or a member with no
	/// case in GetGift such as Special, grants nothing.
	/// </summary>
	public enum ElementType
	{
		/// <summary>
		/// 初期値
		/// </summary>
		None = 0,

		/// <summary>
		/// コイン
		/// </summary>
		Coin = 1,

		/// <summary>
		/// 時短成長
		/// </summary>
		ItemHasteGrowth = 2,

		/// <summary>
		/// 高速成長
		/// </summary>
		ItemSuperGrowth = 3,

		/// <summary>
		/// ゴールデンタイム
		/// </summary>
		ItemFeverGrowth = 4,

		/// <summary>
		/// イヌ好み度
		/// </summary>
		ItemDogsBone = 5,

		/// <summary>
		/// さかな枠増加
		/// </summary>
		FishPlus = 6,

		/// <summary>
		/// 特別アイテム
		/// </summary>
		Special = 7,

		/// <summary>
		/// 成長材３セット
		/// </summary>
		ItemGrowthThree = 8,

		/// <summary>
		/// スペシャルゴールデンタイム
		/// </summary>
		ItemRareFeverGrowth = 9,

		/// <summary>
		/// 高品質成長材
		/// </summary>
		ItemHighQualityGrowth = 10,

		/// <summary>
		/// 通貨１
		/// </summary>
		Asset1 = 11,

		/// <summary>
		/// 通貨２
		/// </summary>
		Asset2 = 12,

		/// <summary>
		/// ダイヤ
		/// </summary>
		Diamond = 13,
	}

	#endregion

	#region Main

	/// <summary>
	/// Fish and decorations are created before the offline catch-up below. InstanceSet runs before
	/// the debug loop uses ExAchieveManager.instance.
	/// </summary>
	private void Start () {

		// This is cleared on each load of the scene, so GameButton accepts one tap again after
		// returning here.
		SceneChange = false;
		
		// 金魚初期化
		FishGenerate();

		// 装飾アイテム初期化
		DecorationInitialize();

		// 実績初期化
		exAchieveManager.InstanceSet();

		// 前回終了した時間の取得
		if (UserSave.IsDataBaseHave ())
		{
			{
				// 前回終了した時間の取得
				string timeSt = UserSave.LastLoginTime ;
				// ParseExact throws FormatException if the saved string does not match this
				// fourteen-digit pattern, which would stop the rest of Start.
				string timeFormat = "yyyyMMddHHmmss";
				DateTime stackTime = DateTime.ParseExact(timeSt, timeFormat, null);
				
				// 今の時間
				TimeSpan timeSpan = DateTime.Now - stackTime;
				
				// The whole time away, in seconds, is removed from the food gauge. No clamp is
				// applied here, so the gauge may go negative; Update clamps it to 0 on each frame.
				UserSave.StatusFishFoodGauge -= (float)timeSpan.TotalSeconds;
				// Time away first drains the dog-bone effect, which is clamped at 0. DogLove drops
				// only if no bone time was left at start. For example, 3600 s away with 1000 s of
				// bone time gives bone time 0 and leaves DogLove unchanged.
				if (UserSave.StatusConsumeItemDogsBoneTime > 0) {
					UserSave.StatusConsumeItemDogsBoneTime -= (float)timeSpan.TotalSeconds;
					if (UserSave.StatusConsumeItemDogsBoneTime < 0) {
						UserSave.StatusConsumeItemDogsBoneTime = 0f;
					}
				} else {
					UserSave.DogLove -= (float)timeSpan.TotalSeconds;
				}
			}
		}

		// The achievement guide icon shows only while the saved flag is 0. Storing 1 afterwards
		// makes it appear once.
		if ( UserSave.ExAchieveFirstIcon == 0 ) {
			exAchieveFirstIcon.gameObject.SetActive(true);
			UserSave.ExAchieveFirstIcon = 1;
		}

		// The two decoration guide icons follow the same once-only pattern, persisted through
		// DecorationFirstIcon.
		if (DecorationFirstIcon == 0) {
			decorationFirstIcon1.gameObject.SetActive(true);
			decorationFirstIcon2.gameObject.SetActive(true);
			DecorationFirstIcon = 1;
		}

		// Outside the tutorial, a SocialHelp value of 0 or 1 is moved to 2 and the social reward
		// dialog opens. Any other value leaves the dialog hidden.
		if ( !TutorialAquarium.TutorialAruariumFlg ) {
			if ( GoldFishManager.SocialHelp == 0 || GoldFishManager.SocialHelp == 1 ) {
				GoldFishManager.SocialHelp = 2;
				socialHelpDialog.gameObject.SetActive(true);
			}
		}

		// デバッグ
		if ( Utility.GenerateId == "devuser1" || Utility.GenerateId == "devuser2"  ) {
			// For the two listed generated ids only, each achievement judge from 0 to 8 is called
			// forty times with 0 as the second argument.
			for ( int i = 0; i < 40; i ++ ) {
				ExAchieveManager.instance.GetAchieveJudge(0,0);
				ExAchieveManager.instance.GetAchieveJudge(1,0);
				ExAchieveManager.instance.GetAchieveJudge(2,0);
				ExAchieveManager.instance.GetAchieveJudge(3,0);
				ExAchieveManager.instance.GetAchieveJudge(4,0);
				ExAchieveManager.instance.GetAchieveJudge(5,0);
				ExAchieveManager.instance.GetAchieveJudge(6,0);
				ExAchieveManager.instance.GetAchieveJudge(7,0);
				ExAchieveManager.instance.GetAchieveJudge(8,0);
			}
		}
	}

	/// <summary>
	/// Runs each frame. configTimer keeps falling below zero here, and ConfigButton treats any
	/// value of 0 or less as ready.
	/// </summary>
	private void Update() {

		// 深度制御
		DepthSortCheck();

		// セール制御
		SellFishTimeCheck();

		// ダイアローグ制御
		EnoughDialogCheck();

		// 金魚の通知確認
		ExclamationCheck();

		// 設定ボタン
		configTimer -= UnityEngine.Time.deltaTime;

		// プレイレコード
		UserSave.NewTotalPlayTimeNow += UnityEngine.Time.deltaTime;
		// The food gauge counts down one unit per second of play and is held at 0. This also
		// absorbs a negative value left by the offline catch-up in Start.
		UserSave.StatusFishFoodGauge -= UnityEngine.Time.deltaTime;
		if ( UserSave.StatusFishFoodGauge < 0f ) {
			UserSave.StatusFishFoodGauge = 0f;
		}

		// さかな
		AquaiumFishNoticeFlg = AquariumFishGrowthNotificationTimeCheck();
		// Both notice checks run every frame and also rewrite the static notice times paired with
		// these flags.
		AquaiumSellNoticeFlg = AquariumSellGrowthNotificationTimeCheck();

		// 装飾アイテム
		DecorationItemMoving();
		// The label shows the scale value truncated to an int, for example 20 at start.
		decorationScaleCorrectUILabel.text = ((int)DecorationPositionScaleCorrect).ToString();
	}
	#endregion

	#region メソッド

	/// <summary>
	/// 金魚の生成
	/// </summary>
	public void FishGenerate(){

		// 一旦非表示にする
		aquariumFish.gameObject.SetActive(false);

		// 保存されているパラメーター分生成する
		for ( int i = 0,max = UserSave.UserAquariumFishList.Count; i < max ; i ++ ) {
			// Fish already in aquariumFishList are kept, so calling this again only creates
			// objects for saved entries beyond the current count. For example, 5 saved entries and
			// 3 present fish create fish 4 and 5.
			if (aquariumFishList != null && aquariumFishList.Count > i) {
				continue;
			}

			// These random values feed the first Initialize call. The saved entry for index i,
			// which exists for every i in this loop, then replaces them through the second
			// Initialize call below.
			float posX = UnityEngine.Random.Range (-180f, 180f);
			float posY = UnityEngine.Random.Range (205f, -205f);
			// The integer Range excludes its upper bound, so typeId is 1 to 57 here and 200 to 256
			// after the +199 below. sheardFlag likewise takes 0 to 3, and rank takes 1 to 3.
			int typeId = UnityEngine.Random.Range (1, 58);
			int sheardFlag = UnityEngine.Random.Range (0, 4);
			float scaleZ = UnityEngine.Random.Range (0.6f, 1.4f);
			int rank = UnityEngine.Random.Range (1, 4);
			// The int overload is used, so this yields 0, 1, 2 or 3 stored as a float.
			float timeToHungryMax = UnityEngine.Random.Range (0, 4);
			
			// 複製
			AquariumFish sheep = Instantiate (aquariumFish);
			// The clone takes the template's parent, scale and z so it sits in the same UI layer.
			// Like the template, it stays inactive until it is enabled below.
			sheep.transform.SetParent (aquariumFish.transform.parent);
			sheep.transform.localScale = aquariumFish.transform.localScale;
			sheep.transform.localPosition = new UnityEngine.Vector3 (posX, posY, aquariumFish.transform.localPosition.z);
			typeId = typeId + 199;

			// 生成
			sheep.Initialize (i + 1, typeId, sheardFlag, posX, posY, scaleZ, rank, timeToHungryMax);
	
			// 保存されてたときはデータベースから持ってきて再生成する
			if ( UserSave.UserAquariumFishList != null && UserSave.UserAquariumFishList.Count > 0 ) {

				posX = UserSave.UserAquariumFishList[i].position_x;
				posY = UserSave.UserAquariumFishList[i].position_y;
				typeId = UserSave.UserAquariumFishList[i].type_id;
				sheardFlag = UserSave.UserAquariumFishList[i].sheard_flag;
				// Fish numbers start at 1, one above the list index. scale_z is stored as text,
				// and float.Parse throws on a value that is not a number in the current culture's
				// format.
				sheep.Initialize (i + 1, typeId, sheardFlag, posX, posY, float.Parse(UserSave.UserAquariumFishList[i].scale_z), UserSave.UserAquariumFishList[i].rank, UserSave.UserAquariumFishList[i].time_to_hungry_max);
				sheep.growthRestTime = UserSave.UserAquariumFishList[i].time_to_grow;
				sheep.growthMaxTime = UserSave.UserAquariumFishList[i].time_to_grow_max;
				// Saved growth and hunger times below -10 are first raised to -10. The time away
				// is then subtracted from that value.
				if ( sheep.growthRestTime < -10f ) {
					sheep.growthRestTime = -10f;
				}
				sheep.timeHungry = UserSave.UserAquariumFishList[i].time_to_hungry;
				sheep.timeHungryMax = UserSave.UserAquariumFishList[i].time_to_hungry_max;
				if ( sheep.timeHungry < -10f ) {
					sheep.timeHungry = -10f;
				}
				sheep.foodNow = UserSave.UserAquariumFishList[i].food_now;
				sheep.foodMax = UserSave.UserAquariumFishList[i].food_max;

				sheep.sheardCount = UserSave.UserAquariumFishList[i].sheard_count;

				// 成長の休憩
				if ( UserSave.UserAquariumFishList[i].reset_date_time != null ) {
					string timeSt = UserSave.UserAquariumFishList[i].reset_date_time ;
					string timeFormat = "yyyyMMddHHmmss";
					DateTime stackTime = DateTime.ParseExact(timeSt, timeFormat, null);
					TimeSpan timeSpan = DateTime.Now - stackTime;
					float timeTotal = (float)timeSpan.TotalSeconds;
					if (!TutorialAquarium.TutorialAruariumFlg) {
						sheep.growthRestTime -= timeTotal * FishFoodSpeed();
					}
					sheep.timeHungry -= timeTotal * FishFoodSpeed();
				}
				// もし出荷済だったら表示しない
				if ( sheep.fishGrowth != -1 ) {
					sheep.gameObject.SetActive(true);
				}

				// 左右の初期向きランダム
				if ( UnityEngine.Random.Range(0,2) == 0 ) {
					sheep.uiSprite.gameObject.transform.localScale = new UnityEngine.Vector3 (-1f,1f,1f);
				}
				else {
					sheep.uiSprite.gameObject.transform.localScale = new UnityEngine.Vector3 (1f,1f,1f);
				}

			}

			sheep.name = "Fish " + sheep.fishNumber;
			aquariumFishList.Add(sheep);
		}

		// 出荷の逆算確認
		for ( int i = 0,max = UserSave.UserAquariumSellList.Count; i < max ; i ++ ) {
			// Shipping entries that have a timestamp and a status other than -1 lose the whole
			// time since update_time from time_to_sell, truncated to whole seconds. Status is not
			// changed here; SellFishTimeCheck flips it on its first tick.
			if ( UserSave.UserAquariumSellList[i].update_time != null && UserSave.UserAquariumSellList[i].status != -1 ) {
				string timeSt = UserSave.UserAquariumSellList[i].update_time ;
				string timeFormat = "yyyyMMddHHmmss";

				DateTime stackTime = DateTime.ParseExact(timeSt, timeFormat, null);
				TimeSpan timeSpan = DateTime.Now - stackTime;
				float timeTotal = (float)timeSpan.TotalSeconds;
				if ( !TutorialAquarium.TutorialAruariumFlg ) {
					UserSave.UserAquariumSellList[i].time_to_sell -= (int)( timeTotal * FishFoodSpeed() );
				}
			}
		}
	}

	/// <summary>
	/// Every branch returns 1, so the offline catch-ups that multiply by this value subtract
	/// exactly the elapsed seconds, whatever StatusFishFoodType is.
	/// </summary>
	public static float FishFoodSpeed() {
		if ( UserSave.StatusFishFoodType == 2 ) {
			return 1f;
		}
		if ( UserSave.StatusFishFoodType == 3 ) {
			return 1f;
		}
		return 1f;
	}

	/// <summary>
	/// 深度制御
	/// </summary>
	private void DepthSortCheck(){
		// 確保
		List<AquariumFish> stackList = new List<AquariumFish>();
		
		// Destroy対応
		for ( int i = 0,max = aquariumFishList.Count; i < max; i ++ ) {

			// ヌルなら無視する
			if ( aquariumFishList[i] == null ) {
				continue;
			}

			stackList.Add ( aquariumFishList[i] );
		}

		// With no live fish the method returns here. DepthSortCheck2 is then skipped too, and
		// decoration depths keep their last values.
		if ( stackList == null || stackList.Count <= 0 ) {
			return;
		}

		// 並べ替え
		for ( int i = 0; i < stackList.Count; i ++ ) {
			// An exchange sort orders the fish ascending by the z scale of scaleParent, costing
			// about n²/2 comparisons per frame for n fish.
			for ( int j = i + 1; j < stackList.Count; j ++ ) {
				UnityEngine.Vector3 vec = stackList[i].scaleParent.gameObject.transform.localScale;
				if ( vec.z > stackList[j].scaleParent.gameObject.transform.localScale.z
				    )
				{
					AquariumFish tmp = stackList[i];
					stackList[i] = stackList[j];
					stackList[j] = tmp;
				}
			}
		}
		
		// 実数
		int depth = 60;
		float depthZ = 0f;
		for ( int i = 0,max = stackList.Count; i < max; i ++ ) {
			
			// ヌルなら無視する
			if ( stackList[i] == null ) {
				continue;
			}
			
			// Fish get consecutive NGUI depths from 60 in sorted order, so a larger z scale gets a
			// higher depth and draws above. For example, z scales 1.2, 0.7 and 1.0 get depths 62,
			// 60 and 61.
			stackList[i].uiSprite.depth = depth;
			depth ++;

			depthZ -= 0.1f;
		}
		DepthSortCheck2();
	}

	/// <summary>
	/// 深度制御
	/// </summary>
	private void DepthSortCheck2(){
		// 確保
		List<UISprite> stackList = new List<UISprite>();
		
		// Destroy対応
		for ( int i = 0,max = decorationItemList.Count; i < max; i ++ ) {
			
			// ヌルなら無視する
			if ( decorationItemList[i] == null ) {
				continue;
			}
			
			// Only the sprites are collected, so the sort below works on UISprite references
			// rather than on items.
			stackList.Add ( decorationItemList[i].uiSprite );
		}
		
		// 並べ替え
		for ( int i = 0; i < stackList.Count; i ++ ) {
			for ( int j = i + 1; j < stackList.Count; j ++ ) {
				// The sort is descending by world y. Items higher on screen come first and get
				// lower depths, so lower items draw over them.
				if ( stackList[i].gameObject.transform.position.y
				    < stackList[j].gameObject.transform.position.y
				    )
				{
					UISprite tmp = stackList[i];
					stackList[i] = stackList[j];
					stackList[j] = tmp;
				}
			}
		}
		
		// 実数
		int depth = 20;
		float depthZ = 0f;
		for ( int i = 0,max = stackList.Count; i < max; i ++ ) {
			
			// ヌルなら無視する
			if ( stackList[i] == null ) {
				continue;
			}
			
			// Decoration depths start at 20, which stays below the fish range starting at 60 as
			// long as there are at most 40 decorations.
			stackList[i].depth = depth;
			depth ++;
		}
	}

	/// <summary>
	/// セルの時間計測
	/// </summary>
	private void SellFishTimeCheck(){
		// Frame time accumulates, and a tick happens once the total passes one second.
		// (int)sellTimeSec drops the fraction and the accumulator resets to 0; for example, 1.03 s
		// subtracts 1 and the 0.03 s is lost.
		sellTimeSec += UnityEngine.Time.deltaTime;
		if ( sellTimeSec > 1f ) {
			for ( int i = 0,max = UserSave.UserAquariumSellList.Count; i < max; i ++ ) {
				if ( UserSave.UserAquariumSellList[i] == null ) {
					continue;
				}
				// Only status 0 entries count down. Going below 0 sets status 1 and parks the
				// timer at -10. In the tutorial the timers freeze, but an entry that is already
				// negative still flips status.
				if ( UserSave.UserAquariumSellList[i].status != 0 ) {
					continue;
				}
				if (!TutorialAquarium.TutorialAruariumFlg) {
					UserSave.UserAquariumSellList[i].time_to_sell -= (int)sellTimeSec;
				}
				if ( UserSave.UserAquariumSellList[i].time_to_sell < 0 ) {
					UserSave.UserAquariumSellList[i].status = 1;
					UserSave.UserAquariumSellList[i].time_to_sell = -10;
				}
			}
			sellTimeSec = 0f;
		}
	}

	/// <summary>
	/// 通貨が足りないダイアローグチェック
	/// </summary>
	private void EnoughDialogCheck(){
		// Other code requests these dialogs by setting the static flags. Each flag is cleared
		// before Open, so its dialog opens once per request.
		if ( NotEnoughAsset1Flg ) {
			NotEnoughAsset1Flg = false;
			notEnoughAsset1Dialog.Open();
		}
		if ( NotEnoughAsset2Flg ) {
			NotEnoughAsset2Flg = false;
			notEnoughAsset2Dialog.Open();
		}
	}

	/// <summary>
	/// 金魚の通知確認
	/// </summary>
	private void ExclamationCheck(){

		// 成長
		// フラグ初期化
		int flg = 0;

		// 完成している金魚が居るかどうか確認
		for ( int i = 0, max = aquariumFishList.Count; i < max; i++ ) {
			if ( aquariumFishList[i] == null ) {
				continue;
			}
			// The mark shows if at least one fish has fishGrowth 1; the loop does not stop early.
			if ( aquariumFishList[i].fishGrowth == 1 ) {
				flg = 1;
			}
		}

		// フラグが立ってなかったらビックリマークを消す
		if ( flg == 0 ) {
			exclamationFish.gameObject.SetActive(false);
		}
		// フラグが立ってたら立てる
		else {
			exclamationFish.gameObject.SetActive(true);
		}

		// さかな出荷
		{
			// フラグ初期化
			flg = 0;

			// 出荷できる金魚が居るかどうか確認
			for ( int i = 0, max = UserSave.UserAquariumSellList.Count; i < max; i++ ) {
				if ( UserSave.UserAquariumSellList[i] == null ) {
					continue;
				}
				if ( UserSave.UserAquariumSellList[i].status == 1 ) {
					flg = 1;
				}
			}
			
			// フラグが立ってなかったらビックリマークを消す
			if ( flg == 0 ) {
				exclamationSell.gameObject.SetActive(false);
			}
			// フラグが立ってたら立てる
			else {
				exclamationSell.gameObject.SetActive(true);
			}
		}
	}

	/// <summary>
	/// 設定ボタンを押した
	/// </summary>
	public void ConfigButton(){

		// configTimer is decremented in Update, so taps within 0.5 s of the last accepted one are
		// ignored.
		if ( configTimer > 0f ) {
			return;
		}

		configTimer = 0.5f;

		// configOpen and configClose are kept opposite, and the current state of configOpen
		// decides which way to flip.
		if ( configOpen.activeSelf ) {
			configOpen.SetActive(false);
			configClose.SetActive(true);
		}
		else {
			configOpen.SetActive(true);
			configClose.SetActive(false);
		}
	}

	/// <summary>
	/// 設定変更サウンドボタン
	/// </summary>
	public void ConfigButtonSoundChange(){
		// A SoundVolume of 0 means audible. Pressing stores 1, mutes AudioListener and shows
		// offSprite; pressing again restores volume 1 and onSprite. The sprite is assigned by
		// name.
		if ( UserSave.SoundVolume == 0 ) {
			UserSave.SoundVolume = 1;
			AudioListener.volume = 0f;
			soundUISprite.spriteName = offSprite.name;
		}
		else {
			UserSave.SoundVolume = 0;
			AudioListener.volume = 1f;
			soundUISprite.spriteName = onSprite.name;
		}
	}

	/// <summary>
	/// 設定変更プッシュ
	/// </summary>
	public void ConfigButtonPushNotice(){
		// The flag toggles between 1 and 0, and any value other than 1 becomes 1. The two methods
		// below follow the same pattern for their own flags.
		if ( UserSave.KeyFishFoodNotice == 1 ) {
			UserSave.KeyFishFoodNotice = 0;
		}
		else {
			UserSave.KeyFishFoodNotice = 1;
		}
	}

	/// <summary>
	/// イヌの好みプッシュ
	/// </summary>
	public void ConfigButtonDogLovePushNotice() {
		if ( UserSave.KeyDogLoveNotice == 1 ) {
			UserSave.KeyDogLoveNotice = 0;
		}
		else {
			UserSave.KeyDogLoveNotice = 1;
		}
	}

	/// <summary>
	/// 金魚の成長プッシュ
	/// </summary>
	public void ConfigButtonFishGrowthPushNotice(){
		if ( UserSave.KeyFishGrowthNotice == 1 ) {
			UserSave.KeyFishGrowthNotice = 0;
		}
		else {
			UserSave.KeyFishGrowthNotice = 1;
		}
	}

	/// <summary>
	/// プレゼント獲得（クーポン/ガチャ用）
	/// </summary>
	/// <param name="presentType">Present type.</param>
	/// <param name="elementId">Element id.</param>
	/// <param name="elementVolume">Element volume.</param>
	public void GetGift (int presentType, int elementId, int elementVolume){

		// presentType and elementId are cast without range checks. A value with no case leaves
		// every stock unchanged.
		PresetType presetType = PresetType.None;
		ElementType elementType = ElementType.None;
		int quantity = 0;

		presetType = (PresetType)presentType;
		elementType = (ElementType)elementId;
		quantity = elementVolume;

		switch (presetType) {
		// アイテム
		case PresetType.Item:
			switch (elementType) {
				// コイン
			case ElementType.Coin:
				// Amounts are added as given, so a negative elementVolume lowers the stock.
				UserSave.StatusCoin += elementVolume;
				break;
				// 時短成長
			case ElementType.ItemHasteGrowth:
				UserSave.StatusConsumeItemHasteGrowthHave += elementVolume;
				break;
				// 高速成長
			case ElementType.ItemSuperGrowth:
				UserSave.StatusConsumeItemSuperGrowthHave += elementVolume;
				break;
				// ゴールデンタイム
			case ElementType.ItemFeverGrowth:
				UserSave.StatusConsumeItemFeverGrowthHave += elementVolume;
				break;
				// 犬好み度
			case ElementType.ItemDogsBone:
				UserSave.StatusConsumeItemDogsBoneHave += elementVolume;
				break;
			case ElementType.FishPlus:
				// FishPlus ignores elementVolume and raises StatusFishMaxBuy by one, up to 3. It
				// calls InsertUserSheep with 15 to 17 for the first step, 18 to 20 for the second
				// and 21 to 23 for the third.
				if (UserSave.StatusFishMaxBuy < 3) {
					UserSave.StatusFishMaxBuy ++;
					for (int j = 15 + (UserSave.StatusFishMaxBuy - 1) * 3; j < 15 + (UserSave.StatusFishMaxBuy) * 3; j ++) {
						UserSave.oRMAccess.InsertUserSheep(j);
					}
					// The sheep list is reloaded after the inserts, and FishAddGenerateFlg is
					// raised for GoldFishManager.
					UserSave.UserSheepList = UserSave.oRMAccess.GetUserSheep ();
					GoldFishManager.FishAddGenerateFlg = true;
				}
				break;
			case ElementType.ItemGrowthThree:
				// A single volume adds the same amount to each of the three growth stocks.
				UserSave.StatusConsumeItemHasteGrowthHave += elementVolume;
				UserSave.StatusConsumeItemSuperGrowthHave += elementVolume;
				UserSave.StatusConsumeItemFeverGrowthHave += elementVolume;
				break;
			case ElementType.ItemRareFeverGrowth:
				// These stocks live on the first NewUser2List row, which must exist.
				UserSave.NewUser2List[0].rare_fever_growth_have += elementVolume;
				break;
			case ElementType.ItemHighQualityGrowth:
				UserSave.NewUser2List[0].high_quality_growth_have += elementVolume;
				break;
			case AquariumManager.ElementType.Asset1:
				UserSave.NewUser2List[0].status_asset1 += elementVolume;
				break;
			case AquariumManager.ElementType.Asset2:
				UserSave.NewUser2List[0].status_asset2 += elementVolume;
				break;
			case AquariumManager.ElementType.Diamond:
				// Diamonds are kept in the int02 column of that row.
				UserSave.NewUser2List[0].int02 += elementVolume;
				break;
			}
			break;
		}
	}

	/// <summary>
	/// セーブ
	/// </summary>
	private void Save(){

		// 種類数確認
		FishKindCountSet ();

		// 全部保存
		UserSave.NewUser2List[0].new_total_playtime = (int)UserSave.NewTotalPlayTimeNow;
		// Saving runs in this order: user, dog, each non-null fish, each non-null shipping entry,
		// then PlayerPrefs. The play-time total is truncated to whole seconds first.
		UserSave.SaveUserAll ();
		UserSave.SaveDog ();
		SaveAquariumFishAll ();
		SaveAquariumSellAll ();

		// プレイヤープレファショ
		PlayerPrefs.Save ();

		// ログ記録--エサ消費数
		if ( !GoldFishManager.DebugMode ) {
			// The food-use history record is sent only outside debug mode and only if either food
			// was used. The counters are left as they are here, so later saves send the running
			// totals.
			if ( food1UseCount > 0 || food2UseCount > 0 ) {
				Service.InsertCommonHistory (
					15,
					Utility.GenerateId,
					UserSave.DogName,
					null,
					food1UseCount,
					food1UseNum,
					food2UseCount,
					food2UseNum,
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
					Utility.VersionCode
					);
			}
		}
	}

	/// <summary>
	/// LRW12191154 ゲームから戻ってきたとき等データベースを読み込みなおします
	/// </summary>
	private void Load(){
		// Reloading the scene runs Start again, which rebuilds fish and decorations from the saved
		// lists.
		Application.LoadLevel ("Aquarium");
	}
	
	/// <summary>
	/// LRW12191155 アプリケーションポーズ
	/// </summary>
	/// <param name="pause">If set to <c>true</c> pause.</param>
	private void OnApplicationPause(bool pause) {

		// On pause the state is saved and the pause moment is stored with DateTime.ToString. That
		// uses the current culture's format, which DateTime.Parse reads back on resume.
		if (pause) {
			Save ();
			DateTime stackTime = DateTime.Now;
			UserSave.PauseTime = stackTime.ToString ();
		} else {
			// 復帰したときはデータをリロードする
			if (!TutorialAquarium.TutorialAruariumFlg && !GoldFishManager.BillingFlg) {
				if ( !GoldFishManager.VideoFlg ) {
					Load ();
				}
				else {
					// 10分まで操作できる
					if ( string.IsNullOrEmpty ( UserSave.PauseTime ) ) {
						UserSave.PauseTime = System.DateTime.Now.ToString();
					}
					DateTime stackTime = DateTime.Parse (UserSave.PauseTime);
					TimeSpan timeSpan = DateTime.Now - stackTime;
					float timeTotal = (float)timeSpan.TotalSeconds;
					if ( timeTotal > 600f ) {
						Load ();
					}
				}
			}
			// Both flags are cleared on every resume, so each one affects a single return.
			GoldFishManager.VideoFlg = false;
			GoldFishManager.BillingFlg = false;
		}
	}
	
	/// <summary>
	/// LRW12191156 自分で終了したとき
	/// </summary>
	private void OnApplicationQuit() {
		// Quitting saves the same way as pausing, but no pause time is recorded.
		Save ();
	}

	/// <summary>
	/// One web-service call per value pushes the name (only when non-empty), coin count, total
	/// shears, fish kinds, strokes, play time in whole seconds, slot count and both currencies.
	/// </summary>
	private void SendServer(){

		// 名前送信
		if ( !string.IsNullOrEmpty ( UserSave.DogName ) ) {
			Cross.WebService.Service.UpdateUserName(UserSave.DogName);
		}

		// コイン付与
		Cross.WebService.Service.UpdateInt01(UserSave.StatusCoin);
		// 累計毛刈り数
		Cross.WebService.Service.UpdateInt02(UserSave.TotalFishShear);
		// 確認金魚の数
		Cross.WebService.Service.UpdateInt03(UserSave.StatusFishKind);
		// なで回数
		Cross.WebService.Service.UpdateInt04(UserSave.DogStroke);
		// プレイ時間
		Cross.WebService.Service.UpdateInt05((int)UserSave.StatusPlayTime);
		// 金魚の枠
		Cross.WebService.Service.UpdateInt06(UserSave.StatusFishMaxBuy);
		// 通貨１
		Cross.WebService.Service.UpdateInt07(UserSave.NewUser2List[0].status_asset1);
		// 通貨２
		Cross.WebService.Service.UpdateInt08(UserSave.NewUser2List[0].status_asset2);
	}
	/// <summary>
	/// The body is empty, so the call at the start of Save has no effect.
	/// </summary>
	private void FishKindCountSet(){
	}
	#endregion

	//--------------------------------------------

	//--------------------------------------------
	#region どうぶつ
	#endregion

	#region シーン移動

	/// <summary>
	/// ゲームボタン
	/// </summary>
	public void GameButton(){
		// SceneChange blocks repeat taps until Start clears it. State is saved before the loading
		// manager switches to the Game scene.
		if ( SceneChange ) {
			return;
		}
		SceneChange = true;
		Save ();
		LoadingManager.SceneChangeStart ("Game");
	}
	#endregion

	#region 金魚

	/// <summary>
	/// 金魚を現在の状態として保存する
	/// </summary>
	public void SaveAquariumFishAll(){
		// Null entries are skipped. Fish with fishGrowth -1 are still saved because they stay in
		// the list.
		for ( int i = 0,max = aquariumFishList.Count; i < max; i++ ) {
			if ( aquariumFishList[i] == null ) {
				continue;
			}
			UserSave.SaveAquariumFish ( aquariumFishList[i] );
		}
	}

	/// <summary>
	/// 金魚の出荷を現在の状態として保存する
	/// </summary>
	public static void SaveAquariumSellAll(){
		for ( int i = 0,max = UserSave.UserAquariumSellList.Count; i < max; i++ ) {
			if ( UserSave.UserAquariumSellList[i] == null ) {
				continue;
			}
			UserSave.SaveAquariumSell ( UserSave.UserAquariumSellList[i] );
		}		
	}

	/// <summary>
	/// 金魚の通知測定
	/// </summary>
	public bool AquariumFishGrowthNotificationTimeCheck(){
		// -100 is a starting floor. The method returns false when no fish has fishGrowth other
		// than -1, or when all their times are -100 or lower. For example, times 30, -10 and 120
		// leave 120 and return true.
		AquaiumFishNoticeTime = -100f;
		for ( int i = 0, max = aquariumFishList.Count; i < max; i ++ ) {
			if ( aquariumFishList[i] == null ) {
				continue;
			}
			if ( aquariumFishList[i].fishGrowth == -1 ) {
				continue;
			}
			if ( aquariumFishList[i].growthRestTime > AquaiumFishNoticeTime ) {
				AquaiumFishNoticeTime = aquariumFishList[i].growthRestTime;
			}
		}

		if ( AquaiumFishNoticeTime == -100f ) {
			return false;
		}

		return true;
	}

	/// <summary>
	/// 金魚の出荷通知測定
	/// </summary>
	public bool AquariumSellGrowthNotificationTimeCheck(){
		// The same scan runs over time_to_sell2, a different field from the time_to_sell that
		// SellFishTimeCheck counts down.
		AquaiumSellNoticeTime = -100f;
		for ( int i = 0, max = UserSave.UserAquariumSellList.Count; i < max; i ++ ) {
			if ( UserSave.UserAquariumSellList[i] == null ) {
				continue;
			}
			if ( UserSave.UserAquariumSellList[i].status == -1 ) {
				continue;
			}
			if ( UserSave.UserAquariumSellList[i].time_to_sell2 > AquaiumSellNoticeTime ) {
				AquaiumSellNoticeTime = UserSave.UserAquariumSellList[i].time_to_sell2;
			}
		}

		if ( AquaiumSellNoticeTime == -100f ) {
			return false;
		}
		
		return true;
	}
	#endregion

	#region どうぶつ状態とアクアリウムの通知
	#endregion

	#region アイテム
	#endregion

	#region アクアリウム通知
	#endregion

	#region 金魚装飾アイテム

	/// <summary>
	/// 装飾アイテムの初期化
	/// </summary>
	private void DecorationInitialize(){

		// 確保
		List<Tbl_User_Items> itemsList = new List<Tbl_User_Items>();

		// とりあえずデータベースを走査して金魚のアイテムのものを配置する
		for ( int i = 0,max = UserSave.UserItemsList.Count; i < max; i ++ ) {
			if ( UserSave.UserItemsList[i] == null ) {
				continue;
			}
			// Placed items are those with category 40 and item_param01 equal to 1. The type is
			// item_id minus 3999; for example, 4003 gives type 4, which DecorationItemRelease maps
			// back with 4000 + type - 1.
			if ( UserSave.UserItemsList[i].category_id == 40 && UserSave.UserItemsList[i].item_param01 == 1 ) {
				// アイテムを生成する
				DecorationItemGenerate ( UserSave.UserItemsList[i].item_id - 4000 + 1
				                         , UserSave.UserItemsList[i].position_x
				                         , UserSave.UserItemsList[i].position_y
				                         );
			}
		}
	}

	/// <summary>
	/// 装飾アイテム生成
	/// </summary>
	/// <param name="type">Type.</param>
	private void DecorationItemGenerate( int type,  int posX, int posY ){
		
		// 生成
		ItemAquarium item = Instantiate (decorationItemOriginal);
		// The clone takes the template's parent, scale and z, and is activated explicitly.
		item.transform.SetParent (decorationItemOriginal.transform.parent);
		item.transform.localScale = decorationItemOriginal.transform.localScale;
		item.transform.localPosition = new UnityEngine.Vector3 (posX, posY, decorationItemOriginal.transform.localPosition.z + 0);
		item.gameObject.SetActive (true);

		// スプライトを代入する
		item.type = type;
		// The sprite is chosen by name, so each type needs an atlas sprite called
		// aquarium_decoration_ followed by the type number.
		item.uiSprite.spriteName = "aquarium_decoration_" + type;
		
		// リストに追加
		decorationItemList.Add (item);

		// リミット確認
		if ( !item.LimitJudge() ) {
			// The item joins the list first. When LimitJudge returns false, it is moved to the
			// local origin instead of its saved spot.
			item.transform.localPosition = new UnityEngine.Vector3 (0f, 0f, decorationItemOriginal.transform.localPosition.z + 0);
		}
	}

	/// <summary>
	/// 装飾アイテム表示
	/// </summary>
	public void DecorationItemOn( int type ){
		// Every item of this type is reactivated. Only when none exists is a new one created at
		// 0,0, so hidden items are reused rather than duplicated.
		int count = 0;
		for ( int i = 0,max = decorationItemList.Count; i < max; i ++ ) {
			if ( decorationItemList[i] == null ) {
				continue;
			}
			if ( decorationItemList[i].type == type ) {
				decorationItemList[i].gameObject.SetActive(true);
				count ++;
			}
		}
		if ( count == 0 ) {
			DecorationItemGenerate ( type, 0, 0 );
		}
	}

	/// <summary>
	/// 装飾アイテム設置解除
	/// </summary>
	public void DecorationItemOff( int type ){
		// Items are hidden without being removed, so each keeps its list slot and position for
		// DecorationItemOn.
		for ( int i = 0,max = decorationItemList.Count; i < max; i ++ ) {
			if ( decorationItemList[i] == null ) {
				continue;
			}
			if ( decorationItemList[i].type == type ) {
				decorationItemList[i].gameObject.SetActive(false);
			}
		}
	}

	/// <summary>
	/// 装飾アイテムをタップした
	/// </summary>
	/// <param name="di">Di.</param>
	public void DecorationItemTap( ItemAquarium di ){
		// This starts a drag. 0.2 s must pass in DecorationItemMoving before the item follows the
		// pointer, so a short tap does not move it.
		this.decorationItemMoving = di;
		this.decorationFlg = true;
		this.decorationTimer = 0.2f;
	}

	/// <summary>
	/// 装飾アイテム離した
	/// </summary>
	/// <param name="dItem">D item.</param>
	public void DecorationItemRelease( ItemAquarium dItem ){
		// Stores the item's local position, truncated to ints, under item id 4000 + type - 1 in
		// category 40.
		UserSave.UpdateItemUseOn ( 40, 4000 + dItem.type - 1, (int)dItem.transform.localPosition.x, (int)dItem.transform.localPosition.y  );
	}

	/// <summary>
	/// 装飾アイテムの動き
	/// </summary>
	private void DecorationItemMoving(){

		// The last tapped item stays referenced after release, so its colour is reset to white
		// each frame.
		if ( decorationItemMoving == null ) {
			return;
		}

		// Half transparency marks the item while it is being dragged after the delay.
		if ( decorationTimer < 0f && decorationFlg && decorationItemMoving != null ) {
			decorationItemMoving.uiSprite.color = new Color ( 1f, 1f, 1f, 0.5f );
		}
		else {
			decorationItemMoving.uiSprite.color = UnityEngine.Color.white;
		}
		
		// フラグが立ってなければ通らない
		if ( !decorationFlg ) {
			return;
		}

		decorationTimer -= UnityEngine.Time.deltaTime;
		
		// タイマーが設定値以上になったら動くようにする
		if ( decorationTimer < 0f ) {
			// ポジション取得
			Vector3 mp = Input.mousePosition;
			// The screen point at depth 7 from the camera is converted to world space. Only x and
			// y are applied, so the item keeps its own z.
			mp.z = 7;
			Vector3 target = cam.ScreenToWorldPoint(mp);
			
			// ポジションのベクターをセットする
			mousePos = new Vector3(target.x, target.y, target.z);
			decorationItemMoving.transform.position = new Vector3 (mousePos.x, mousePos.y, decorationItemMoving.transform.position.z);
		}
		
		// タップを離した瞬間、フラグを折る
		if ( Input.GetMouseButtonUp(0) ) {
			decorationFlg = false;
			return;
		}
	}

	/// <summary>
	/// デカク
	/// </summary>
	public void UpDecorationButton(){
		// The value moves in steps of 5 and is clamped to 0 to 100; from the start value of 20,
		// four presses reach 40. The field is static, so the value survives scene reloads within a
		// run.
		DecorationPositionScaleCorrect += 5;
		if ( DecorationPositionScaleCorrect > 100f ) {
			DecorationPositionScaleCorrect = 100f;
		}
	}

	/// <summary>
	/// ちいさく
	/// </summary>
	public void DownDecorationButton(){
		DecorationPositionScaleCorrect -= 5;
		if ( DecorationPositionScaleCorrect < 0f ) {
			DecorationPositionScaleCorrect = 0f;
		}
	}
	#endregion

	#region 背景

	#endregion

	#region 拡大縮小移動

	#endregion

	#region 実績

	#endregion

	#region ソーシャルボタン

	/// <summary>
	/// ソーシャルボタン
	/// </summary>
	public void SocialButton(){
		
		// ダイアログ閉じたときの処理
		socialHelpDialog.gameObject.SetActive(false);
	}
	#endregion
}
