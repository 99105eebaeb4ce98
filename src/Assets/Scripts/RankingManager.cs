/*
 * Runs a leaderboard screen with two categories (fish and dog) and three periods (daily, weekly,
 * total), and keeps the player's local period counters in PlayerPrefs. On enable it clears the old
 * rows and waits 0.4 s. ActiveSet then submits the player's scores through RankingService and
 * passes Set as the callback. Set only raises generateFlg, so the list is built on the next
 * Update, which calls GenerateItem for the daily period. GenerateItem picks one of six
 * RankingService loaders from rankingType and dayType; its callback clones the template row for up
 * to 100 entries and fills the player's rank and score labels. DayJudge zeroes the daily and
 * weekly counters when the last login falls before the current day or week.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using Cross;
using Cross.WebService;

public class RankingManager : MonoBehaviour {
	/// <summary>
	/// PlayerPrefs keys for the four static counters below; renaming a key makes its stored value
	/// read back as 0, because GetInt returns 0 for a missing key.
	/// </summary>
	public const string RankingFishCatchWeekSave = "RankingFishCatchWeekSave";
	public const string RankingFishCatchDailySave = "RankingFishCatchDailySave";
	public const string RankingDogStrokeWeekSave = "RankingDogStrokeWeekSave";
	public const string RankingDogStrokeDailySave = "RankingDogStrokeDailySave";

	/// <summary>
	/// The numeric value is used as an index into tabBigUISpriteList in Update, so Dog=0 and Fish=1
	/// must match the order of the big tabs.
	/// </summary>
	public enum RankingType{
		Dog,
		Fish,
	}
	/// <summary>
	/// The numeric value indexes tabSmallUISpriteList in Update, so Daily, Week, Total must match
	/// the order of the small tabs.
	/// </summary>
	public enum DayType{
		Daily,
		Week,
		Total,
	}

	[SerializeField]UIPanel uIPanel;
	[SerializeField]UIScrollView uIScrollView;
	/// <summary>
	/// Template row that is kept inactive; every visible row is a clone parented beside it and
	/// offset downward from its local position.
	/// </summary>
	[SerializeField]RankingItem rankingItem;
	/// <summary>
	/// Holds the clones made by GenerateItem; OnEnable and every regeneration destroy them and
	/// replace the list.
	/// </summary>
	[SerializeField]List<RankingItem> rankingItemList;
	[SerializeField]List<UISprite> tabBigUISpriteList;
	[SerializeField]Sprite tabBigOnSprite;
	[SerializeField]Sprite tabBigOffSprite;
	[SerializeField]List<UISprite> tabSmallUISpriteList;
	[SerializeField]Sprite tabSmallOnSprite;
	[SerializeField]Sprite tabSmallOffSprite;
	[SerializeField]UILabel nowLoadingUILabel;
	[SerializeField]UILabel userYourNameUILabel;
	[SerializeField]UILabel userYourNumberUILabel;
	[SerializeField]UILabel userYourCountryUILabel;
	[SerializeField]UISprite userYourCountryUISprite;
	[SerializeField]UILabel userScoreUILabel;

	RankingType rankingType = RankingType.Fish;

	/// <summary>
	/// Raised by Set and cleared by Update after it builds the daily list.
	/// </summary>
	bool generateFlg;
	/// <summary>
	/// Update hides the loading label once this reaches 99; this class only ever resets it to 0.
	/// </summary>
	public static int GenerateCount;
	/// <summary>
	/// Starts as Daily, the enum default, so DailyButton does nothing until another period has been
	/// chosen.
	/// </summary>
	DayType dayType;

	/// <summary>
	/// Weekly fish counter kept in PlayerPrefs; it reads 0 until it is first set, and DayJudge
	/// zeroes it at a week boundary.
	/// </summary>
	public static int RankingFishCatchWeek{
		get{
			return PlayerPrefs.GetInt (RankingFishCatchWeekSave);
		}set{
			PlayerPrefs.SetInt (RankingFishCatchWeekSave, value);
		}
	}
	public static int RankingFishCatchDaily{
		get{
			return PlayerPrefs.GetInt (RankingFishCatchDailySave);
		}set{
			PlayerPrefs.SetInt (RankingFishCatchDailySave, value);
		}
	}
	public static int RankingDogStrokeWeek{
		get{
			return PlayerPrefs.GetInt (RankingDogStrokeWeekSave);
		}set{
			PlayerPrefs.SetInt (RankingDogStrokeWeekSave, value);
		}
	}
	public static int RankingDogStrokeDaily{
		get{
			return PlayerPrefs.GetInt (RankingDogStrokeDailySave);
		}set{
			PlayerPrefs.SetInt (RankingDogStrokeDailySave, value);
		}
	}

	/// <summary>
	/// Runs each time the panel is shown. It resets the player summary and hides the template, so
	/// only clones appear.
	/// </summary>
	void OnEnable(){
		nowLoadingUILabel.gameObject.SetActive(true);
		GenerateCount = 0;
		rankingItem.gameObject.SetActive (false);
		userYourCountryUILabel.text = string.Empty;
		userYourCountryUISprite.spriteName = string.Empty;
		userYourNumberUILabel.text = "-";
		userScoreUILabel.text = string.Empty;

		if (rankingItemList != null && rankingItemList.Count != 0) {
			for (int i = 0, length = rankingItemList.Count; i <length; i++) {
				Destroy (rankingItemList [i].gameObject);
			}
			// Destroy takes effect at the end of the frame; a fresh list stops later loops from
			// touching rows that are being destroyed.
			rankingItemList = new List<RankingItem> ();
		}
		// Invoke finds the method by its string name, so this literal must follow any rename of
		// ActiveSet.
		Invoke ("ActiveSet", 0.4f);
	}

	/// <summary>
	/// Sums sheard_count over the non-null wool entries to get the total fish score; for example
	/// entries 3, null and 5 give 8. It submits that total with the stored counters and gets Set as
	/// the completion callback. In debug mode nothing is sent and Set is called at once.
	/// </summary>
	void ActiveSet(){
		if (!GoldFishManager.DebugMode) {
			int fishScore = 0;
			for (int i = 0, length = UserSave.UserWoolList.Count; i < length; i++) {
				if (UserSave.UserWoolList [i] == null) {
					continue;
				}
				fishScore += UserSave.UserWoolList [i].sheard_count;
			}
			RankingService.InsertRanking (UserSave.DogName, RankingFishCatchWeek, RankingFishCatchDaily, fishScore, RankingDogStrokeWeek, RankingDogStrokeDaily, UserSave.DogStroke, null, null, Set);
		}else {
			Set (null);
		}
	}

	/// <summary>
	/// The operation result is ignored, and the rebuild always shows the daily period, whatever tab
	/// was selected before.
	/// </summary>
	void Set(JsonOperation operation){
		generateFlg = true;
	}

	void Update(){
		if (generateFlg) {
			GenerateItem (DayType.Daily);
			generateFlg = false;
		}
		// Once the counter passes the threshold, the loading label is hidden again on every frame.
		if (GenerateCount >= 99) {
			nowLoadingUILabel.gameObject.SetActive (false);
		}

		// Each frame the tab whose index equals the current enum value gets the "on" sprite and
		// the others get the "off" sprite; null slots are skipped.
		for (int i = 0, length = tabBigUISpriteList.Count; i < length; i++) {
			if (tabBigUISpriteList [i] == null) {
				continue;
			}
			if (i == (int)rankingType) {
				tabBigUISpriteList [i].spriteName = tabBigOnSprite.name;
			} else {
				tabBigUISpriteList [i].spriteName = tabBigOffSprite.name;
			}
		}
		for (int i = 0, length = tabSmallUISpriteList.Count; i < length; i++) {
			if (tabSmallUISpriteList [i] == null) {
				continue;
			}
			if (i == (int)dayType) {
				tabSmallUISpriteList [i].spriteName = tabSmallOnSprite.name;
			} else {
				tabSmallUISpriteList [i].spriteName = tabSmallOffSprite.name;
			}
		}
		// Rows whose world y is outside ±4.453 have only their itemChild hidden, so the row object
		// stays active and keeps its place in the scroll view; for example a row at y 5.0 is
		// hidden and one at 4.0 is shown.
		if (rankingItemList != null && rankingItemList.Count != 0) {
			for (int i = 0, length = rankingItemList.Count; i < length; i++) {
				if (rankingItemList [i] == null) {
					continue;
				}
				if (rankingItemList [i].transform.position.y > 4.453f || rankingItemList [i].transform.position.y < -4.453f) {
					rankingItemList [i].itemChild.gameObject.SetActive (false);
				} else {
					rankingItemList [i].itemChild.gameObject.SetActive (true);
				}
			}
		}
	}

	/// <summary>
	/// Stores the period first, so Update highlights the new tab immediately, then resets the
	/// summary labels, destroys the old rows and starts exactly one asynchronous load chosen by
	/// category and period.
	/// </summary>
	public void GenerateItem(DayType dt){
		dayType = dt;
		GenerateCount = 0;
		userYourNumberUILabel.text = "-";
		// The upper-cased country code is used both as the label text and as the flag sprite name,
		// so flag sprites must be named with upper-case codes.
		userYourCountryUILabel.text = Utility.CountryCode.ToUpper();
		userYourCountryUISprite.spriteName = Utility.CountryCode.ToUpper();
		if (String.IsNullOrEmpty(UserSave.DogName)) {
			userYourNameUILabel.text = "NO NAME";
		} else {
			userYourNameUILabel.text = UserSave.DogName;
		}

		userScoreUILabel.text = string.Empty;
		string counterString = string.Empty;
		// A counter suffix is added only in Japanese; in other languages the score label shows the
		// bare number.
		if (LocalizeData.LanguageType == (int)Language.Japanese) {
			if (rankingType == RankingType.Fish) {
				counterString = "匹";
			} else {
				counterString = "回";
			}
		}
		bool rankInFlg = false;

		nowLoadingUILabel.gameObject.SetActive (true);

		if (rankingItemList != null && rankingItemList.Count != 0) {
			for (int i = 0, length = rankingItemList.Count; i <length; i++) {
				Destroy (rankingItemList [i].gameObject);
			}
			rankingItemList = new List<RankingItem> ();
		}

		// Fish uses LoadRankingDaily, LoadRankingWeek and LoadRankingTotal with the daily, score
		// and total fields. Dog uses Int02, Int01 and Int03 for daily, weekly and total. The last
		// argument to Initialize is 0 for fish rows and 1 for dog rows.
		if (rankingType == RankingType.Fish) {
			if (dayType == DayType.Daily) {
				RankingService.LoadRankingDaily (m=>{
					// On a null or empty result the callback returns before hiding the loading
					// label, so the spinner stays up with no rows.
					if(m == null || m.list.Length == 0 || m.list[0] == null){
						return;
					}
					for (int i = 0, length = m.list.Length; i <length; i++) {
						if (m.list [i] == null) {
							continue;
						}
						// The player is found by matching generateId; the rank is index + 1, so
						// index 0 shows "1st" and index 4 shows "5th".
						if (m.list [i].generateId == Utility.GenerateId) {
							if (i + 1 == 1) {
								userYourNumberUILabel.text = (i + 1) + "st";
							}
							if (i + 1 == 2) {
								userYourNumberUILabel.text = (i + 1) + "nd";
							}
							if (i + 1 == 3) {
								userYourNumberUILabel.text = (i + 1) + "rd";
							}
							if (i + 1 > 3) {
								userYourNumberUILabel.text = (i + 1) + "th";
							}
							rankInFlg = true;
						}
						// The whole list is scanned for the player's rank, but rows are cloned
						// only for the first 100 entries, so a rank below 100 still shows in the
						// summary.
						if (i < 100) {
							RankingItem item = Instantiate(rankingItem);
							item.transform.parent = rankingItem.transform.parent;
							item.transform.localScale = rankingItem.transform.localScale;
							// Each row sits 93 local units below the one before it; for example
							// index 2 is placed 186 below the template.
							item.transform.localPosition = new Vector3(rankingItem.transform.localPosition.x, rankingItem.transform.localPosition.y + (i * -93f), rankingItem.transform.localPosition.z);
							item.Initialize(i + 1, m.list[i].daily.Value, m.list[i].userName, m.list[i].updateDatetime, m.list[i].countryCode, 0);
							rankingItemList.Add(item);
							item.gameObject.SetActive (true);
						}
					}
					// The score shown is the locally stored counter, not the value the server
					// returned.
					userScoreUILabel.text = string.Empty + RankingFishCatchDaily + counterString;
					nowLoadingUILabel.gameObject.SetActive (false);
					// Runs after the rows are added, so the scroll view measures the new content
					// from the top.
					UIPanelReset ();
				});
			}
			if (dayType == DayType.Week) {
				RankingService.LoadRankingWeek (m=>{
					if(m == null || m.list.Length == 0 || m.list[0] == null){
						return;
					}
					for (int i = 0, length = m.list.Length; i <length; i++) {
						if (m.list [i] == null) {
							continue;
						}
						if (m.list [i].generateId == Utility.GenerateId) {
							if (i + 1 == 1) {
								userYourNumberUILabel.text = (i + 1) + "st";
							}
							if (i + 1 == 2) {
								userYourNumberUILabel.text = (i + 1) + "nd";
							}
							if (i + 1 == 3) {
								userYourNumberUILabel.text = (i + 1) + "rd";
							}
							if (i + 1 > 3) {
								userYourNumberUILabel.text = (i + 1) + "th";
							}
							rankInFlg = true;
						}
						if (i < 100) {
							RankingItem item = Instantiate(rankingItem);
							item.transform.parent = rankingItem.transform.parent;
							item.transform.localScale = rankingItem.transform.localScale;
							item.transform.localPosition = new Vector3(rankingItem.transform.localPosition.x, rankingItem.transform.localPosition.y + (i * -93f), rankingItem.transform.localPosition.z);
							item.Initialize(i + 1, m.list[i].score.Value, m.list[i].userName, m.list[i].updateDatetime, m.list[i].countryCode, 0);
							rankingItemList.Add(item);
							item.gameObject.SetActive (true);
						}
					}
					userScoreUILabel.text = string.Empty + RankingFishCatchWeek + counterString;
					nowLoadingUILabel.gameObject.SetActive (false);
					UIPanelReset ();
				});
			}
			if (dayType == DayType.Total) {
				RankingService.LoadRankingTotal (m=>{
					if(m == null || m.list.Length == 0 || m.list[0] == null){
						return;
					}
					for (int i = 0, length = m.list.Length; i <length; i++) {
						if (m.list [i] == null) {
							continue;
						}
						if (m.list [i].generateId == Utility.GenerateId) {
							if (i + 1 == 1) {
								userYourNumberUILabel.text = (i + 1) + "st";
							}
							if (i + 1 == 2) {
								userYourNumberUILabel.text = (i + 1) + "nd";
							}
							if (i + 1 == 3) {
								userYourNumberUILabel.text = (i + 1) + "rd";
							}
							if (i + 1 > 3) {
								userYourNumberUILabel.text = (i + 1) + "th";
							}
							rankInFlg = true;
						}
						if (i < 100) {
							RankingItem item = Instantiate(rankingItem);
							item.transform.parent = rankingItem.transform.parent;
							item.transform.localScale = rankingItem.transform.localScale;
							item.transform.localPosition = new Vector3(rankingItem.transform.localPosition.x, rankingItem.transform.localPosition.y + (i * -93f), rankingItem.transform.localPosition.z);
							item.Initialize(i + 1, m.list[i].total.Value, m.list[i].userName, m.list[i].updateDatetime, m.list[i].countryCode, 0);
							rankingItemList.Add(item);
							item.gameObject.SetActive (true);
						}
					}
					// The total fish score is recomputed from the wool list in the same way as in
					// ActiveSet.
					int myTotalScore = 0;
					for (int i = 0, length = UserSave.UserWoolList.Count; i < length; i++) {
						if (UserSave.UserWoolList [i] == null) {
							continue;
						}
						myTotalScore += UserSave.UserWoolList [i].sheard_count;
					}
					userScoreUILabel.text = string.Empty + myTotalScore + counterString;
					nowLoadingUILabel.gameObject.SetActive (false);
					UIPanelReset ();
				});
			}
		}else {
			//DogResult Api
			if (dayType == DayType.Daily) {
				RankingService.LoadRankingInt02 (m=>{
					if(m == null || m.list.Length == 0 || m.list[0] == null){
						return;
					}
					for (int i = 0, length = m.list.Length; i <length; i++) {
						if (m.list [i] == null) {
							continue;
						}
						if (m.list [i].generateId == Utility.GenerateId) {
							if (i + 1 == 1) {
								userYourNumberUILabel.text = (i + 1) + "st";
							}
							if (i + 1 == 2) {
								userYourNumberUILabel.text = (i + 1) + "nd";
							}
							if (i + 1 == 3) {
								userYourNumberUILabel.text = (i + 1) + "rd";
							}
							if (i + 1 > 3) {
								userYourNumberUILabel.text = (i + 1) + "th";
							}
							rankInFlg = true;
						}
						if (i < 100) {
							RankingItem item = Instantiate(rankingItem);
							item.transform.parent = rankingItem.transform.parent;
							item.transform.localScale = rankingItem.transform.localScale;
							item.transform.localPosition = new Vector3(rankingItem.transform.localPosition.x, rankingItem.transform.localPosition.y + (i * -93f), rankingItem.transform.localPosition.z);
							item.Initialize(i + 1, m.list[i].int02.Value, m.list[i].userName, m.list[i].updateDatetime, m.list[i].countryCode, 1);
							rankingItemList.Add(item);
							item.gameObject.SetActive (true);
						}
					}
					// The dog daily summary reads the local daily stroke counter and matches the
					// int02 column used for its rows.
					userScoreUILabel.text = string.Empty + RankingDogStrokeDaily + counterString;
					nowLoadingUILabel.gameObject.SetActive (false);
					UIPanelReset ();
				});
			}
			if (dayType == DayType.Week) {
				RankingService.LoadRankingInt01 (m=>{
					if(m == null || m.list.Length == 0 || m.list[0] == null){
						return;
					}
					for (int i = 0, length = m.list.Length; i <length; i++) {
						if (m.list [i] == null) {
							continue;
						}
						if (m.list [i].generateId == Utility.GenerateId) {
							if (i + 1 == 1) {
								userYourNumberUILabel.text = (i + 1) + "st";
							}
							if (i + 1 == 2) {
								userYourNumberUILabel.text = (i + 1) + "nd";
							}
							if (i + 1 == 3) {
								userYourNumberUILabel.text = (i + 1) + "rd";
							}
							if (i + 1 > 3) {
								userYourNumberUILabel.text = (i + 1) + "th";
							}
							rankInFlg = true;
						}
						if (i < 100) {
							RankingItem item = Instantiate(rankingItem);
							item.transform.parent = rankingItem.transform.parent;
							item.transform.localScale = rankingItem.transform.localScale;
							item.transform.localPosition = new Vector3(rankingItem.transform.localPosition.x, rankingItem.transform.localPosition.y + (i * -93f), rankingItem.transform.localPosition.z);
							item.Initialize(i + 1, m.list[i].int01.Value, m.list[i].userName, m.list[i].updateDatetime, m.list[i].countryCode, 1);
							rankingItemList.Add(item);
							item.gameObject.SetActive (true);
						}
					}
					// The dog weekly summary reads the local weekly stroke counter and matches the
					// int01 rows.
					userScoreUILabel.text = string.Empty + RankingDogStrokeWeek + counterString;
					nowLoadingUILabel.gameObject.SetActive (false);
					UIPanelReset ();
				});
			}
			if (dayType == DayType.Total) {
				RankingService.LoadRankingInt03 (m=>{
					if(m == null || m.list.Length == 0 || m.list[0] == null){
						return;
					}
					for (int i = 0, length = m.list.Length; i <length; i++) {
						if (m.list [i] == null) {
							continue;
						}
						if (m.list [i].generateId == Utility.GenerateId) {
							if (i + 1 == 1) {
								userYourNumberUILabel.text = (i + 1) + "st";
							}
							if (i + 1 == 2) {
								userYourNumberUILabel.text = (i + 1) + "nd";
							}
							if (i + 1 == 3) {
								userYourNumberUILabel.text = (i + 1) + "rd";
							}
							if (i + 1 > 3) {
								userYourNumberUILabel.text = (i + 1) + "th";
							}
							rankInFlg = true;
						}

						if (i < 100) {
							RankingItem item = Instantiate(rankingItem);
							item.transform.parent = rankingItem.transform.parent;
							item.transform.localScale = rankingItem.transform.localScale;
							item.transform.localPosition = new Vector3(rankingItem.transform.localPosition.x, rankingItem.transform.localPosition.y + (i * -93f), rankingItem.transform.localPosition.z);
							item.Initialize(i + 1, m.list[i].int03.Value, m.list[i].userName, m.list[i].updateDatetime, m.list[i].countryCode, 1);
							rankingItemList.Add(item);
							item.gameObject.SetActive (true);
						}
					}
					// The dog total summary shows UserSave.DogStroke directly rather than a
					// PlayerPrefs counter.
					userScoreUILabel.text = string.Empty + UserSave.DogStroke + counterString;
					nowLoadingUILabel.gameObject.SetActive (false);
					UIPanelReset ();
				});
			}
		}
	}

	/// <summary>
	/// Sends the same data as ActiveSet but without a callback, so no list is rebuilt; it is
	/// skipped when DataNotSend is set rather than when DebugMode is set.
	/// </summary>
	public static void InsertRanking(){
		if (GoldFishManager.DataNotSend) {
			return;
		}

		int fishScore = 0;
		for (int i = 0, length = UserSave.UserWoolList.Count; i < length; i++) {
			if (UserSave.UserWoolList [i] == null) {
				continue;
			}
			fishScore += UserSave.UserWoolList [i].sheard_count;
		}
		RankingService.InsertRanking (UserSave.DogName, RankingFishCatchWeek, RankingFishCatchDaily, fishScore, RankingDogStrokeWeek, RankingDogStrokeDaily, UserSave.DogStroke, null, null, null);
	}

	/// <summary>
	/// Changing category always returns to the daily period; pressing the active category does not
	/// reload.
	/// </summary>
	public void FishButton(){
		if (rankingType == RankingType.Fish) {
			return;
		}
		rankingType = RankingType.Fish;
		GenerateItem (DayType.Daily);
	}
	public void DogButton(){
		if (rankingType == RankingType.Dog) {
			return;
		}
		rankingType = RankingType.Dog;
		GenerateItem (DayType.Daily);
	}

	/// <summary>
	/// The period buttons keep the current category and reload only when the period actually
	/// changes.
	/// </summary>
	public void DailyButton(){
		if (dayType == DayType.Daily) {
			return;
		}
		GenerateItem (DayType.Daily);
	}
	public void WeekButton(){
		if (dayType == DayType.Week) {
			return;
		}
		GenerateItem (DayType.Week);
	}
	public void TotalButton(){
		if (dayType == DayType.Total) {
			return;
		}
		GenerateItem (DayType.Total);
	}
	/// <summary>
	/// Compares the stored last-login time with the local current time. ParseExact needs
	/// LastLoginTime in exactly the yyyyMMddHHmmss form and throws otherwise.
	/// </summary>
	public static void DayJudge(){
		string judgeTime = UserSave.LastLoginTime;
		string time = "yyyyMMddHHmmss";

		System.DateTime dt = System.DateTime.ParseExact(judgeTime, time, null);
		TimeSpan nowTimeSpan = DateTime.Now - dt;

		System.DateTime dtn = System.DateTime.Now;
		// A later calendar date than the last login starts a new day. It zeroes both daily
		// counters and the roulette count, and restores the video watch limits from the server
		// values.
		if (dtn.Date > dt.Date) {
			RankingFishCatchDaily = 0;
			RankingDogStrokeDaily = 0;
			UserSave.RouletteCount = 0;
			UserSave.RouletteWatchLimit = ServerKeyGet.ServerVideoCountLimitBoost;
			NGUILifeRepairManager.LifeWatchLimit = ServerKeyGet.ServerVideoCountLimitLife;
		}

		DateTime nowTime = DateTime.Now;
		// Walks back from today for i = 0 to 5 days. Reaching the last-login date stops the walk,
		// and passing a Monday first zeroes the weekly counters. For example, with today a
		// Wednesday and the last login on the previous Saturday, i = 2 lands on Monday and resets
		// the counters; with the last login on this Tuesday, the walk stops at i = 1 with no
		// reset.
		for(int i = 0; i < 6; i++){
			TimeSpan subWeek = new TimeSpan (i, 0, 0, 0);
			DateTime week = nowTime - subWeek;
			DateTime nowYear = week.Date;
			DateTime dt2 = nowTime - subWeek;
			if (dt2.Date == dt.Date) {
				return;
			}
			if ((nowTime - subWeek).DayOfWeek == DayOfWeek.Monday) {
				RankingFishCatchWeek = 0;
				RankingDogStrokeWeek = 0;
			}
		}
	}

	/// <summary>
	/// Snaps the scroll view back to its start after the rows change.
	/// </summary>
	void UIPanelReset(){
		uIScrollView.ResetPosition ();
	} 
}
