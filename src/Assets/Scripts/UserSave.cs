/*
 * Keeps the player's save data in static members, in two stores: PlayerPrefs properties that read
 * and write one key on every access, and in-memory lists and fields filled from database tables
 * through the static oRMAccess. Initialize is the startup sequence. It loads the user, dog, item
 * and achievement data, then calls an insert method for each expected row index of the other
 * tables and reloads each list. Every method that checks IsDataBaseHave returns early, or returns
 * null, when oRMAccess was never assigned. The methods that write the status and dog fields return
 * while StatusCoin is -1, the value it holds until LoadUser copies a user row, so the field
 * defaults are never written over stored rows.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// All members are static, so callers reach this state as UserSave.Member and every scene shares
/// one copy; no member shown depends on a component instance.
/// </summary>
public class UserSave : MonoBehaviour {

	/// <summary>
	/// LoadDog passes the same value 28800 as a literal to InsertUserDog, so changing this constant
	/// does not change that call.
	/// </summary>
	public const float FixDogLoveMax = 28800f;
	public const float FixFishGrowthTimeMax = 850f;
	public const float FixCatTimeMax = 300f;
	public const float FixFeverMax = 20f;
	public const float FixRareFeverMax = 27f;
	public const float FixDogBoneTimeMax = 259200f;
	/// <summary>
	/// PlayerPrefs key names read by the properties below. Renaming a value makes data saved under
	/// the old name unreachable, because lookups use only these exact strings.
	/// </summary>
	public const string NewTotalPlayTimeSave = "NewTotalPlayTimeSave";
	public const string LastCatAttackTimeSave = "LastCatAttackTimeSave";
	public const string DogFoodCountSave = "DogFoodCountSave";
	public const string StatusConsumeItemRareFeverGrowthTimeSave = "StatusConsumeItemRareFeverGrowthTimeSave";
	public const string StatusConsumeItemRareFeverGrowthHaveSave = "StatusConsumeItemRareFeverGrowthHaveSave";
	public const string StatusConsumeItemHighQualityGrowthHaveSave = "StatusConsumeItemHighQualityGrowthHaveSave";
	public const string StatusAsset1Save = "StatusAsset1Save";
	public const string StatusAsset2Save = "StatusAsset2Save";
	public const string StatusTimeTicketSave = "StatusTimeTicketSave";
	public const string StatusAquariumMaxBuySave = "StatusAquariumMaxBuySave";
	public const string StatusSellMaxBuySave = "StatusSellMaxBuySave";
	public const string OldGenerateIdSave = "OldGenerateIdSave";
	public const string RouletteCountSave = "RouletteCountSave";
	public const string RouletteWatchLimitSave = "RouletteWatchLimitSave";
	public const string RouletteTimeSave = "RouletteTimeSave";
	public const string DataResetFishCatchSave = "DataResetFishCatchSave";
	public const string TutorialAquariumStatusSave = "TutorialAquariumStatusSave";
	public const string AquariumSortSave = "AquariumSortSave";
	public const string SellSortSave = "SellSortSave";
	public const string SoundVolumeSave = "SoundVolumeSave";
	public const string ShopFirstOpenSave = "ShopFirstOpenSave";
	public const string BonusEffectSave = "BonusEffectSave";
	public const string PauseTimeSave = "PauseTimeSave";
	public const string KeyFishFoodNoticeSave = "KeyFishFoodNoticeSave";
	public const string KeyDogLoveNoticeSave = "KeyDogLoveNoticeSave";
	public const string KeyFishGrowthNoticeSave = "KeyFishGrowthNoticeSave";
	public const string KeyAquariumFishNoticeSave = "KeyAquariumFishNoticeSave";
	public const string KeyAquariumSellNoticeSave = "KeyAquariumSellNoticeSave";
	public const string ExAchieveFirstIconSave = "ExAchieveFirstIconSave";
	public const string PictureBookFirstOpenSave = "PictureBookFirstOpenSave";

	//███ 新規追加 ███
	static public int NewTotalPlayTime { get { return PlayerPrefs.GetInt (NewTotalPlayTimeSave);} set{ PlayerPrefs.SetInt (NewTotalPlayTimeSave, value);} }
	/// <summary>
	/// Unlike NewTotalPlayTime above, this float is not persisted and starts at 0 on every launch.
	/// </summary>
	static public float NewTotalPlayTimeNow=0;
	static public string LastCatAttackTime { get { return PlayerPrefs.GetString (LastCatAttackTimeSave);} set{ PlayerPrefs.SetString (LastCatAttackTimeSave, value);} }
	static public int DogFoodCount{ get { return PlayerPrefs.GetInt (DogFoodCountSave);} set{ PlayerPrefs.SetInt (DogFoodCountSave, value);} }
	// マレフィーバー時間
	static public float StatusConsumeItemRareFeverGrowthTimeKey{
		// Each access goes straight to PlayerPrefs with no caching. An unset key reads as 0,
		// Unity's default for GetFloat and GetInt without a fallback argument.
		get { return PlayerPrefs.GetFloat (StatusConsumeItemRareFeverGrowthTimeSave);}
		set{ PlayerPrefs.SetFloat (StatusConsumeItemRareFeverGrowthTimeSave, value);}
	}
	// マレフィーバー所持数
	static public int StatusConsumeItemRareFeverGrowthHave{
		get { return PlayerPrefs.GetInt (StatusConsumeItemRareFeverGrowthHaveSave);}
		set{ PlayerPrefs.SetInt (StatusConsumeItemRareFeverGrowthHaveSave, value);}
	}
	// 高品質所持数
	static public int StatusConsumeItemHighQualityGrowthHave{
		get { return PlayerPrefs.GetInt (StatusConsumeItemHighQualityGrowthHaveSave);}
		set{ PlayerPrefs.SetInt (StatusConsumeItemHighQualityGrowthHaveSave, value);}
	}
	// アセット用１
	static public int StatusAsset1{
		get { return PlayerPrefs.GetInt (StatusAsset1Save);}
		set{ PlayerPrefs.SetInt (StatusAsset1Save, value);}
	}
	// アセット用２
	static public int StatusAsset2{
		get { return PlayerPrefs.GetInt (StatusAsset2Save);}
		set{ PlayerPrefs.SetInt (StatusAsset2Save, value);}
	}
	//「24時間タイムチケット」をUSERのデータに保存
	static public int StatusTimeTicket{
		get { return PlayerPrefs.GetInt (StatusTimeTicketSave);}
		set{ PlayerPrefs.SetInt (StatusTimeTicketSave, value);}
	}
	/// <summary>
	/// The two MaxBuy properties are kept in PlayerPrefs. Initialize sizes the aquarium and sell
	/// tables from the NewUser2List row fields instead, not from these.
	/// </summary>
	static public int StatusAquariumMaxBuy{ 
		get { return PlayerPrefs.GetInt (StatusAquariumMaxBuySave);} 
		set{ PlayerPrefs.SetInt (StatusAquariumMaxBuySave, value);}
	}
	static public int StatusSellMaxBuy{ 
		get { return PlayerPrefs.GetInt (StatusSellMaxBuySave);} 
		set{ PlayerPrefs.SetInt (StatusSellMaxBuySave, value);}
	}
	/// <summary>
	/// The key is the prefix with the stage number appended, so stage 3 writes
	/// "AquariumFishCountSave3" and each stage keeps its own count.
	/// </summary>
	static public void AquariumFishCountRecord(int stageNum,int value){
		string key = "AquariumFishCountSave";
		PlayerPrefs.SetInt (key+stageNum, value);
	}
	/// <summary>
	/// Returns 0 for a stage that was never recorded, since GetInt is called without a default.
	/// </summary>
	static public int AquariumFishCountLoad(int stageNum){
		string key = "AquariumFishCountSave";
		return PlayerPrefs.GetInt (key+stageNum);
	}
	/// <summary>
	/// Uses the same per-stage key scheme as AquariumFishCountRecord, with the "SellFishCountSave"
	/// prefix, so stage 2 maps to "SellFishCountSave2".
	/// </summary>
	static public void SellFishCountRecord(int stageNum,int value){
		string key = "SellFishCountSave";
		PlayerPrefs.SetInt (key+stageNum, value);
	}
	static public int SellFishCountLoad(int stageNum){
		string key = "SellFishCountSave";
		return PlayerPrefs.GetInt (key+stageNum);
	}
	static public string OldGenerateId { get { return PlayerPrefs.GetString (OldGenerateIdSave);} set{ PlayerPrefs.SetString (OldGenerateIdSave, value);} }
	static public int RouletteCount { get { return PlayerPrefs.GetInt (RouletteCountSave);} set{ PlayerPrefs.SetInt (RouletteCountSave, value);} }
	static public int RouletteWatchLimit { get { return PlayerPrefs.GetInt (RouletteWatchLimitSave);} set{ PlayerPrefs.SetInt (RouletteWatchLimitSave, value);} }
	static public string RouletteTime { get { return PlayerPrefs.GetString (RouletteTimeSave);} set{ PlayerPrefs.SetString (RouletteTimeSave, value);} }
	//*** ORM
	static public ORMAccess oRMAccess=null;

	//*** User関連
	static public List<Tbl_User> UserList=new List<Tbl_User>();
	/// <summary>
	/// Each table list below is replaced, not merged, whenever its Load or Get call runs.
	/// References taken earlier keep pointing at the old list.
	/// </summary>
	static public List<Tbl_User_Wool> UserWoolList=new List<Tbl_User_Wool>();
	static public List<Tbl_User_Sheep> UserSheepList=new List<Tbl_User_Sheep>();
	static public List<Tbl_User_Dog> UserDogList=new List<Tbl_User_Dog>();
	static public List<Tbl_User_Items> UserItemsList=new List<Tbl_User_Items>();
	static public List<Tbl_User_Achieve> UserAchieveList=new List<Tbl_User_Achieve>();
	static public List<Tbl_Aquarium_Fish> UserAquariumFishList=new List<Tbl_Aquarium_Fish>();
	static public List<Tbl_Aquarium_Sell> UserAquariumSellList=new List<Tbl_Aquarium_Sell>();

	static public List<Tbl_New_Dog_Picture> UserNewDogPictureList=new List<Tbl_New_Dog_Picture>();
	static public List<Tbl_New_Fish_Picture> UserNewFishPictureList=new List<Tbl_New_Fish_Picture>();
	/// <summary>
	/// Initialize and SaveUserAll index element [0] directly, so after LoadUser this list must hold
	/// at least one row.
	/// </summary>
	static public List<Tbl_New_User_2> NewUser2List=new List<Tbl_New_User_2>();
	static public List<Tbl_Ex_Achieve> ExAchieveList=new List<Tbl_Ex_Achieve>();
	static public List<Tbl_Ex_Wool> ExWoolList=new List<Tbl_Ex_Wool>();
	static public List<Tbl_Ex_New_Fish_Picture> ExNewFishPictureList=new List<Tbl_Ex_New_Fish_Picture>();


	//*** UserValue
	static public int StatusCoin=-1;				//所持SHeepcoin
	/// <summary>
	/// Held as a float but truncated to int when saved in SaveUserAll or TakeoverSelect, so 599.7
	/// is stored as 599.
	/// </summary>
	static public float StatusFishFoodGauge=600f;	//現在のえさゲージ
	static public float StatusFishFoodGaugeMax=600f;	//現在制限を超えないための最大エサゲージ
	static public int StatusFishFoodType=1;			//現在のえさタイプ
	static public int StatusFishMaxBuy=0;			//いままで購入した魚の最大数
	static public int StatusConsumeItemHasteGrowthHave=1;	//促成栽培（二倍速）
	static public int StatusConsumeItemSuperGrowthHave=1;	//超速栽培（三倍速）
	static public int StatusConsumeItemFeverGrowthHave=1;	//フィーバー（フィーバー）
	static public int StatusConsumeItemDogsBoneHave=1;		//十秒犬の骨（五倍速）
	/// <summary>
	/// The three time fields are also saved as int. The fractional seconds are dropped on each
	/// save, so a value of 12.9 is reloaded as 12.
	/// </summary>
	static public float StatusConsumeItemDogsBoneTime=0f;	//犬の骨使用時間
	static public float StatusConsumeItemFeverGrowthTime=0f;	//フィーバー終了時間
	static public float StatusConsumeItemRareFeverGrowthTime=0f;	//マレ
	static public int StatusFishKind=0;				//現在の魚種

	static public float StatusPlayTime=0f;			//プレイ時間
	/// <summary>
	/// LoadUser replaces this default with the row's update time. SaveUserAll refreshes it from the
	/// first user row after writing.
	/// </summary>
	static public string LastLoginTime="201601020304";		//最終ログイン時間
	static public string InstallTime="201601020304";		//インストール時間

	//*** Achieve
	static public int TotalFishShear=0;				//釣った回数累計

	//*** Dog
	static public string DogName=string.Empty;		//わんちゃんの名前
	/// <summary>
	/// Saved as (int)DogLove, so partial affection points below 1 are lost across a save and load.
	/// </summary>
	static public float DogLove=0;					//わんちゃんの愛情度
	static public int DogStroke=0;					//撫でた回数
	/// <summary>
	/// Only x and y are persisted. LoadDog rebuilds the vector with z = 0, and SaveDog truncates
	/// both coordinates to int.
	/// </summary>
	static public Vector3 DogPosition;				//わんちゃんの座標

	//*** Item
	static public Tbl_User_Items NowPomp=new Tbl_User_Items();				//現在設置中のポンプ
	/// <summary>
	/// These default to empty instances until LoadItems finds an active row. After that they refer
	/// to objects inside the UserItemsList of that moment. BuyItems replaces that list, so these
	/// fields keep pointing at the earlier objects.
	/// </summary>
	static public Tbl_User_Items NowWaterFilter=new Tbl_User_Items();		//現在設置中のフィルター
	static public Tbl_User_Items NowDogHouse=new Tbl_User_Items();			//現在設置中の犬小屋

	/// <summary>
	/// Order matters: LoadUser must run before the sheep, aquarium and sell loops, because their
	/// counts come from StatusFishMaxBuy and NewUser2List[0], which LoadUser fills. With no
	/// database the method returns at once, and every list keeps its default.
	/// </summary>
	static public void Initialize ()
	{
		//*** ORMがついてるか
		if(IsDataBaseHave()==false){
			return ;
		}
			
		// Runs before any load call, ahead of the user, dog, item and achievement reads.
		oRMAccess.TblItemAddNew ();
		LoadUser ();
		LoadDog ();
		LoadItems ();
		LoadAchieve ();
		// Calls InsertUserWool once per master fish entry, indices 0 to Count-1, so
		// MasterSave.MstFishList must already be populated or no rows are requested.
		for (int i = 0, Max = MasterSave.MstFishList.Count; i < Max; i++) {
			oRMAccess.InsertUserWool (i);
		}
		UserWoolList = oRMAccess.GetUserWool ();

		// The count grows with purchases: with StatusFishMaxBuy = 2 the loop runs 15 + 2*3 = 21
		// times, for indices 0 to 20.
		for (int i = 0, Max = 15+StatusFishMaxBuy*3; i < Max; i++) {
			oRMAccess.InsertUserSheep (i);//新しく保存された場合はIDと順番が違うので注意してくだされ
		}
		UserSheepList = oRMAccess.GetUserSheep ();
		// The base of 10 is raised by status_aquarium_max_buy from the NewUser2 row. For example,
		// 4 purchases request indices 0 to 13.
		for (int i = 0, Max = 10+NewUser2List[0].status_aquarium_max_buy; i < Max; i++) {
			oRMAccess.InsertAquariumFish (i);//新しく保存された場合はIDと順番が違うので注意してくだされ
		}
		UserAquariumFishList = LoadAquariumFishList ();
		// The base of 8 is raised by status_sell_max_buy. For example, 1 purchase requests indices
		// 0 to 8.
		for (int i = 0, Max = 8+NewUser2List[0].status_sell_max_buy; i < Max; i++) {
			oRMAccess.InsertAquariumSell (i);//新しく保存された場合はIDと順番が違うので注意してくだされ
		}
		UserAquariumSellList = LoadAquariumSellList ();
		// One dog picture index per entry of PictureBookManager.dogMotionNameJpList, so that array
		// must be initialized before this runs.
		for (int i = 0, Max = PictureBookManager.dogMotionNameJpList.Length; i < Max; i++) {
			oRMAccess.InsertTblNewDogPicture (i);//新しく保存された場合はIDと順番が違うので注意してくだされ
		}
		UserNewDogPictureList = LoadNewDogPictureList ();

		for (int i = 0, Max = MasterSave.MstFishList.Count; i < Max; i++) {
			oRMAccess.InsertTblNewFishPicture (i);//新しく保存された場合はIDと順番が違うので注意してくだされ
		}
		UserNewFishPictureList = LoadNewFishPictureList ();

		// Loads or seeds the Ex achievements before the Ex wool and picture tables are requested.
		LoadExAchieve ();

		// The Ex wool and Ex picture loops are both sized by MasterSave.MstExFishList, not by
		// MstFishList.
		for (int i = 0, Max = MasterSave.MstExFishList.Count; i < Max; i++) {
			oRMAccess.InsertExWool (i);//新しく保存された場合はIDと順番が違うので注意してくだされ
		}
		ExWoolList = oRMAccess.GetExWool ();

		for (int i = 0, Max = MasterSave.MstExFishList.Count; i < Max; i++) {
			oRMAccess.InsertTblExNewFishPicture (i);//新しく保存された場合はIDと順番が違うので注意してくだされ
		}
		ExNewFishPictureList = LoadExNewFishPictureList ();


		DataResetFishCatchUser ();
	}

	//*** Userデーブルをデータベースからロード
	static public void LoadUser ()
	{
		//*** ORMがついてるか
		if(IsDataBaseHave()==false){
			return ;
		}

		// InsertUser is always called before reading, on every load, not only on first launch.
		oRMAccess.InsertUser ();
		UserList = oRMAccess.GetUser ();

		// Every non-null row overwrites the same static fields, so when several rows exist the
		// last non-null one wins. With no rows, StatusCoin stays -1, and the save methods with the
		// -1 check keep skipping.
		for (int i = 0, limit = UserList.Count; i < limit; i++) {
			if (UserList [i] == null) {
				continue;
			}
			StatusCoin = UserList [i].user_current_coin;
			StatusFishFoodGauge = UserList [i].user_current_param05;
			StatusFishFoodGaugeMax = UserList [i].user_current_param06;
			StatusFishFoodType = UserList [i].user_current_param07;
			StatusFishMaxBuy = UserList [i].user_current_param08;
			StatusConsumeItemHasteGrowthHave = UserList [i].user_current_param09;
			StatusConsumeItemSuperGrowthHave = UserList [i].user_current_param10;
			StatusConsumeItemFeverGrowthHave = UserList [i].user_current_param11;
			StatusConsumeItemDogsBoneHave = UserList [i].user_current_param12;
			StatusConsumeItemDogsBoneTime = UserList [i].user_current_param13;
			StatusConsumeItemFeverGrowthTime = UserList [i].user_current_param14;
			StatusFishKind = UserList [i].user_current_wool_num;
			StatusPlayTime = UserList [i].user_total_play_time;
			LastLoginTime = UserList [i].user_update_time;
			InstallTime = UserList [i].user_insert_time;
			// Food type is kept within 0 to 5. A stored 7, or -1, is reset to 1 here and again
			// before each SaveUserAll.
			if (StatusFishFoodType < 0 || StatusFishFoodType > 5) {
				StatusFishFoodType = 1;
			}
		}
		// Inserts with index 0, then reloads. The rare fever time is read only from the first
		// NewUser2 row.
		oRMAccess.InsertTblNewUser2 (0);
		NewUser2List = LoadNewUser2List ();

		StatusConsumeItemRareFeverGrowthTime=NewUser2List [0].rare_fever_growth_time;

	}
	//*** Userデーブルをデータベースに保存
	static public void SaveUserAll ()
	{
		//*** ORMがついてるか
		if(IsDataBaseHave()==false){
			return ;
		}
			

		// -1 means no user row has been loaded yet. Saving then would write the field defaults
		// over the stored record, so the method returns.
		if (StatusCoin == -1) {
			return;
		}
		if (StatusFishFoodType < 0 || StatusFishFoodType > 5) {
			StatusFishFoodType = 1;
		}
		// Every float argument is cast with (int), which truncates toward zero before the update.
		oRMAccess.UpdateUser (StatusCoin, (int)StatusFishFoodGauge, (int)StatusFishFoodGaugeMax, StatusFishFoodType, StatusFishMaxBuy, StatusConsumeItemHasteGrowthHave, StatusConsumeItemSuperGrowthHave, StatusConsumeItemFeverGrowthHave, StatusConsumeItemDogsBoneHave, (int)StatusConsumeItemDogsBoneTime, (int)StatusConsumeItemFeverGrowthTime, StatusFishKind, (int)StatusPlayTime);
		// LastLoginTime is re-read from the first user row right after the update, rather than
		// computed locally.
		LastLoginTime = oRMAccess.GetUser () [0].user_update_time;

		// The rare fever time lives in the NewUser2 row, not the user row. It is copied into the
		// cached record and that record is written.
		NewUser2List [0].rare_fever_growth_time = (int)StatusConsumeItemRareFeverGrowthTime;
		oRMAccess.UpdateNewUser2 (NewUser2List [0]);

	}


	/**
    * UserSheepを保存
    * */

	//*** UserSheepデーブルをデータベースからロード
	static public List<Tbl_User_Sheep> LoadFishList ()
	{
		//*** ORMがついてるか
		if(IsDataBaseHave()==false){
			// Returns null, not an empty list, when no database is set, so callers must check for
			// null. The other Load...List methods behave the same way.
			return null;
		}

		return oRMAccess.GetUserSheep ();
	}
	//*** UserSheepデーブルをデータベースに保存
	static public void SaveFish (Fish fish)
	{
		//*** ORMがついてるか
		if(IsDataBaseHave()==false){
			return ;
		}

		// Skips saving until a user row has been loaded (StatusCoin of -1), the same check as
		// SaveUserAll.
		if (StatusCoin == -1) {
			return;
		}

		// The position is truncated to whole units and DateTime.Now is passed as the reset time.
		// fish.fishNumber is the final argument.
		oRMAccess.UpdateUserSheep (fish.kindNumber,(int)fish.transform.localPosition.x,(int)fish.transform.localPosition.y,DateTime.Now,(int)fish.growthRestTime,(int)fish.growthMaxTime,fish.fishGrowth,fish.special,fish.fishNumber);

	}

	/**
    * UserDogを保存
    * */

	//*** UserDogデーブルをデータベースからロード
	static public void LoadDog ()
	{
		//*** ORMがついてるか
		if(IsDataBaseHave()==false){
			return ;
		}

		// InsertUserDog is called with 28800 on every load before the rows are read.
		oRMAccess.InsertUserDog (28800);
		UserDogList = oRMAccess.GetUserDog ();

		// As in LoadUser, each non-null dog row overwrites the same fields, so the last one wins.
		for (int i = 0, limit = UserDogList.Count; i < limit; i++) {
			if (UserDogList [i] == null) {
				continue;
			}
			DogName = UserDogList [i].dog_name;
			DogLove = UserDogList [i].aizyuo_do;
			DogStroke = UserDogList [i].stroked_count;
			DogPosition = new Vector3 (UserDogList [i].position_x, UserDogList [i].position_y, 0f);
		}
	}

	//*** UserDogデーブルをデータベースに保存
	static public void SaveDog ()
	{
		//*** ORMがついてるか
		if(IsDataBaseHave()==false){
			return ;
		}

		// Same -1 check as SaveUserAll, so no dog data is written before a user row has loaded.
		if (StatusCoin == -1) {
			return;
		}
		oRMAccess.UpdateUserDog (DogName, (int)DogPosition.x, (int)DogPosition.y, (int)DogLove, DogStroke);

	}

	// ★★★Items★★★
	//*** UserItemsデーブルをデータベースからロード
	static public void LoadItems ()
	{
		//*** ORMがついてるか
		if(IsDataBaseHave()==false){
			return ;
		}

		// Seeds four rows only when the table is empty or null: ids 1 to 4, categories 5 to 8, and
		// numbers 500 to 800. The final argument is 1 here, where BuyItems passes 0.
		List<Tbl_User_Items> List = oRMAccess.GetUserItems ();
		if (List == null || List.Count == 0) {
			oRMAccess.InsertUserItems (1, 5, 500, string.Empty, 0, 0, 1);
			oRMAccess.InsertUserItems (2, 6, 600, string.Empty, 0, 0, 1);
			oRMAccess.InsertUserItems (3, 7, 700, string.Empty, 0, 0, 1);
			oRMAccess.InsertUserItems (4, 8, 800, string.Empty, 0, 0, 1);
		}

		// The list is always reloaded, so it includes any rows just seeded.
		UserItemsList  = oRMAccess.GetUserItems ();

		//*** 使用中アイテムを見つける
		for (int i = 0, limit = UserItemsList.Count; i < limit; i++) {
			if (UserItemsList [i] == null) {
				continue;
			}
			// item_param01 == 1 marks an item as in use. If two items of a category are both
			// marked, the later one in list order becomes the Now field.
			if (UserItemsList [i].category_id == 6 && UserItemsList [i].item_param01 == 1) {
				NowDogHouse = UserItemsList [i];

			}
			if (UserItemsList [i].category_id == 7 && UserItemsList [i].item_param01 == 1) {
				NowWaterFilter = UserItemsList [i];

			}
			if (UserItemsList [i].category_id == 8 && UserItemsList [i].item_param01 == 1) {
				NowPomp = UserItemsList [i];

			}
		}



	}
	//*** UserItemsを追加
	static public void BuyItems (int categoryType, int categoryNumber)
	{
		//*** ORMがついてるか
		if(IsDataBaseHave()==false){
			return ;
		}

		// The new id is the cached count plus one, so with 4 items loaded the new row gets id 5.
		// This relies on UserItemsList being current, and the list is reloaded afterwards.
		oRMAccess.InsertUserItems (UserItemsList.Count + 1, categoryType, categoryNumber,string.Empty,0,0,0);
		UserItemsList = oRMAccess.GetUserItems ();

	}

	/// <summary>
	/// Writes to the database only and does not refresh UserItemsList, so MyHouseType and the other
	/// My...Type methods see the change only after the list is reloaded.
	/// </summary>
	static public void UpdateItemUseOn (int categoryId, int itemId,int posX=0,int posY=0)
	{
		//*** ORMがついてるか
		if(IsDataBaseHave()==false){
			return ;
		}

		// The last argument is 1 here and 0 in the two Off methods below. Position defaults to 0,0
		// when omitted.
		oRMAccess.UpdateUserItemsOn (categoryId,itemId,posX,posY,1);

	}
	static public void UpdateItemUseOff (int categoryId, int itemId,int posX=0,int posY=0)
	{
		//*** ORMがついてるか
		if(IsDataBaseHave()==false){
			return ;
		}

		oRMAccess.UpdateUserItemsOff (categoryId,itemId,posX,posY,0);

	}
	static public void UpdateDecorationOff (int categoryId, int itemId,int posX=0,int posY=0)
	{
		//*** ORMがついてるか
		if(IsDataBaseHave()==false){
			return ;
		}

		oRMAccess.UpdateUserDecorationOff (categoryId,itemId,posX,posY,0);

	}
	// *** 実績
	//*** UserAchieveをデータベースからロード
	static public void LoadAchieve ()
	{
		//*** ORMがついてるか
		if(IsDataBaseHave()==false){
			return ;
		}

		// Seeds twelve rows when the table is empty: ids 1 to 12, with second arguments 0 to 5
		// once each and 6 and 7 three times each.
		UserAchieveList  = oRMAccess.GetUserAchieve ();
		if (UserAchieveList == null || UserAchieveList.Count == 0) {
			oRMAccess.InsertUserAchieve (1, 0, 0,1);
			oRMAccess.InsertUserAchieve (2, 4, 0,1);
			oRMAccess.InsertUserAchieve (3, 1, 0,1);
			oRMAccess.InsertUserAchieve (4, 5, 0,1);
			oRMAccess.InsertUserAchieve (5, 2, 0,1);
			oRMAccess.InsertUserAchieve (6, 3, 0,1);

			oRMAccess.InsertUserAchieve (7, 6, 0,1);
			oRMAccess.InsertUserAchieve (8, 6, 0,1);
			oRMAccess.InsertUserAchieve (9, 6, 0,1);

			oRMAccess.InsertUserAchieve (10, 7, 0,1);
			oRMAccess.InsertUserAchieve (11, 7, 0,1);
			oRMAccess.InsertUserAchieve (12, 7, 0,1);

		}
		// Reloads unconditionally, so the list reflects the seeded rows even on first launch.
		UserAchieveList  = oRMAccess.GetUserAchieve ();

	}
	//*** UserAchieveをデータベースに保存
	static public void SaveAchieve (int type, int num)
	{
		//*** ORMがついてるか
		if(IsDataBaseHave()==false){
			return ;
		}

		// Passes 0 as the first argument and 1 as the last, fixed for every call.
		oRMAccess.UpdateUserAchieve (0, type, num,1);

	}
	//*** UserAchieveをデータベースに保存
	static public void SaveAchieve2 (int type, int num,int subType)
	{
		//*** ORMがついてるか
		if(IsDataBaseHave()==false){
			return ;
		}

		// subType is shifted by 6 before the call, so subType 0 is sent as 6 and subType 1 as 7.
		oRMAccess.UpdateUserAchieveItems (0, type, num,1,subType+6);
	}
	// * UserAquariumFish

	//*** UserAquariumFishデーブルをデータベースからロード
	static public List<Tbl_Aquarium_Fish> LoadAquariumFishList ()
	{
		//*** ORMがついてるか
		if(IsDataBaseHave()==false){
			return null;
		}

		return oRMAccess.GetAquariumFish ();

	}
	//*** UserAquariumFishデーブルをデータベースに保存
	static public void SaveAquariumFish (AquariumFish fish)
	{
		//*** ORMがついてるか
		if(IsDataBaseHave()==false){
			return ;
		}

		// zScale is sent as its string form, and the hunger and growth times are truncated to int.
		// Unlike SaveFish, this method does not check StatusCoin.
		oRMAccess.UpdateAquariumFish (fish.kindNumber,(int)fish.transform.localPosition.x,(int)fish.transform.localPosition.y,DateTime.Now,(int)fish.growthRestTime,(int)fish.growthMaxTime,fish.fishGrowth,fish.sheardCount,fish.zScale.ToString(),fish.rank,(int)fish.timeHungry,(int)fish.timeHungryMax,fish.foodType,fish.medicineType,fish.other,fish.foodNow,fish.foodMax,fish.fishNumber);

	}

	// * UserAquariumSell
	//*** UserAquariumSellデーブルをデータベースからロード
	static public List<Tbl_Aquarium_Sell> LoadAquariumSellList ()
	{
		//*** ORMがついてるか
		if(IsDataBaseHave()==false){
			return null;
		}

		return oRMAccess.GetAquariumSell ();

	}
	//*** UserAquariumSellデーブルをデータベースに保存
	static public void SaveAquariumSell (Tbl_Aquarium_Sell sell)
	{
		//*** ORMがついてるか
		if(IsDataBaseHave()==false){
			return ;
		}
		// The whole sell record is spread into arguments, with its _id passed last.
		oRMAccess.UpdateAquariumSell (sell.type_id,sell.time_to_sell,sell.time_to_sell_max,sell.rank,sell.price,sell.price_type,sell.sell_count,sell.status,sell._id);

	}

	// ★ New新規作成 New_Dog_Picture

	//*** Tbl_New_Dog_Picture をデータベースからロード
	static public List<Tbl_New_Dog_Picture> LoadNewDogPictureList ()
	{
		//*** ORMがついてるか
		if(IsDataBaseHave()==false){
			return null;
		}

		return oRMAccess.GetNewDogPicture ();

	}
	//*** Tbl_New_Dog_Picture をデータベースにセーブ
	static public void SaveNewDogPicture (Tbl_New_Dog_Picture data)
	{
		//*** ORMがついてるか
		if(IsDataBaseHave()==false){
			return ;
		}
		// Passes the full record object, unlike the fish saves, which pass separate fields.
		oRMAccess.UpdateNewDogPicture (data);

	}

	// ★ New新規作成 New_Fish_Picture

	//*** Tbl_New_Fish_Picture をデータベースからロード
	static public List<Tbl_New_Fish_Picture> LoadNewFishPictureList ()
	{
		//*** ORMがついてるか
		if(IsDataBaseHave()==false){
			return null;
		}

		return oRMAccess.GetNewFishPicture ();

	}
	//*** Tbl_New_Fish_Picture をデータベースにセーブ
	static public void SaveNewFishPicture (Tbl_New_Fish_Picture data)
	{
		//*** ORMがついてるか
		if(IsDataBaseHave()==false){
			return ;
		}
		oRMAccess.UpdateNewFishPicture (data);

	}

	// ★ New新規作成 New_User_2

	//*** Tbl_New_User2 をデータベースからロード
	static public List<Tbl_New_User_2> LoadNewUser2List ()
	{
		//*** ORMがついてるか
		if(IsDataBaseHave()==false){
			return null;
		}

		return oRMAccess.GetNewUser2 ();

	}
	//*** Tbl_New_User2 をデータベースにセーブ
	static public void SaveNewUser2 (Tbl_New_User_2 data)
	{
		//*** ORMがついてるか
		if(IsDataBaseHave()==false){
			return ;
		}
		oRMAccess.UpdateNewUser2 (data);

	}
	// ★ Ex用実績
	static public void LoadExAchieve ()
	{
		//*** ORMがついてるか
		if(IsDataBaseHave()==false){
			return ;
		}

		ExAchieveList  = oRMAccess.GetExAchieve ();
		// Seeds nine rows, ids 1 to 9 with second arguments 0 to 8, and re-reads the list only
		// inside this branch. When rows already exist, the first read stands.
		if(ExAchieveList==null || ExAchieveList.Count==0){
			oRMAccess.InsertExAchieve (1, 0, 0,1);
			oRMAccess.InsertExAchieve (2, 1, 0,1);
			oRMAccess.InsertExAchieve (3, 2, 0,1);
			oRMAccess.InsertExAchieve (4, 3, 0,1);
			oRMAccess.InsertExAchieve (5, 4, 0,1);
			oRMAccess.InsertExAchieve (6, 5, 0,1);
			oRMAccess.InsertExAchieve (7, 6, 0,1);
			oRMAccess.InsertExAchieve (8, 7, 0,1);
			oRMAccess.InsertExAchieve (9, 8, 0,1);
			// オリジナルのアチーブメントを保存して再ロード
			ExAchieveList  = oRMAccess.GetExAchieve ();
		}

	}

	//*** ExAchieveをデータベースに保存
	static public void SaveExAchieve (int type, int num)
	{
		//*** ORMがついてるか
		if(IsDataBaseHave()==false){
			return ;
		}
		// Same fixed first and last arguments as SaveAchieve, but against the Ex achievement
		// table.
		oRMAccess.UpdateExAchieve (0, type, num,1);

	}

	// ★ New新規作成 Ex_New_Fish_Picture

	//*** Tbl_Ex_New_Fish_Picture をデータベースからロード
	static public List<Tbl_Ex_New_Fish_Picture> LoadExNewFishPictureList ()
	{
		//*** ORMがついてるか
		if(IsDataBaseHave()==false){
			return null;
		}

		return oRMAccess.GetExNewFishPicture ();

	}
	//*** Tbl_Ex_New_Fish_Picture をデータベースにセーブ
	static public void SaveExNewFishPicture (Tbl_Ex_New_Fish_Picture data)
	{
		//*** ORMがついてるか
		if(IsDataBaseHave()==false){
			return ;
		}
		oRMAccess.UpdateExNewFishPicture (data);

	}

	// ★★★ データーベース用
	static public void UpdateFishPicture (int bigNumber)
	{

		// This method does not call IsDataBaseHave, so oRMAccess must already be set.
		int num=1;
		// Numbers from 10200 up select the Ex table: 10205 gives num 6. Lower numbers use the user
		// wool table: 203 gives num 4. The matching list is reloaded after the update.
		if(bigNumber>=10200){//Exの時の特別処理
			num=bigNumber-10200+1;
			oRMAccess.UpdateExWool (num);
			ExWoolList  = oRMAccess.GetExWool ();
		}else{
			num=bigNumber-200+1;
			oRMAccess.UpdateUserWool (num);
			UserWoolList = oRMAccess.GetUserWool ();
		}
	}






	static public void PictureSave ()
	{

	}




	//*** 引き継ぎ
	static public void TakeoverSelect ()
	{
		// Copies the static fields back into the cached row objects only. No database call is made
		// here.
		for (int i = 0, Max = UserList.Count; i < Max; i++) {
			if (UserList [i] == null) {
				continue;
			}
			UserList [i].user_current_coin = StatusCoin;
			UserList [i].user_current_param05 = (int)StatusFishFoodGauge;
			UserList [i].user_current_param06 = (int)StatusFishFoodGaugeMax;
			UserList [i].user_current_param07 = StatusFishFoodType;
			UserList [i].user_current_param08 = StatusFishMaxBuy;
			UserList [i].user_current_param09 = StatusConsumeItemHasteGrowthHave;
			UserList [i].user_current_param10 = StatusConsumeItemSuperGrowthHave;
			UserList [i].user_current_param11 = StatusConsumeItemFeverGrowthHave;
			UserList [i].user_current_param12 = StatusConsumeItemDogsBoneHave;
			UserList [i].user_current_param13 = (int)StatusConsumeItemDogsBoneTime;
			UserList [i].user_current_param14 = (int)StatusConsumeItemFeverGrowthTime;
			UserList [i].user_current_wool_num = StatusFishKind;
			UserList [i].user_total_play_time = (int)StatusPlayTime;
			// The update time is set to now as yyyyMMddHHmmss, while the install time is carried
			// over unchanged.
			UserList [i].user_update_time = DateTime.Now.ToString ("yyyyMMddHHmmss");
			UserList [i].user_insert_time = InstallTime;
		}
		// Writes the dog fields into every non-null cached dog row, truncating love and position
		// to int.
		for (int i = 0, Max = UserDogList.Count; i < Max; i++) {
			if (UserDogList [i] == null) {
				continue;
			}
			UserDogList [i].dog_name = DogName;
			UserDogList [i].aizyuo_do = (int)DogLove;
			UserDogList [i].stroked_count = DogStroke;
			UserDogList [i].position_x = (int)DogPosition.x;
			UserDogList [i].position_y = (int)DogPosition.y;

		}
	}
	/// <summary>
	/// Updates only the cached sheep row whose _id equals fish.fishNumber. It writes nothing to the
	/// database, and no row changes if no id matches.
	/// </summary>
	static public void TakeoverFish (Fish fish)
	{
		//*** ORMがついてるか
		if(IsDataBaseHave()==false){
			return ;
		}

		if (StatusCoin == -1) {
			return;
		}

		for (int i = 0, Max = UserSheepList.Count; i < Max; i++) {
			if (UserSheepList [i] == null) {
				continue;
			}
			if (UserSheepList [i]._id == fish.fishNumber) {
				UserSheepList [i].type_id = fish.kindNumber;
				UserSheepList [i].position_x = (int)fish.transform.localPosition.x;
				UserSheepList [i].position_y = (int)fish.transform.localPosition.y;
				UserSheepList [i].reset_date_time = DateTime.Now.ToString ("yyyyMMddHHmmss");
				UserSheepList [i].time_to_grow = (int)fish.growthRestTime;
				UserSheepList [i].time_to_grow_max = (int)fish.growthMaxTime;
				// fishGrowth goes into sheard_flag and special into sheard_count, the same pairing
				// SaveFish uses.
				UserSheepList [i].sheard_flag = fish.fishGrowth;
				UserSheepList [i].sheard_count = fish.special;
			}
		}
	}






	// ★★収集品メゾット★★
	static public int MyHouseType ()
	{
		// Returns 0 when no category 6 item is in use. Otherwise it returns item_id minus
		// category_id*100, so item 603 in category 6 gives 3. It reads the cached list, and the
		// last match wins.
		int type = 0;

		for (int i = 0, Max = UserItemsList.Count; i < Max; i++) {
			if (UserItemsList [i] == null) {
				continue;
			}
			if (UserItemsList [i].category_id == 6 && UserItemsList [i].item_param01 == 1) {
				type = UserItemsList [i].item_id - UserItemsList [i].category_id * 100;
			}
		}
		return type;
	}
	static public int MyWaterFilterType ()
	{
		// Same rule for category 7: item 702 gives 2, and the result is 0 when nothing is in use.
		int type = 0;
		for (int i = 0, Max = UserItemsList.Count; i < Max; i++) {
			if (UserItemsList [i] == null) {
				continue;
			}
			if (UserItemsList [i].category_id == 7 && UserItemsList [i].item_param01 == 1) {
				type = UserItemsList [i].item_id - UserItemsList [i].category_id * 100;
			}
		}
		return type;
	}
	static public int MyPumpType ()
	{
		// Same rule for category 8: item 801 gives 1.
		int type = 0;
		for (int i = 0, Max = UserItemsList.Count; i < Max; i++) {
			if (UserItemsList [i] == null) {
				continue;
			}
			if (UserItemsList [i].category_id == 8 && UserItemsList [i].item_param01 == 1) {
				type = UserItemsList [i].item_id - UserItemsList [i].category_id * 100;

			}
		}
		return type;
	}
	static public int MyFishKind ()
	{
		// Counts wool rows with a nonzero sheard_count. Rows with counts 0, 2 and 5 give 2.
		int num = 0;
		for (int i = 0, Max = UserWoolList.Count; i < Max; i++) {
			if (UserWoolList [i] == null) {
				continue;
			}
			if (UserWoolList [i].sheard_count != 0) {
				num++;
			}
		}
		return num;
	}
	// * データをリセットした　ゲームキャッシュを引き継ぐ部分
	static public void DataResetFishCatchUser(){
		if (DataResetFishCatch == 0) {
		}
	}

	//ОRМがゲーム起動時に登録されていなければログを出してfalseを返す
	static public bool IsDataBaseHave ()
	{
		// Logs a yellow rich-text console message on every call that finds no database, so
		// repeated calls repeat the log.
		if (oRMAccess == null) {
			Debug.Log ("<color=yellow>Userデータベースが登録されていない</color>");
			return false;
		}
		return true;

	}
	/// <summary>
	/// The PlayerPrefs properties here work like those at the top: unset int keys read as 0 and
	/// unset strings as empty.
	/// </summary>
	static public int DataResetFishCatch { get { return PlayerPrefs.GetInt (DataResetFishCatchSave);} set{ PlayerPrefs.SetInt (DataResetFishCatchSave, value);} }
	static public int TutorialAquariumStatus { get { return PlayerPrefs.GetInt (TutorialAquariumStatusSave);} set{ PlayerPrefs.SetInt (TutorialAquariumStatusSave, value);} }
	static public int AquariumSort { get { return PlayerPrefs.GetInt (AquariumSortSave);} set{ PlayerPrefs.SetInt (AquariumSortSave, value);} }
	static public int SellSort { get { return PlayerPrefs.GetInt (SellSortSave);} set{ PlayerPrefs.SetInt (SellSortSave, value);} }
	static public int SoundVolume { get { return PlayerPrefs.GetInt (SoundVolumeSave);} set{ PlayerPrefs.SetInt (SoundVolumeSave, value);} }
	static public int ShopFirstOpen { get { return PlayerPrefs.GetInt (ShopFirstOpenSave);} set{ PlayerPrefs.SetInt (ShopFirstOpenSave, value);} }
	static public int BonusEffect { get { return PlayerPrefs.GetInt (BonusEffectSave);} set{ PlayerPrefs.SetInt (BonusEffectSave, value);} }
	static public string PauseTime { get { return PlayerPrefs.GetString (PauseTimeSave);} set{ PlayerPrefs.SetString (PauseTimeSave, value);} }
	static public int KeyFishFoodNotice { get { return PlayerPrefs.GetInt (KeyFishFoodNoticeSave);} set{ PlayerPrefs.SetInt (KeyFishFoodNoticeSave, value);} }
	static public int KeyDogLoveNotice { get { return PlayerPrefs.GetInt (KeyDogLoveNoticeSave);} set{ PlayerPrefs.SetInt (KeyDogLoveNoticeSave, value);} }
	static public int KeyFishGrowthNotice { get { return PlayerPrefs.GetInt (KeyFishGrowthNoticeSave);} set{ PlayerPrefs.SetInt (KeyFishGrowthNoticeSave, value);} }
	static public int KeyAquariumFishNotice { get { return PlayerPrefs.GetInt (KeyAquariumFishNoticeSave);} set{ PlayerPrefs.SetInt (KeyAquariumFishNoticeSave, value);} }
	static public int KeyAquariumSellNotice { get { return PlayerPrefs.GetInt (KeyAquariumSellNoticeSave);} set{ PlayerPrefs.SetInt (KeyAquariumSellNoticeSave, value);} }
	static public int ExAchieveFirstIcon { get { return PlayerPrefs.GetInt (ExAchieveFirstIconSave);} set{ PlayerPrefs.SetInt (ExAchieveFirstIconSave, value);} }
	static public int PictureBookFirstOpen { get { return PlayerPrefs.GetInt (PictureBookFirstOpenSave);} set{ PlayerPrefs.SetInt (PictureBookFirstOpenSave, value);} }
}
