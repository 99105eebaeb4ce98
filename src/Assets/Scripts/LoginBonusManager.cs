/*
 * Runs the daily login bonus. Start rebuilds the streak counters from the saved total, fills the
 * two weekly reward tables and their labels, and after a short delay asks the server for the
 * current time. Login compares that time with the last login date kept in PlayerPrefs. On a new
 * day it advances the counters, grants the reward for the current slot of the week, fills the
 * dialog text and marks the seven day icons. Update then swaps the current day's icon and animates
 * a coin counter that CountStart switches on. All counters and the date live in PlayerPrefs
 * through the static properties.
 */
using UnityEngine;
using System.Collections;
using Cross.WebService;
using System.Collections.Generic;
using GoldFishSetting;
using System;

public class LoginBonusManager : MonoBehaviour {

	/// <summary>
	/// Display names in GiftType order, so the enum's integer value indexes them directly; Login
	/// picks the Japanese or English array by language.
	/// </summary>
	public static string[] jpItemNameString = { "コイン","即成長剤","超成長剤","フィーバー成長剤","犬ガム","虹の雫" };
	public static string[] usItemNameString = { "Coin","Instant growth agent","Ultra growth agent","Fever growth agent","Dog Gum", "Drops"};

	//ログインボーナスのリスト
	public static List<DLB> LoginBonusList = new List<DLB>();
	/// <summary>
	/// Reward tables for the first week and for every later week; Start appends the rewards and
	/// points LoginBonusList at one of the two.
	/// </summary>
	public static List<DLB> LoginBonus1List = new List<DLB>();
	public static List<DLB> LoginBonus2List = new List<DLB>();

	//ログインボーナスを起動するか
	public static bool LoginFlg { get; set; }

	[SerializeField]
	GameObject LoginBonusDialog;

	/// <summary>
	/// Day icons indexed by slot in the week: earlier slots show egg3, the current and later slots
	/// egg1, and Update turns the current one to egg2.
	/// </summary>
	[SerializeField]
	LoginBonusIcon[] bonusCoin = new LoginBonusIcon[7];
	LoginBonusIcon nowIcon;

	[SerializeField]
	GameObject[] coinParent = new GameObject[7];

	[SerializeField]
	UILabel totalUILabel;
	[SerializeField]
	UILabel continuousUILabel;
	[SerializeField]
	UILabel coinGetUILabel;


	[SerializeField]
	GameObject bonusEffect;
	[SerializeField]
	GameObject pinkBack;

	/// <summary>
	/// Zero-based position of ContinuousLogin within a seven-day week, set in Login.
	/// </summary>
	int continiousKeep = 0;
	/// <summary>
	/// PlayerPrefs keys behind the static properties below.
	/// </summary>
	const string YearSave = "YearBonusSave";
	const string MonthSave = "MonthBonusSave";
	const string DaySave = "DayBonusSave";
	const string ContinuousLoginSave = "ContinuousLoginSave";
	const string ContinuousLoginSubSave = "ContinuousLoginSubSave";
	const string TotalLoginSave = "TotalLoginSave";
	const string firstSave = "firstSave";

	
	public enum GiftType
	{
		Coin,
		ItemHasteGrowth,
		ItemSuperGrowth,
		ItemFeverGrowth,
		ItemDogBone,
		Diamond
	}

	public System.Collections.Generic.List<UnityEngine.Sprite> giftSpriteList = new System.Collections.Generic.List<UnityEngine.Sprite>();
	public System.Collections.Generic.List<UILabel> numUILabelList = new System.Collections.Generic.List<UILabel>();
	public System.Collections.Generic.List<UISprite> giftUISpriteList = new System.Collections.Generic.List<UISprite>();

	/// <summary>
	/// The last login date is split into three PlayerPrefs ints; PlayerPrefs.GetInt returns 0 for a
	/// missing key, so these read 0 before the first login.
	/// </summary>
	public static int Year
	{
		get
		{
			return PlayerPrefs.GetInt(YearSave);
		}
		set
		{
			PlayerPrefs.SetInt(YearSave, value);
		}
	}
	
	public static int Month
	{
		get
		{
			return PlayerPrefs.GetInt(MonthSave);
		}
		set
		{
			PlayerPrefs.SetInt(MonthSave, value);
		}
	}

	public static int Day
	{
		get
		{
			return PlayerPrefs.GetInt(DaySave);
		}
		set
		{
			PlayerPrefs.SetInt(DaySave, value);
		}
	}

	public static int ContinuousLogin
	{
		get
		{
			return PlayerPrefs.GetInt(ContinuousLoginSave);
		}
		set
		{
			PlayerPrefs.SetInt(ContinuousLoginSave, value);
		}
	}
	public static int TotalLogin
	{
		get
		{
			return PlayerPrefs.GetInt(TotalLoginSave);
		}
		set
		{
			PlayerPrefs.SetInt(TotalLoginSave, value);
		}

	}

	/// <summary>
	/// Zero until Login has run once, then 1; Login treats zero as a first login.
	/// </summary>
	public static int FirstAction
	{
		get
		{
			return PlayerPrefs.GetInt(firstSave);
		}
		set
		{
			PlayerPrefs.SetInt(firstSave, value);
		}
	}
	/// <summary>
	/// One-based slot into the current week's reward table; Login wraps it from 8 back to 1.
	/// </summary>
	public static int ContinuousLoginSub
	{
		get
		{
			return PlayerPrefs.GetInt(ContinuousLoginSubSave);
		}
		set
		{
			PlayerPrefs.SetInt(ContinuousLoginSubSave, value);
		}
		
	}

	/// <summary>
	/// One reward: its kind and how many are given.
	/// </summary>
	public class DLB
	{
		public GiftType giftType = new GiftType();
		public int giftNum = 1;

		public DLB(GiftType giftType, int giftNum)
		{
			this.giftType = giftType;
			this.giftNum = giftNum;
		}
	}
	/// <summary>
	/// Both streak counters are rebuilt from TotalLogin rather than kept from earlier saves; the
	/// slot is reduced modulo 7 once the total reaches 8, so TotalLogin 10 gives ContinuousLoginSub
	/// 3.
	/// </summary>
	void Start ()
	{
		ContinuousLogin = TotalLogin;
		ContinuousLoginSub = TotalLogin;

		if (ContinuousLoginSub >= 8) 
		{
			ContinuousLoginSub = TotalLogin % 7;
		}

		//リストを作る
		LoginBonus1List.Add(new DLB(GiftType.Diamond, 5));
		LoginBonus1List.Add(new DLB(GiftType.Coin, 200));
		LoginBonus1List.Add(new DLB(GiftType.Diamond, 5));
		LoginBonus1List.Add(new DLB(GiftType.Coin, 300));
		LoginBonus1List.Add(new DLB(GiftType.ItemHasteGrowth, 1));
		LoginBonus1List.Add(new DLB(GiftType.Coin, 500));
		LoginBonus1List.Add(new DLB(GiftType.Diamond, 5));

		LoginBonus2List.Add(new DLB(GiftType.Coin, 500));
		LoginBonus2List.Add(new DLB(GiftType.Diamond, 5));
		LoginBonus2List.Add(new DLB(GiftType.Coin, 1000));
		LoginBonus2List.Add(new DLB(GiftType.Diamond, 5));
		LoginBonus2List.Add(new DLB(GiftType.Coin, 1500));
		LoginBonus2List.Add(new DLB(GiftType.ItemFeverGrowth, 1));
		LoginBonus2List.Add(new DLB(GiftType.Coin, 2000));

		// Totals below 7 use the first-week table, so days one to seven can differ from later
		// weeks.
		LoginBonusList = new List<DLB>();
		if (TotalLogin < 7) 
		{
			LoginBonusList = LoginBonus1List;
		}
		else
		{
			LoginBonusList = LoginBonus2List;
		}


		// Each row label gets "x" and the count, and its sprite is taken from giftSpriteList at
		// the GiftType value, so that list must follow the enum order; a Diamond entry uses
		// giftSpriteList[5]. Rows without a label are skipped.
		for (int i = 0, count = this.numUILabelList.Count; i < count; ++i)
		{
			if(this.numUILabelList[i] == null)
			{
				continue;
			}

			this.numUILabelList[i].text = "x" + LoginBonusList[i].giftNum;
			this.giftUISpriteList[i].spriteName = this.giftSpriteList[(int)LoginBonusList[i].giftType].name;
		}

		timer = 1f;
		LoginFlg = true;

		// Waits 0.7 s at level 1 or below and 0.3 s otherwise before checking.
		if (StageSelectManager.Level <= 1) 
		{
			StartCoroutine(LoginBonusCheck(0.7f));
		}
		else
		{
			StartCoroutine(LoginBonusCheck(0.3f));
		}


	}

	/// <summary>
	/// Receives the server time. The stored date becomes "yesterday" at midnight, so ts.Days counts
	/// whole days from it: stored 5th and a server time of 6th 10:00 give 1 day 10 hours, so Days
	/// is 1.
	/// </summary>
	void Login(DateTime today)
	{
		if(this.LoginBonusDialog.activeSelf)
		{
			this.LoginBonusDialog.SetActive(false);
		}
		
		// A fixed past date guarantees a positive difference on the very first login.
		if (FirstAction == 0) 
		{
			//一致しない日、過去の日付を強制的に入れる
			Year = 2014;
			Month = 10;
			Day = 2;
		}
		
		//DateTimeを作る
		DateTime yesterday = new DateTime(Year, Month, Day);
		Debug.Log("ログインボーナス今日" + today);
		Debug.Log("ログインボーナス昨日" + yesterday);

		///今日の時間を保存
		//引いて計算


		// 差を計算
		TimeSpan ts = today - yesterday;
		// The new date is stored before the counters change, so a later call on the same day sees
		// Days 0 and grants nothing.
		Year = today.Year;
		Month = today.Month;
		Day = today.Day;
		//一致なら連続加算
		if (ts.Days == 1 || FirstAction == 0)
		{
			FirstAction = 1;
			ContinuousLogin++;

			ContinuousLoginSub++;
			if (ContinuousLoginSub >= 8) 
			{
				ContinuousLoginSub = 1;
			}
		}
		else if (ts.Days >= 2 )
		{
			FirstAction = 1;
			ContinuousLogin++;

			ContinuousLoginSub++;
			if (ContinuousLoginSub >= 8) 
			{
				ContinuousLoginSub = 1;
			}
		}
		
		if (LoginBonusList == null || LoginBonusList.Count <= 0)
		{
			return;
		}
		//条件を満たして、振幅
		if (ts.Days > 0) 
		{
			loginFlg = true;
			//ログインフラグ
			timer = 1f;
			TotalLogin++;
			 
			DLB dlb = LoginBonusList[ContinuousLoginSub - 1];

			int giftTypeInt = (int)dlb.giftType;
			int giftNum = dlb.giftNum;

			string itemName = string.Empty;
			if (LocalizeData.LanguageType == 1)
			{
				itemName = LoginBonusManager.jpItemNameString[giftTypeInt];
			}
			else
			{
				itemName = LoginBonusManager.usItemNameString[giftTypeInt];
			}

			// Diamonds are added to int02 of the first NewUser2List entry; every other kind is
			// added to its matching UserSave counter.
			switch (giftTypeInt)
			{
				case (int)GiftType.Coin:
					UserSave.StatusCoin += giftNum;
					break;

				case (int)GiftType.ItemHasteGrowth:
					UserSave.StatusConsumeItemHasteGrowthHave += giftNum;
					break;

				case (int)GiftType.ItemSuperGrowth:
					UserSave.StatusConsumeItemSuperGrowthHave += giftNum;
					break;

				case (int)GiftType.ItemFeverGrowth:
					UserSave.StatusConsumeItemFeverGrowthHave += giftNum;
					break;

				case (int)GiftType.ItemDogBone:
					UserSave.StatusConsumeItemDogsBoneHave += giftNum;
					break;

				case (int)GiftType.Diamond:
					UserSave.NewUser2List[0].int02 += giftNum;
					break;
			}
	
			if (LocalizeData.LanguageType == 1)
			{
				totalUILabel.text = "通算ログイン\n" + TotalLogin + "日目";
				continuousUILabel.text = "連続ログイン\n" + ContinuousLogin + "日目";
				coinGetUILabel.text = itemName + "を" + giftNum + "個ゲットしました！";
			}
			else
			{
				totalUILabel.text = "Login Day " + TotalLogin + " !";
				continuousUILabel.text = "Consecutive Login Bonus!\n Login Day " + ContinuousLogin + " !";
				coinGetUILabel.text = "You got " + giftNum + " " + itemName + " !";
			}
			
			if(!LoginBonusDialog.activeSelf)
			{
				LoginBonusDialog.SetActive(true);
			}
			
			// Outside debug mode, the grant is sent to the server history with the item name, gift
			// type and count.
			if(GoldFishManager.DebugMode == false)
			{
				Service.InsertCommonHistory(
					(int)Cross.WebService.InsertCommonHistory.挙動.ログインボーナス,
					Utility.GenerateId,
					itemName,
					null,
					(int)Cross.WebService.InsertCommonHistory.使用通貨.None,
					giftTypeInt,
					giftNum,
					(int)Cross.WebService.InsertCommonHistory.要因.WEB,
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
					Utility.VersionCode,
					null,
					null,
					null);
			}
		}
		
		
		
		//POSを確認し、ボーナスを番目を合わせる
		if (ContinuousLogin % 7 == 0)
		{
			// Maps the streak to a zero-based weekday: ContinuousLogin 7 gives 6, 8 gives 0 and 10
			// gives 2.
			continiousKeep = 6;
		}
		else
		{
			continiousKeep = (ContinuousLogin % 7) - 1;
		}

		// With slot 3, icons 0 and 1 show egg3 and icons 2 to 6 show egg1; null entries are
		// skipped.
		for (int i = 0, count = this.bonusCoin.Length; i < count; ++i)
		{
			if(this.bonusCoin[i] == null)
			{
				continue;
			}

			if (i == ContinuousLoginSub - 1)
			{
				this.nowIcon = this.bonusCoin[i];
			}
			
			if (i >= ContinuousLoginSub - 1)
			{
				this.nowIcon = this.bonusCoin[i];
				this.bonusCoin[i].egg1.SetActive(true);
				this.bonusCoin[i].egg2.SetActive(false);
				this.bonusCoin[i].egg3.SetActive(false);
			}

			if (i < ContinuousLoginSub - 1)
			{
				this.bonusCoin[i].egg1.SetActive(false);
				this.bonusCoin[i].egg2.SetActive(false);
				this.bonusCoin[i].egg3.SetActive(true);
			}
		}

		// Hides the coin holders for days already passed and shows the rest.
		for (int i = 0, count = this.coinParent.Length; i < count; ++i)
		{
			if(this.coinParent[i] == null)
			{
				continue;
			}

			if (i < ContinuousLoginSub - 1)
			{
				this.coinParent[i].gameObject.SetActive(false);
			}
			else
			{
				this.coinParent[i].gameObject.SetActive(true);
			}
		}

		// Writes the PlayerPrefs changes to disk.
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Skips the bonus while a tutorial or market update is running. A default DateTime from the
	/// server means the time could not be read, and Login is not called.
	/// </summary>
	IEnumerator LoginBonusCheck(float wait)
	{
		yield return new WaitForSeconds(wait);
		if (!TutorialAquarium.TutorialAruariumFlg && !GoldFishManager.TutorialFlg && !GoldFishManager.MarketUpdateFlg)
		{
			Service.LoadServerTime(
				null, 
				null, 
				(m) =>
				{
					if (m == default(DateTime))
					{
						Debug.Log("時間とれないよ：LoginBonus");
						return;
					}
					Login(m);
					Debug.Log("ログインボーナス判定 " + m);
					return;
				});
		}
	}

	float timer;
	bool loginFlg;
	
	/// <summary>
	/// timer falls by 0.05 per frame rather than by elapsed time, so about 40 frames after a reward
	/// the current day's icon switches to egg2.
	/// </summary>
	void Update () 
	{
		timer -= 0.05f;
		if (loginFlg && timer < -1f)
		{
			bonusCoin[ContinuousLoginSub - 1].egg1.SetActive(false);
			bonusCoin[ContinuousLoginSub - 1].egg2.SetActive(true);
			bonusCoin[ContinuousLoginSub - 1].egg3.SetActive(false);
		}

		finaltimer -= Time.deltaTime;

		// Eases dummyCoin toward ItemManager.Coin by 5% of the remaining gap per frame; going from
		// 0 toward 1000 it reaches 50 after one frame. Once within 1 coin it snaps to Coin minus 1
		// and stops.
		if (countFlg && !finalFlg)
		{
			dummyCoin += (ItemManager.Coin - dummyCoin)*0.05f;
			if (ItemManager.Coin <= dummyCoin + 1.0f)
			{
				dummyCoin = ItemManager.Coin - 1f;
				finalFlg = true;
				finaltimer = 0.3f;
			}

		}
	}

	[SerializeField]
	GameObject moneyBonusParent;
	[SerializeField]
	UILabel moneyDummy;
	float dummyCoin;

	bool countFlg = false;
	bool finalFlg = false;
	float finaltimer;

	public void CountStart()
	{
		countFlg = true;
	}

	public void DebugLogin()
	{
		// Simulates a login one day after the current device time.
		Login(DateTime.Now + new TimeSpan(1, 0, 0, 0));
	}

	public void TutorialLogin()
	{
		// Clears the tutorial flag first so that the guard in LoginBonusCheck lets the check
		// through.
		GoldFishManager.TutorialFlg = false;
		StartCoroutine(LoginBonusCheck(1f));	
	}
	
	public static void GetSend(int type,int c)
	{

	}
	public static void UseSend(int type,int c)
	{
		
	}
}
