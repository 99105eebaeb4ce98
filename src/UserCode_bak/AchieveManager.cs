/*
 * Builds the achievement list from the Resources text asset named Achieve and grants rewards.
 * Progress counters are static properties stored in PlayerPrefs, and each row's claim state is
 * saved under "AchieveGetSave" plus its row number. AchieveCreate runs on enable and again on the
 * Update after a claim, destroying the old rows and cloning one Achieve per data line. AchieveGet,
 * called from a row, adds the reward to the matching store, shows the dialog, records and saves
 * the claim, then sets getFlg so the list is rebuilt with the new state.
 */
using UnityEngine;
using System.Collections.Generic;

public class AchieveManager:MonoBehaviour
{
	[SerializeField]
	private Achieve achieve;

	[SerializeField]
	private GameObject getDialog;
	[SerializeField]
	private UISprite getItemUISprite;
	[SerializeField]
	private UILabel getNumUILabel;

	//毎日の達成
	public static int AchieveTotalDay
	{
		set{ PlayerPrefs.SetInt(AchieveTotalDaySave,value);}
		// PlayerPrefs.GetInt returns 0 for a key never saved, so each counter starts at 0.
		get{ return PlayerPrefs.GetInt(AchieveTotalDaySave);}
	}
	public const string AchieveTotalDaySave = "AchieveTotalDaySave";

	//ステージ開放
	public static int AchieveStageLevel
	{
		set{ PlayerPrefs.SetInt(AchieveStageLevelSave,value);}
		get{ return PlayerPrefs.GetInt(AchieveStageLevelSave);}
	}
	public const string AchieveStageLevelSave = "AchieveStageLevelSave";

	//泡消した数
	public static int AchieveBubbleErase
	{
		set{ PlayerPrefs.SetInt(AchieveBubbleEraseSave,value);}
		get{ return PlayerPrefs.GetInt(AchieveBubbleEraseSave);}
	}
	public const string AchieveBubbleEraseSave = "AchieveBubbleEraseSave";

	//赤ちゃん助けた回数
	public static int AchieveBabyGet
	{
		set{ PlayerPrefs.SetInt(AchieveBabyGetSave,value);}
		get{ return PlayerPrefs.GetInt(AchieveBabyGetSave);}
	}
	public const string AchieveBabyGetSave = "AchieveBabyGetSave";

	//お宝取得した回数
	public static int AchieveGoldGet
	{
		set{ PlayerPrefs.SetInt(AchieveGoldGetSave,value);}
		get{ return PlayerPrefs.GetInt(AchieveGoldGetSave);}
	}
	public const string AchieveGoldGetSave = "AchieveGoldGetSave";

	//ステージに出撃した回数
	public static int AchieveStagePlayCount
	{
		set{ PlayerPrefs.SetInt(AchieveStagePlayCountSave,value);}
		get{ return PlayerPrefs.GetInt(AchieveStagePlayCountSave);}
	}
	public const string AchieveStagePlayCountSave = "AchieveStagePlayCountSave";

	//星を取った数
	public static int AchieveStarGet
	{
		set{ PlayerPrefs.SetInt(AchieveStarGetSave,value);}
		get{ return PlayerPrefs.GetInt(AchieveStarGetSave);}
	}
	public const string AchieveStarGetSave = "AchieveStarGetSave";

	public static int GetOKNum;

	[SerializeField]
	private GameObject loadingObject;

	private bool getFlg;
	private float getTimer = 1.0f;

	//------------------------
	[SerializeField]
	private List<string> achieveStringList = new List<string>();
	[SerializeField]
	private List<string> achieveStringJpList = new List<string>();
	[SerializeField]
	private List<string> achieveStringUsList = new List<string>();
	//報酬のスプライト
	[SerializeField]
	private List<Sprite> achieveGetSpriteList = new List<Sprite>();

	//アチーブのプレハブをファイルを比べて作るために用意
	private List<Achieve> achieveList = new List<Achieve>();
	//アチーブ獲得しているか確認用のリスト
	private List<Achieve> achieveGetList = new List<Achieve>();
	//アチーブ獲得の判定を入れ込んでいくフラグ管理用
	private List<AchieveType> achieveTypeList = new List<AchieveType>();
	//------------------------
	/// <summary>
	/// アチーブの種類によって分類される種類
	/// </summary>
	public enum AchieveType
	{
		TotalDay,
		StarGet,
		StageLevel,
		StagePlayCount,
		BubbleErase,
		BabyGet,
		GoldGet,
	}
	/// <summary>
	/// アチーブ取得したときにGETできるアイテムの種類
	/// </summary>
	public enum AchieveGiveType
	{
		Diamond,
		Item3Almighty,
		Item4Penetrate,
		Item5ColorChange,
		Item2Refrect,
		Item1Three,
		Life,
	}

	[SerializeField]
	private GameObject gotJp;
	[SerializeField]
	private GameObject gotUs;

	private int generateCount;

	//アチーブの記録用
	public static void AchieveGetRecord(int num,int value)
	{
		string s = "AchieveGetSave";
		// The key is prefix plus row number; for example, row 3 uses "AchieveGetSave3". The shown
		// code writes 2 to mark a claim.
		PlayerPrefs.SetInt(s + num,value);
	}
	public static int AchieveGetLoad(int num)
	{
		string s = "AchieveGetSave";
		return PlayerPrefs.GetInt(s + num);
	}

	private void OnEnable()
	{
		AchieveCreate();
	}

	void Update()
	{
		if(getFlg)
		{
			// Cleared first so each claim causes exactly one rebuild, on the next frame after
			// AchieveGet.
			getFlg = false;
			AchieveCreate();
		}
	}

	public void AchieveCreate()
	{
		// Old rows are destroyed before cloning so repeated calls do not stack duplicate rows.
		for(int i = 0; i < achieveList.Count; i++)
		{
			Destroy(achieveList[i].gameObject);
		}
		achieveList.Clear();

		int star = 0;
		// Stars are summed over stages 1 to Level; Level 0 gives 0.
		for(int i = 1; i <= StageSelectManager.Level; i++)
		{
			star += StageSelectManager.StarLoad(i);
		}
		//AchieveTypeの順の現在値
		int[] nowNumList = { AchieveTotalDay, star, StageSelectManager.Level, AchieveStagePlayCount, AchieveBubbleErase, AchieveBabyGet, AchieveGoldGet };

		//1行目は見出し
		string[] lines = Resources.Load<TextAsset>("Achieve").text.Replace("\r", "").Split('\n');
		for(int num = 1; num < lines.Length; num++)
		{
			string[] v = lines[num].Split(',');
			// Rows with fewer than six fields, such as a trailing empty line, are skipped. The
			// fields are type, target, reward type, reward amount, Japanese title and English
			// title; Enum.Parse and int.Parse throw on bad text.
			if(v.Length < 6)
			{
				continue;
			}
			AchieveType aType = (AchieveType)System.Enum.Parse(typeof(AchieveType), v[0]);
			AchieveGiveType aGiveType = (AchieveGiveType)System.Enum.Parse(typeof(AchieveGiveType), v[2]);
			int aNum = int.Parse(v[1]);
			int nowNum = nowNumList[(int)aType];
			// A saved 2 means claimed; otherwise the row is claimable (1) once progress reaches
			// the target. For example, target 10 and progress 12 give 1.
			int gType = AchieveGetLoad(num) == 2 ? 2 : (nowNum >= aNum ? 1 : 0);

			Achieve a = Instantiate(achieve) as Achieve;
			a.name = "Achieve " + num;
			a.transform.SetParent(achieve.transform.parent, false);
			// Each clone sits 100 units below the previous one, starting at the template's
			// position under the same parent.
			a.transform.localPosition = achieve.transform.localPosition - new Vector3(0f, 100f * achieveList.Count, 0f);
			a.gameObject.SetActive(true);
			// The reward sprite list is indexed by AchieveGiveType order, so it must list sprites
			// in that order.
			a.Initialize(num, aType, aNum, aGiveType, int.Parse(v[3]), LocalizeData.LanguageType == 1 ? v[4] : v[5], achieveGetSpriteList[(int)aGiveType], gType, nowNum);
			achieveList.Add(a);
		}
	}
	/// <summary>
	/// アチーブ取得したときにダイアログを表示して
	/// 値を付与する等の処理を入れる
	/// </summary>
	public void AchieveGet(int num , AchieveType aType,int aNum,AchieveGiveType aGiveType,int aGiveNum)
	{
		//報酬種類別に分離処理
		switch(aGiveType)
		{
		case AchieveGiveType.Diamond:
			ItemManager.Coin += aGiveNum;
			break;
		case AchieveGiveType.Life:
			LifeManager.Life += aGiveNum;
			break;
		case AchieveGiveType.Item1Three:
			BubbleManager.ItemThreeShootHave += aGiveNum;
			break;
		case AchieveGiveType.Item2Refrect:
			BubbleManager.ItemReflectShowHave += aGiveNum;
			break;
		case AchieveGiveType.Item3Almighty:
			BubbleManager.ItemAlmightyHave += aGiveNum;
			break;
		case AchieveGiveType.Item4Penetrate:
			BubbleManager.ItemPenetrationHave += aGiveNum;
			break;
		case AchieveGiveType.Item5ColorChange:
			BubbleManager.ItemColorChangeHave += aGiveNum;
			break;
		}

		//ダイアログに報酬の値を表示
		getItemUISprite.spriteName = achieveGetSpriteList[(int)aGiveType].name;
		getNumUILabel.text = "x" + aGiveNum;

		//ダイアログを開き直す
		getDialog.SetActive(false);
		// Turning it off first makes the dialog re-enable even when it is already open.
		getDialog.SetActive(true);

		//取得済みとして記録
		AchieveGetRecord(num,2);

		//保存する処理
		PlayerPrefs.Save();

		getFlg = true;
		getTimer = 1.0f;

		//報酬がダイヤの場合はログインボーナスの記録に送る
		if(aGiveType == AchieveGiveType.Diamond)
		{
			LoginBonusManager.GetSend(2,aGiveNum);
		}
	}
}
