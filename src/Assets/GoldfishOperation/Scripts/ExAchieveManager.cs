/*
 * Defines tiered achievement ladders and turns the player's saved achievement progress into an
 * on-screen list and into reward grants. Initialize fills nine static ladders of Dach rungs, each
 * with a threshold and a gift, and QUEST_List indexes them by the QUEST_ constants, so the ladders
 * must be built before GenerateAchieveItem or GetAchieveJudge read them. Each time the object is
 * enabled, GenerateAchieveItem clones a template row for every entry in UserSave.ExAchieveList,
 * then stacks unfinished rows above cleared ones. GetAchieveJudge compares the live count from
 * NowNum with the next rung's threshold and, once it is reached, advances the saved rung and
 * grants the gift. It then shows a popup and records the grant locally and through a web history
 * call.
 */
using UnityEngine;
using System.Collections.Generic;

public class ExAchieveManager : MonoBehaviour {
	/// <summary>
	/// One rung of a ladder: reaching times on the counter of achieveType earns giftNum of
	/// giftType. Rungs are read by list index, so their order in a list is the order the player
	/// clears them, and a saved is_clear value is the index of the next rung to reach.
	/// </summary>
	public class Dach{
		public int				achieveType;
		public int				times;
		public GiftType			giftType;
		public int				giftNum = 1;

		public Dach(int achieveType,int times,GiftType giftType,int giftNum){
			this.achieveType	= achieveType;
			this.times			= times;
			this.giftType		= giftType;
			this.giftNum		= giftNum;
		}
	}

	/// <summary>
	/// Record of one grant made by GetAchieveJudge: the ladder, the subType that was passed in, and
	/// the index of the rung just cleared. GetAchieveList collects these, and GenerateAchieveItem
	/// empties it at the end of each rebuild.
	/// </summary>
	public class GetAchieve{
		public int		achieveType;
		public int		subType;
		public int		count;

		public GetAchieve(int achieveType,int subType,int count){
			this.achieveType	= achieveType;
			this.subType		= subType;
			this.count			= count;
		}
	}
	/// <summary>
	/// Reward kinds. The numeric value indexes giftSpriteList, so that list must follow this order
	/// and have at least as many entries as the enum. Values from Decolation1 onward are tested
	/// with &gt;= to set a row's new flag, so any later kind added at the end would also count as
	/// new.
	/// </summary>
	public enum GiftType{
		COIN // 0
		,MEDICINE_SOKU // 1
		,MEDICINE_CHOU // 2
		,MEDICINE_FEVER // 3
		,MEDICINE_HONE  // 4
		,SHEEP //5
		,MEDICINE_RAREFEVER // 6
		,MEDICINE_HIGH_QUALITY // 7
		,SilverFish
		,GoldenFish
		,Decolation1
		,Decolation2
		,Decolation3
		,Decolation4
		,Decolation5
	};

	/// <summary>
	/// Template row that is cloned for each displayed achievement; clones take its parent and
	/// scale, and their positions are offset downward from its localPosition.
	/// </summary>
	[SerializeField]FishAchieve			fishAchieve;
	[SerializeField]List<Sprite>		giftSpriteList;
	/// <summary>
	/// Popup filled by GetAchieveJudge after a grant using the three widgets below; it stays hidden
	/// while any entry of otherDialogList is active.
	/// </summary>
	[SerializeField]GameObject			achieveGetDialog;
	[SerializeField]UILabel				achieveGetTitleUILabel;
	[SerializeField]UISprite			achieveGetItemUISprite;
	[SerializeField]UILabel				achieveGetNumUILabel;


	/// <summary>
	/// Rows from the last GenerateAchieveItem call; only the rows in the all list are destroyed
	/// when the list is rebuilt.
	/// </summary>
	List<FishAchieve>					fishAchieveAllList;
	List<FishAchieve>					fishAchieveClearList;
	List<FishAchieve>					fishAchieveNowList;

	/// <summary>
	/// Set by InstanceSet; GetAchieveJudge does nothing while it is null.
	/// </summary>
	public static ExAchieveManager		instance					= null;

	/// <summary>
	/// Per-ladder rung lists that Initialize replaces. Thresholds rise from rung to rung within
	/// each list.
	/// </summary>
	public static List<Dach>			QUEST_AQUARIUM_List			= new List<Dach>();
	public static List<Dach>			QUEST_RANKUP_S_List			= new List<Dach>();
	public static List<Dach>			QUEST_SHIP_TOTAL_List		= new List<Dach>();
	public static List<Dach>			QUEST_SALE_TOTAL_List		= new List<Dach>();
	public static List<Dach>			QUEST_SALE_1_List			= new List<Dach>();
	public static List<Dach>			QUEST_SALE_2_List			= new List<Dach>();
	public static List<Dach>			QUEST_SALE_3_List			= new List<Dach>();
	public static List<Dach>			QUEST_SALE_4_List			= new List<Dach>();
	public static List<Dach>			QUEST_SALE_5_List			= new List<Dach>();

	/// <summary>
	/// Ladders in the order of the QUEST_ constants, so QUEST_List[QUEST_SALE_TOTAL] is the
	/// sale-total ladder.
	/// </summary>
	public static List<List<Dach>>		QUEST_List					= new List<List<Dach>>();

	/// <summary>
	/// Grants made since the last rebuild of the displayed list.
	/// </summary>
	public static List<GetAchieve>		GetAchieveList				= new List<GetAchieve>();
	#region QUES
	/// <summary>
	/// Ladder ids, used both as QUEST_List indexes and as the type_id values read from
	/// UserSave.ExAchieveList.
	/// </summary>
	public const int					QUEST_AQUARIUM				= 0;
	public const int					QUEST_RANKUP_S				= 1;
	public const int					QUEST_SHIP_TOTAL			= 2;
	public const int					QUEST_SALE_TOTAL			= 3;
	public const int					QUEST_SALE_1				= 4;
	public const int					QUEST_SALE_2				= 5;
	public const int					QUEST_SALE_3				= 6;
	public const int					QUEST_SALE_4				= 7;
	public const int					QUEST_SALE_5				= 8;
	#endregion

	/// <summary>
	/// Builds every ladder from scratch by replacing the static lists instead of clearing them.
	/// Calling it again therefore creates no duplicate rungs, but any code still holding a list
	/// from an earlier call keeps that list's contents.
	/// </summary>
	public static void Initialize(){
		QUEST_AQUARIUM_List		= new List<Dach>();
		QUEST_RANKUP_S_List		= new List<Dach>();
		QUEST_SHIP_TOTAL_List	= new List<Dach>();
		QUEST_SALE_TOTAL_List	= new List<Dach>();
		QUEST_SALE_1_List		= new List<Dach>();
		QUEST_SALE_2_List		= new List<Dach>();
		QUEST_SALE_3_List		= new List<Dach>();
		QUEST_SALE_4_List		= new List<Dach>();
		QUEST_SALE_5_List		= new List<Dach>();
		QUEST_List				= new List<List<Dach>>();
		#region AQUARIUM
		// Example: if NowNum(QUEST_AQUARIUM) returns 12 and the saved is_clear is 1, the next rung
		// is index 1 with threshold 10. Because 12 >= 10, GetAchieveJudge grants 20 SilverFish and
		// saves 2.
		QUEST_AQUARIUM_List.Add(new Dach((int)QUEST_AQUARIUM	,5		,GiftType.MEDICINE_HIGH_QUALITY		,1 ));
		QUEST_AQUARIUM_List.Add(new Dach((int)QUEST_AQUARIUM	,10		,GiftType.SilverFish				,20 ));
		QUEST_AQUARIUM_List.Add(new Dach((int)QUEST_AQUARIUM	,20		,GiftType.SilverFish				,30 ));
		QUEST_AQUARIUM_List.Add(new Dach((int)QUEST_AQUARIUM	,30		,GiftType.SilverFish				,50 ));
		QUEST_AQUARIUM_List.Add(new Dach((int)QUEST_AQUARIUM	,50		,GiftType.SilverFish				,75 ));
		QUEST_AQUARIUM_List.Add(new Dach((int)QUEST_AQUARIUM	,75		,GiftType.SilverFish				,100 ));
		QUEST_AQUARIUM_List.Add(new Dach((int)QUEST_AQUARIUM	,100	,GiftType.SilverFish				,100 ));
		QUEST_AQUARIUM_List.Add(new Dach((int)QUEST_AQUARIUM	,150	,GiftType.SilverFish				,100 ));
		QUEST_AQUARIUM_List.Add(new Dach((int)QUEST_AQUARIUM	,200	,GiftType.SilverFish				,100 ));
		QUEST_AQUARIUM_List.Add(new Dach((int)QUEST_AQUARIUM	,250	,GiftType.SilverFish				,200 ));
		QUEST_AQUARIUM_List.Add(new Dach((int)QUEST_AQUARIUM	,300	,GiftType.SilverFish				,200 ));
		QUEST_AQUARIUM_List.Add(new Dach((int)QUEST_AQUARIUM	,400	,GiftType.SilverFish				,200 ));
		QUEST_AQUARIUM_List.Add(new Dach((int)QUEST_AQUARIUM	,500	,GiftType.SilverFish				,200 ));
		QUEST_AQUARIUM_List.Add(new Dach((int)QUEST_AQUARIUM	,750	,GiftType.SilverFish				,200 ));
		QUEST_AQUARIUM_List.Add(new Dach((int)QUEST_AQUARIUM	,1000	,GiftType.SilverFish				,200 ));
		QUEST_AQUARIUM_List.Add(new Dach((int)QUEST_AQUARIUM	,1250	,GiftType.SilverFish				,200 ));
		QUEST_AQUARIUM_List.Add(new Dach((int)QUEST_AQUARIUM	,1500	,GiftType.SilverFish				,400 ));
		QUEST_AQUARIUM_List.Add(new Dach((int)QUEST_AQUARIUM	,1750	,GiftType.SilverFish				,400 ));
		QUEST_AQUARIUM_List.Add(new Dach((int)QUEST_AQUARIUM	,2000	,GiftType.SilverFish				,400 ));
		QUEST_AQUARIUM_List.Add(new Dach((int)QUEST_AQUARIUM	,2250	,GiftType.SilverFish				,400 ));
		QUEST_AQUARIUM_List.Add(new Dach((int)QUEST_AQUARIUM	,2500	,GiftType.SilverFish				,400 ));
		QUEST_AQUARIUM_List.Add(new Dach((int)QUEST_AQUARIUM	,2750	,GiftType.SilverFish				,400 ));
		QUEST_AQUARIUM_List.Add(new Dach((int)QUEST_AQUARIUM	,3000	,GiftType.SilverFish				,400 ));
		QUEST_AQUARIUM_List.Add(new Dach((int)QUEST_AQUARIUM	,3250	,GiftType.SilverFish				,1000 ));
		QUEST_AQUARIUM_List.Add(new Dach((int)QUEST_AQUARIUM	,3500	,GiftType.SilverFish				,1000 ));
		QUEST_AQUARIUM_List.Add(new Dach((int)QUEST_AQUARIUM	,3750	,GiftType.SilverFish				,1000 ));
		QUEST_AQUARIUM_List.Add(new Dach((int)QUEST_AQUARIUM	,4000	,GiftType.SilverFish				,1000 ));
		QUEST_AQUARIUM_List.Add(new Dach((int)QUEST_AQUARIUM	,4250	,GiftType.SilverFish				,1000 ));
		QUEST_AQUARIUM_List.Add(new Dach((int)QUEST_AQUARIUM	,4500	,GiftType.SilverFish				,1000 ));
		QUEST_AQUARIUM_List.Add(new Dach((int)QUEST_AQUARIUM	,4750	,GiftType.SilverFish				,2000 ));
		QUEST_AQUARIUM_List.Add(new Dach((int)QUEST_AQUARIUM	,5000	,GiftType.SilverFish				,2000 ));
		QUEST_AQUARIUM_List.Add(new Dach((int)QUEST_AQUARIUM	,5250	,GiftType.SilverFish				,2000 ));
		QUEST_AQUARIUM_List.Add(new Dach((int)QUEST_AQUARIUM	,5500	,GiftType.SilverFish				,2000 ));
		QUEST_AQUARIUM_List.Add(new Dach((int)QUEST_AQUARIUM	,6000	,GiftType.SilverFish				,2000 ));
		QUEST_AQUARIUM_List.Add(new Dach((int)QUEST_AQUARIUM	,7000	,GiftType.SilverFish				,2000 ));
		QUEST_AQUARIUM_List.Add(new Dach((int)QUEST_AQUARIUM	,8000	,GiftType.SilverFish				,3000 ));
		#endregion
		#region RANKUP_S
		// Compared against the sum of int01 across both fish picture lists in NowNum.
		QUEST_RANKUP_S_List.Add(new Dach((int)QUEST_RANKUP_S	,2		,GiftType.SilverFish			,100));
		QUEST_RANKUP_S_List.Add(new Dach((int)QUEST_RANKUP_S	,5		,GiftType.COIN					,500 ));
		QUEST_RANKUP_S_List.Add(new Dach((int)QUEST_RANKUP_S	,10		,GiftType.COIN					,1000 ));
		QUEST_RANKUP_S_List.Add(new Dach((int)QUEST_RANKUP_S	,20		,GiftType.MEDICINE_RAREFEVER	,1 ));
		QUEST_RANKUP_S_List.Add(new Dach((int)QUEST_RANKUP_S	,30		,GiftType.COIN					,1500 ));
		QUEST_RANKUP_S_List.Add(new Dach((int)QUEST_RANKUP_S	,50		,GiftType.COIN					,2000 ));
		QUEST_RANKUP_S_List.Add(new Dach((int)QUEST_RANKUP_S	,75		,GiftType.GoldenFish			,5 ));
		QUEST_RANKUP_S_List.Add(new Dach((int)QUEST_RANKUP_S	,100	,GiftType.COIN					,3000 ));
		QUEST_RANKUP_S_List.Add(new Dach((int)QUEST_RANKUP_S	,150	,GiftType.GoldenFish			,5 ));
		QUEST_RANKUP_S_List.Add(new Dach((int)QUEST_RANKUP_S	,200	,GiftType.MEDICINE_RAREFEVER	,1 ));
		QUEST_RANKUP_S_List.Add(new Dach((int)QUEST_RANKUP_S	,300	,GiftType.SilverFish			,500 ));
		QUEST_RANKUP_S_List.Add(new Dach((int)QUEST_RANKUP_S	,400	,GiftType.SilverFish			,500 ));
		QUEST_RANKUP_S_List.Add(new Dach((int)QUEST_RANKUP_S	,500	,GiftType.GoldenFish			,5 ));
		QUEST_RANKUP_S_List.Add(new Dach((int)QUEST_RANKUP_S	,750	,GiftType.SilverFish			,1000 ));
		QUEST_RANKUP_S_List.Add(new Dach((int)QUEST_RANKUP_S	,1000	,GiftType.GoldenFish			,10 ));
		QUEST_RANKUP_S_List.Add(new Dach((int)QUEST_RANKUP_S	,1250	,GiftType.GoldenFish			,10 ));
		QUEST_RANKUP_S_List.Add(new Dach((int)QUEST_RANKUP_S	,1500	,GiftType.SilverFish			,1000 ));
		QUEST_RANKUP_S_List.Add(new Dach((int)QUEST_RANKUP_S	,1750	,GiftType.SilverFish			,1000 ));
		QUEST_RANKUP_S_List.Add(new Dach((int)QUEST_RANKUP_S	,2000	,GiftType.MEDICINE_RAREFEVER	,1 ));
		QUEST_RANKUP_S_List.Add(new Dach((int)QUEST_RANKUP_S	,2250	,GiftType.SilverFish			,1000 ));
		QUEST_RANKUP_S_List.Add(new Dach((int)QUEST_RANKUP_S	,2500	,GiftType.SilverFish			,2000 ));
		QUEST_RANKUP_S_List.Add(new Dach((int)QUEST_RANKUP_S	,2750	,GiftType.COIN					,20000 ));
		QUEST_RANKUP_S_List.Add(new Dach((int)QUEST_RANKUP_S	,3000	,GiftType.SilverFish			,2000 ));
		QUEST_RANKUP_S_List.Add(new Dach((int)QUEST_RANKUP_S	,3250	,GiftType.GoldenFish			,10 ));
		QUEST_RANKUP_S_List.Add(new Dach((int)QUEST_RANKUP_S	,3500	,GiftType.COIN					,20000 ));
		QUEST_RANKUP_S_List.Add(new Dach((int)QUEST_RANKUP_S	,3750	,GiftType.SilverFish			,2000 ));
		QUEST_RANKUP_S_List.Add(new Dach((int)QUEST_RANKUP_S	,4000	,GiftType.GoldenFish			,10 ));
		QUEST_RANKUP_S_List.Add(new Dach((int)QUEST_RANKUP_S	,4250	,GiftType.COIN					,10000 ));
		QUEST_RANKUP_S_List.Add(new Dach((int)QUEST_RANKUP_S	,4500	,GiftType.SilverFish			,1500 ));
		QUEST_RANKUP_S_List.Add(new Dach((int)QUEST_RANKUP_S	,4750	,GiftType.SilverFish			,2000 ));		
		QUEST_RANKUP_S_List.Add(new Dach((int)QUEST_RANKUP_S	,5000	,GiftType.SilverFish			,3000 ));
		QUEST_RANKUP_S_List.Add(new Dach((int)QUEST_RANKUP_S	,5250	,GiftType.MEDICINE_RAREFEVER	,1 ));
		QUEST_RANKUP_S_List.Add(new Dach((int)QUEST_RANKUP_S	,5500	,GiftType.GoldenFish			,20 ));
		QUEST_RANKUP_S_List.Add(new Dach((int)QUEST_RANKUP_S	,6000	,GiftType.GoldenFish			,20 ));
		QUEST_RANKUP_S_List.Add(new Dach((int)QUEST_RANKUP_S	,7000	,GiftType.MEDICINE_RAREFEVER	,1 ));
		QUEST_RANKUP_S_List.Add(new Dach((int)QUEST_RANKUP_S	,8000	,GiftType.GoldenFish			,20 )); 
		#endregion
		#region SHIP_TOTAL
		// Compared against the total sell_count across both fish picture lists in NowNum.
		QUEST_SHIP_TOTAL_List.Add(new Dach((int)QUEST_SHIP_TOTAL	,10		,GiftType.MEDICINE_RAREFEVER	,1 ));
		QUEST_SHIP_TOTAL_List.Add(new Dach((int)QUEST_SHIP_TOTAL	,20		,GiftType.COIN					,500 ));
		QUEST_SHIP_TOTAL_List.Add(new Dach((int)QUEST_SHIP_TOTAL	,30		,GiftType.SilverFish			,100 ));
		QUEST_SHIP_TOTAL_List.Add(new Dach((int)QUEST_SHIP_TOTAL	,50		,GiftType.MEDICINE_CHOU			,1 ));
		QUEST_SHIP_TOTAL_List.Add(new Dach((int)QUEST_SHIP_TOTAL	,75		,GiftType.COIN					,1500 ));
		QUEST_SHIP_TOTAL_List.Add(new Dach((int)QUEST_SHIP_TOTAL	,100	,GiftType.MEDICINE_HIGH_QUALITY	,1 ));
		QUEST_SHIP_TOTAL_List.Add(new Dach((int)QUEST_SHIP_TOTAL	,150	,GiftType.SilverFish			,500 ));
		QUEST_SHIP_TOTAL_List.Add(new Dach((int)QUEST_SHIP_TOTAL	,200	,GiftType.GoldenFish			,5 ));
		QUEST_SHIP_TOTAL_List.Add(new Dach((int)QUEST_SHIP_TOTAL	,300	,GiftType.MEDICINE_RAREFEVER	,1 ));
		QUEST_SHIP_TOTAL_List.Add(new Dach((int)QUEST_SHIP_TOTAL	,400	,GiftType.SilverFish			,500 ));
		QUEST_SHIP_TOTAL_List.Add(new Dach((int)QUEST_SHIP_TOTAL	,500	,GiftType.COIN					,5000 ));
		QUEST_SHIP_TOTAL_List.Add(new Dach((int)QUEST_SHIP_TOTAL	,750	,GiftType.SilverFish			,1000 ));
		QUEST_SHIP_TOTAL_List.Add(new Dach((int)QUEST_SHIP_TOTAL	,1000	,GiftType.MEDICINE_HONE			,1 ));
		QUEST_SHIP_TOTAL_List.Add(new Dach((int)QUEST_SHIP_TOTAL	,1250	,GiftType.COIN					,5000 ));
		QUEST_SHIP_TOTAL_List.Add(new Dach((int)QUEST_SHIP_TOTAL	,1500	,GiftType.SilverFish			,2000 ));
		QUEST_SHIP_TOTAL_List.Add(new Dach((int)QUEST_SHIP_TOTAL	,1750	,GiftType.COIN					,5000 ));
		QUEST_SHIP_TOTAL_List.Add(new Dach((int)QUEST_SHIP_TOTAL	,2000	,GiftType.GoldenFish			,10 ));
		QUEST_SHIP_TOTAL_List.Add(new Dach((int)QUEST_SHIP_TOTAL	,2250	,GiftType.SilverFish			,2000 ));
		QUEST_SHIP_TOTAL_List.Add(new Dach((int)QUEST_SHIP_TOTAL	,2500	,GiftType.GoldenFish			,15 ));
		QUEST_SHIP_TOTAL_List.Add(new Dach((int)QUEST_SHIP_TOTAL	,2750	,GiftType.MEDICINE_RAREFEVER	,1 ));
		QUEST_SHIP_TOTAL_List.Add(new Dach((int)QUEST_SHIP_TOTAL	,3000	,GiftType.SilverFish			,2500 ));
		QUEST_SHIP_TOTAL_List.Add(new Dach((int)QUEST_SHIP_TOTAL	,3250	,GiftType.MEDICINE_HONE			,1 ));
		QUEST_SHIP_TOTAL_List.Add(new Dach((int)QUEST_SHIP_TOTAL	,3500	,GiftType.SilverFish			,2500 ));
		QUEST_SHIP_TOTAL_List.Add(new Dach((int)QUEST_SHIP_TOTAL	,3750	,GiftType.COIN					,10000 ));
		QUEST_SHIP_TOTAL_List.Add(new Dach((int)QUEST_SHIP_TOTAL	,4000	,GiftType.SilverFish			,2500 ));
		QUEST_SHIP_TOTAL_List.Add(new Dach((int)QUEST_SHIP_TOTAL	,4250	,GiftType.MEDICINE_RAREFEVER	,1 ));
		QUEST_SHIP_TOTAL_List.Add(new Dach((int)QUEST_SHIP_TOTAL	,4500	,GiftType.GoldenFish			,15 ));
		QUEST_SHIP_TOTAL_List.Add(new Dach((int)QUEST_SHIP_TOTAL	,4750	,GiftType.SilverFish			,3000 ));
		QUEST_SHIP_TOTAL_List.Add(new Dach((int)QUEST_SHIP_TOTAL	,5000	,GiftType.SilverFish			,4000 ));
		QUEST_SHIP_TOTAL_List.Add(new Dach((int)QUEST_SHIP_TOTAL	,5250	,GiftType.SilverFish			,5000 ));
		QUEST_SHIP_TOTAL_List.Add(new Dach((int)QUEST_SHIP_TOTAL	,5500	,GiftType.GoldenFish			,15 ));
		QUEST_SHIP_TOTAL_List.Add(new Dach((int)QUEST_SHIP_TOTAL	,6000	,GiftType.MEDICINE_RAREFEVER	,1 ));
		QUEST_SHIP_TOTAL_List.Add(new Dach((int)QUEST_SHIP_TOTAL	,6500	,GiftType.SilverFish			,5000 ));
		QUEST_SHIP_TOTAL_List.Add(new Dach((int)QUEST_SHIP_TOTAL	,7000	,GiftType.GoldenFish			,15 ));
		QUEST_SHIP_TOTAL_List.Add(new Dach((int)QUEST_SHIP_TOTAL	,7500	,GiftType.GoldenFish			,15 ));
		QUEST_SHIP_TOTAL_List.Add(new Dach((int)QUEST_SHIP_TOTAL	,8000	,GiftType.GoldenFish			,15 )); 
		#endregion
		#region SALE_TOTAL
		// These thresholds are compared with NewUser2List[0].int01 rather than with a fish count,
		// which is why they run into the millions.
		QUEST_SALE_TOTAL_List.Add(new Dach((int)QUEST_SALE_TOTAL		,500		,GiftType.MEDICINE_HIGH_QUALITY		,1));
		QUEST_SALE_TOTAL_List.Add(new Dach((int)QUEST_SALE_TOTAL		,1000		,GiftType.COIN						,500));
		QUEST_SALE_TOTAL_List.Add(new Dach((int)QUEST_SALE_TOTAL		,3000		,GiftType.SilverFish				,100));
		QUEST_SALE_TOTAL_List.Add(new Dach((int)QUEST_SALE_TOTAL		,5000		,GiftType.MEDICINE_CHOU				,1));
		QUEST_SALE_TOTAL_List.Add(new Dach((int)QUEST_SALE_TOTAL		,7000		,GiftType.COIN						,1500));
		QUEST_SALE_TOTAL_List.Add(new Dach((int)QUEST_SALE_TOTAL		,10000		,GiftType.MEDICINE_HONE				,1));
		QUEST_SALE_TOTAL_List.Add(new Dach((int)QUEST_SALE_TOTAL		,12500		,GiftType.SilverFish				,500));
		QUEST_SALE_TOTAL_List.Add(new Dach((int)QUEST_SALE_TOTAL		,15000		,GiftType.GoldenFish				,5));
		QUEST_SALE_TOTAL_List.Add(new Dach((int)QUEST_SALE_TOTAL		,20000		,GiftType.MEDICINE_RAREFEVER		,1));
		QUEST_SALE_TOTAL_List.Add(new Dach((int)QUEST_SALE_TOTAL		,25000		,GiftType.SilverFish				,500));
		QUEST_SALE_TOTAL_List.Add(new Dach((int)QUEST_SALE_TOTAL		,30000		,GiftType.COIN						,5000));
		QUEST_SALE_TOTAL_List.Add(new Dach((int)QUEST_SALE_TOTAL		,50000		,GiftType.SilverFish				,1000));
		QUEST_SALE_TOTAL_List.Add(new Dach((int)QUEST_SALE_TOTAL		,70000		,GiftType.MEDICINE_RAREFEVER		,1));
		QUEST_SALE_TOTAL_List.Add(new Dach((int)QUEST_SALE_TOTAL		,100000		,GiftType.COIN						,5000));
		QUEST_SALE_TOTAL_List.Add(new Dach((int)QUEST_SALE_TOTAL		,125000		,GiftType.SilverFish				,2000));
		QUEST_SALE_TOTAL_List.Add(new Dach((int)QUEST_SALE_TOTAL		,150000		,GiftType.COIN						,5000));
		QUEST_SALE_TOTAL_List.Add(new Dach((int)QUEST_SALE_TOTAL		,200000		,GiftType.GoldenFish				,10));
		QUEST_SALE_TOTAL_List.Add(new Dach((int)QUEST_SALE_TOTAL		,250000		,GiftType.SilverFish				,2000));
		QUEST_SALE_TOTAL_List.Add(new Dach((int)QUEST_SALE_TOTAL		,300000		,GiftType.GoldenFish				,15));
		QUEST_SALE_TOTAL_List.Add(new Dach((int)QUEST_SALE_TOTAL		,500000		,GiftType.MEDICINE_RAREFEVER		,1));
		QUEST_SALE_TOTAL_List.Add(new Dach((int)QUEST_SALE_TOTAL		,700000		,GiftType.SilverFish				,2500));
		QUEST_SALE_TOTAL_List.Add(new Dach((int)QUEST_SALE_TOTAL		,850000		,GiftType.MEDICINE_HONE				,1));
		QUEST_SALE_TOTAL_List.Add(new Dach((int)QUEST_SALE_TOTAL		,1000000	,GiftType.SilverFish				,2500));
		QUEST_SALE_TOTAL_List.Add(new Dach((int)QUEST_SALE_TOTAL		,1200000	,GiftType.COIN						,10000));
		QUEST_SALE_TOTAL_List.Add(new Dach((int)QUEST_SALE_TOTAL		,1500000	,GiftType.SilverFish				,2500));
		QUEST_SALE_TOTAL_List.Add(new Dach((int)QUEST_SALE_TOTAL		,1750000	,GiftType.MEDICINE_RAREFEVER		,1));
		QUEST_SALE_TOTAL_List.Add(new Dach((int)QUEST_SALE_TOTAL		,2000000	,GiftType.GoldenFish				,15));
		QUEST_SALE_TOTAL_List.Add(new Dach((int)QUEST_SALE_TOTAL		,2250000	,GiftType.SilverFish				,3000));
		QUEST_SALE_TOTAL_List.Add(new Dach((int)QUEST_SALE_TOTAL		,2500000	,GiftType.SilverFish				,4000));
		QUEST_SALE_TOTAL_List.Add(new Dach((int)QUEST_SALE_TOTAL		,2750000	,GiftType.SilverFish				,5000));
		QUEST_SALE_TOTAL_List.Add(new Dach((int)QUEST_SALE_TOTAL		,3000000	,GiftType.GoldenFish				,15));
		QUEST_SALE_TOTAL_List.Add(new Dach((int)QUEST_SALE_TOTAL		,3250000	,GiftType.MEDICINE_RAREFEVER		,1));
		QUEST_SALE_TOTAL_List.Add(new Dach((int)QUEST_SALE_TOTAL		,3500000	,GiftType.SilverFish				,5000));
		QUEST_SALE_TOTAL_List.Add(new Dach((int)QUEST_SALE_TOTAL		,3750000	,GiftType.GoldenFish				,15));
		QUEST_SALE_TOTAL_List.Add(new Dach((int)QUEST_SALE_TOTAL		,4000000	,GiftType.GoldenFish				,15));
		QUEST_SALE_TOTAL_List.Add(new Dach((int)QUEST_SALE_TOTAL		,4500000	,GiftType.GoldenFish				,15));
		QUEST_SALE_TOTAL_List.Add(new Dach((int)QUEST_SALE_TOTAL		,5000000	,GiftType.GoldenFish				,1));
		#endregion
		#region SALE_1
		// Each sale ladder has one rung with threshold 1 that rewards a decoration. After is_clear
		// reaches 1 that ladder is finished, and only its cleared row is built.
		QUEST_SALE_1_List.Add(new Dach((int)QUEST_SALE_1				,1			,GiftType.Decolation1				,1 ));
		#endregion
		#region SALE_2
		QUEST_SALE_2_List.Add(new Dach((int)QUEST_SALE_2				,1			,GiftType.Decolation2				,1 ));
		#endregion
		#region SALE_3
		QUEST_SALE_3_List.Add(new Dach((int)QUEST_SALE_3				,1			,GiftType.Decolation3				,1 ));
		#endregion
		#region SALE_4
		QUEST_SALE_4_List.Add(new Dach((int)QUEST_SALE_4				,1			,GiftType.Decolation4				,1 ));
		#endregion
		#region SALE_5
		QUEST_SALE_5_List.Add(new Dach((int)QUEST_SALE_5				,1			,GiftType.Decolation5				,1 ));
		#endregion

		// The Add order sets each ladder's index in QUEST_List and must match the QUEST_ constant
		// values.
		QUEST_List.Add(QUEST_AQUARIUM_List);
		QUEST_List.Add(QUEST_RANKUP_S_List);
		QUEST_List.Add(QUEST_SHIP_TOTAL_List);
		QUEST_List.Add(QUEST_SALE_TOTAL_List);
		QUEST_List.Add(QUEST_SALE_1_List);
		QUEST_List.Add(QUEST_SALE_2_List);
		QUEST_List.Add(QUEST_SALE_3_List);
		QUEST_List.Add(QUEST_SALE_4_List);
		QUEST_List.Add(QUEST_SALE_5_List);

	}

	/// <summary>
	/// Publishes this component as the shared instance and builds the ladders, then runs
	/// FishAchieveManager.Initialize. OnEnable and GetAchieveJudge both index QUEST_List, so this
	/// must run before either of them.
	/// </summary>
	public void	InstanceSet(){
		instance	= this;
		Initialize(); FishAchieveManager.Initialize();
	}

	/// <summary>
	/// Rebuilds the list every time the object becomes active, so saved progress and counters are
	/// read again on each opening.
	/// </summary>
	void OnEnable () {
		GenerateAchieveItem();
	}

	/// <summary>
	/// Dialogs that keep the achievement popup closed whenever any one of them is active.
	/// </summary>
	[SerializeField]List<GameObject>	otherDialogList;

	/// <summary>
	/// Builds up to two rows per saved entry: one for the next rung if any rungs remain, and one
	/// for the last cleared rung when is_clear is above zero. Unfinished rows go into
	/// fishAchieveNowList and cleared rows into fishAchieveClearList. The two layout loops then
	/// stack them 92 units apart with unfinished rows first. Clones start inactive because the
	/// template is hidden before cloning, and they become visible only in those loops.
	/// </summary>
	void            GenerateAchieveItem	(){
		// Hidden before any cloning, so the template never shows and every clone starts inactive.
		fishAchieve.gameObject.SetActive(false);

		// Destroys the rows from the previous build before the lists are replaced.
		if (fishAchieveAllList != null && fishAchieveAllList.Count > 0) {
			for (int i = 0,max = fishAchieveAllList.Count; i < max; i++) {
				Destroy(fishAchieveAllList[i].gameObject);
			}
		}
		fishAchieveAllList	= new List<FishAchieve>();
		fishAchieveClearList	= new List<FishAchieve>();
		fishAchieveNowList	= new List<FishAchieve>();
		// Passed to NumString as its subType argument.
		int			num			= 1;
		for(int i = 0,max = UserSave.ExAchieveList.Count;i <max;i++){
			if(UserSave.ExAchieveList == null){
				continue;
			}
			// type_id selects the ladder, and is_clear is the index of the next rung, which equals
			// the number of rungs already cleared.
			int type		= UserSave.ExAchieveList[i].type_id;
			int clearNum	= UserSave.ExAchieveList[i].is_clear;


			List<Dach> Dach			= QUEST_List[type];
			string	fishStr			= string.Empty;
			int		nowNum			= 0;
			int		maxNum			= 0;
			string	giftName		= string.Empty;
			int		giftNum			= 0;
			bool	isClear			= false;
			// Row for the next rung; it is skipped once every rung is cleared.
			if(clearNum < Dach.Count){
				fishStr				= NumString(Dach[clearNum].times	,Dach[clearNum].achieveType	,num);
				nowNum				= NowNum(type);
				maxNum				= Dach[clearNum].times;
				// The sprite name is taken from giftSpriteList at the gift's enum value.
				giftName			= giftSpriteList[(int)Dach[clearNum].giftType].name;
				giftNum				= Dach[clearNum].giftNum;
				isClear				= false;
				// Progress is capped at the threshold. A row that has reached its threshold is
				// marked clear and added to neither list, so the layout loops never activate it.
				if(nowNum >= maxNum){
					nowNum			=maxNum;
					isClear			= true;
				}
				FishAchieve fa		= Instantiate(fishAchieve) as FishAchieve;
				fa.transform.SetParent(fishAchieve.transform.parent);
				fa.transform.localScale		= fishAchieve.transform.localScale;
				// Provisional position by entry index; the layout loops overwrite it.
				fa.transform.localPosition	= new Vector3(fishAchieve.transform.localPosition.x,fishAchieve.transform.localPosition.y -i * 92.0f,fishAchieve.transform.localPosition.z);
				bool	isNew				= false;
				// Rows that reward a decoration get the new flag.
				if(Dach[clearNum].giftType >= GiftType.Decolation1){
					isNew				= true;
				}
				fa.Initialize(fishStr,nowNum,maxNum,giftName,giftNum,isClear,isNew);
				if(type == 9999){
					fa.gameObject.SetActive(false);
				}else{
					if(!isClear){
						fishAchieveNowList.Add(fa);
					}
				}
			}
			// Row for the last cleared rung. An is_clear larger than the ladder length is clamped,
			// so clearNum - 1 stays the final rung. Example: is_clear 3 shows rung index 2.
			if(clearNum > 0){
				if(clearNum > Dach.Count){
					clearNum = Dach.Count;
				}
				fishStr				= NumString(Dach[clearNum - 1].times	,Dach[clearNum - 1].achieveType	,num);
				nowNum				= NowNum(type);
				maxNum				= Dach[clearNum - 1].times;
				giftName			= giftSpriteList[(int)Dach[clearNum - 1].giftType].name;
				giftNum				= Dach[clearNum - 1].giftNum;
				isClear				= false;
				// Progress is set to the threshold whatever NowNum returned, so cleared rows
				// always display as full.
				nowNum				= maxNum;
				isClear				= true;
				FishAchieve fa		= Instantiate(fishAchieve) as FishAchieve;
				fa.transform.SetParent(fishAchieve.transform.parent);
				fa.transform.localScale		= fishAchieve.transform.localScale;
				fa.transform.localPosition	= new Vector3(fishAchieve.transform.localPosition.x,fishAchieve.transform.localPosition.y -i * 92.0f,fishAchieve.transform.localPosition.z);

				bool	isNew				= false;
				if(Dach[clearNum - 1].giftType >= GiftType.Decolation1){
					isNew				= true;
				}
				fa.Initialize(fishStr,nowNum,maxNum,giftName,giftNum,isClear,isNew);
				if(type == 9999){
					fa.gameObject.SetActive(false);
				}else{
					fishAchieveClearList.Add(fa);
				}


			}
		}
		// One slot counter is shared by both loops, so cleared rows continue below the unfinished
		// ones. With 3 unfinished rows, the first cleared row sits 3 * 92 units below the
		// template.
		int fishAchieveNowListCount		= 0;
		for(int i = 0,max = fishAchieveNowList.Count;i < max;i++){
			if(fishAchieveNowList[i] == null){
				continue;
			}
			fishAchieveNowList[i].transform.localPosition	= new Vector3(fishAchieve.transform.localPosition.x,fishAchieve.transform.localPosition.y -fishAchieveNowListCount * 92.0f,fishAchieve.transform.localPosition.z);
			fishAchieveNowList[i].gameObject.SetActive(true);
			fishAchieveAllList.Add(fishAchieveNowList[i]);
			fishAchieveNowListCount++;
		}

		for(int i = 0,max = fishAchieveClearList.Count;i < max;i++){
			if(fishAchieveClearList[i] == null){
				continue;
			}
			fishAchieveClearList[i].transform.localPosition	= new Vector3(fishAchieve.transform.localPosition.x,fishAchieve.transform.localPosition.y -fishAchieveNowListCount * 92.0f,fishAchieve.transform.localPosition.z);
			fishAchieveClearList[i].gameObject.SetActive(true);
			fishAchieveAllList.Add(fishAchieveClearList[i]);
			fishAchieveNowListCount++;
		}
		// Empties the grant record once the list has been rebuilt from saved progress.
		GetAchieveList	 = new List<GetAchieve>();
	}

	/// <summary>
	/// Checks whether the next rung of ladder achieveType has been reached and, if so, grants it.
	/// With subType 0 it uses the entry whose type_id matches, compares NowNum with the threshold,
	/// and saves the advanced index. With a nonzero subType it uses the entry whose _id equals 6 +
	/// subType, counts progress as 1, and does not call SaveExAchieve. It returns early before the
	/// instance exists, while either tutorial flag is set, for a ladder id outside QUEST_List, or
	/// when every rung is cleared.
	/// </summary>
	public void GetAchieveJudge(int achieveType,int subType){
		if(ExAchieveManager.instance == null){
			return;
		}
		if(GoldFishManager.TutorialFlg){
			return;
		}
		if(TutorialAquarium.TutorialAruariumFlg){
			return;
		}
		int type		= achieveType;
		int clearNum	= 0;
		// If several entries match, the last match's is_clear wins. If none matches, clearNum
		// stays 0, which is the first rung.
		for(int i = 0,max = UserSave.ExAchieveList.Count;i < max;i++){
			if(UserSave.ExAchieveList[i] == null){
				continue;
			}
			if(subType == 0){
				if(UserSave.ExAchieveList[i].type_id == type){
					clearNum = UserSave.ExAchieveList[i].is_clear;
				}
			}else{
				if(UserSave.ExAchieveList[i].type_id == type && UserSave.ExAchieveList[i]._id == (6+subType)){
					clearNum = UserSave.ExAchieveList[i].is_clear;
				}
			}
		}
		// Bounds check on the ladder id before QUEST_List is indexed.
		if (type >= QUEST_List.Count) {
			return;
		}
		List<Dach> Dach				= QUEST_List[type];
		if(clearNum >= Dach.Count){
			return;
		}
		string	fishStr				= string.Empty;
		int		nowNum				= 0;
		int		maxNum				= 0;
		string	giftName			= string.Empty;
		int		giftNum				= 0;
		bool	isClear				= false;
		fishStr						= NumString(Dach[clearNum].times	,Dach[clearNum].achieveType	,subType);
		nowNum						= NowNum(type);
		maxNum						= Dach[clearNum].times;
		giftName					= giftSpriteList[(int)Dach[clearNum].giftType].name;
		giftNum						= Dach[clearNum].giftNum;
		isClear						= false;
		// A nonzero subType counts as one unit of progress, which is enough for rungs whose
		// threshold is 1.
		if(subType != 0){
			nowNum					= 1;
		}
		// Grant order: save the advanced rung (subType 0 only), add the gift to the saved totals,
		// persist with SaveUserAll, fill and possibly show the popup, reload the achievement
		// entries, then record and report the grant.
		if(nowNum >= maxNum){
			// Label sent with the history record. SHEEP has no case below, so that gift kind adds
			// nothing and leaves this label empty.
			string	dachNameForServer	= string.Empty;
			if(subType == 0){
				UserSave.SaveExAchieve(type,clearNum+1);
			}
			switch(Dach[clearNum].giftType){
			case GiftType.COIN:
				do{
					UserSave.StatusCoin										+= giftNum;
					dachNameForServer									 = "コイン";
				}while(false); break;
            // Medicine gifts add giftNum to the matching held-count field on UserSave.
            case GiftType.MEDICINE_SOKU:
                do {
                    UserSave.StatusConsumeItemHasteGrowthHave += giftNum;
                    dachNameForServer                                     = "即成長剤";
                } while (false); break;
            case GiftType.MEDICINE_CHOU:
				do{
					UserSave.StatusConsumeItemSuperGrowthHave				+= giftNum;
					dachNameForServer									 = "超成長剤";
				}while(false); break;
            case GiftType.MEDICINE_FEVER:
                do {
                    UserSave.StatusConsumeItemFeverGrowthHave += giftNum;
                    dachNameForServer                                     = "フィーバー成長剤";
                } while (false); break;
            case GiftType.MEDICINE_HONE:
				do{
					UserSave.StatusConsumeItemDogsBoneHave					+= giftNum;
					dachNameForServer									 = "骨";
				}while(false); break;
			// These gifts are stored on the first NewUser2List entry, so that list must hold at
			// least one element.
			case GiftType.MEDICINE_RAREFEVER:
				do{
					UserSave.NewUser2List[0].rare_fever_growth_have			+= giftNum;
					dachNameForServer									 = "レアフィーバー剤";
				}while(false); break;
			case GiftType.SilverFish:
				do{
					UserSave.NewUser2List[0].status_asset2					+= giftNum;
					dachNameForServer									 = "銀の魚";
				}while(false); break;
			case GiftType.GoldenFish:
				do{
					UserSave.NewUser2List[0].status_asset1					+= giftNum;
					dachNameForServer									 = "金の魚";
				}while(false); break;
			// Decoration gifts call UserSave.BuyItems with fixed arguments and then
			// UserSave.LoadItems; each of the five cases differs only in the second argument.
			case GiftType.Decolation1:
				do{
					UserSave.BuyItems(30,3000);
					UserSave.LoadItems();
					dachNameForServer									 = "EXデコレーション1";
				}while(false); break;
			case GiftType.Decolation2:
				do{
					UserSave.BuyItems(30,3001);
					UserSave.LoadItems();
					dachNameForServer									 = "EXデコレーション2";
				}while(false); break;
			case GiftType.Decolation3:
				do{
					UserSave.BuyItems(30,3002);
					UserSave.LoadItems();
					dachNameForServer									 = "EXデコレーション3";
				}while(false); break;
			case GiftType.Decolation4:
				do{
					UserSave.BuyItems(30,3003);
					UserSave.LoadItems();
					dachNameForServer									 = "EXデコレーション4";
				}while(false); break;
			case GiftType.Decolation5:
				do{
					UserSave.BuyItems(30,3004);
					UserSave.LoadItems();
					dachNameForServer									 = "EXデコレーション5";
				}while(false); break;
			case GiftType.MEDICINE_HIGH_QUALITY:
				do{
					UserSave.NewUser2List[0].high_quality_growth_have			+= giftNum;
					dachNameForServer									 = "高品質成長剤";
				}while(false); break;
			}
			// Persists all gift changes with one call after the switch.
			UserSave.SaveUserAll();
			achieveGetTitleUILabel.text			= fishStr;
			achieveGetItemUISprite.spriteName	= giftName;
			// The count is shown with a leading x, for example x20.
			achieveGetNumUILabel.text			= "x" + giftNum;
			// The popup is set active only when no listed dialog is active; otherwise it is set
			// inactive.
			if(!GoldFishManager.TutorialFlg){
				bool isAchieveOpen			= true;
				for(int i = 0,max = otherDialogList.Count; i < max; i++){
					if(otherDialogList[i] == null){
						continue;
					}
					if(otherDialogList[i].gameObject.activeSelf){
						isAchieveOpen		 = false;
					}
				}
				achieveGetDialog.gameObject.SetActive(isAchieveOpen);
			}
			// Reloads the saved achievement entries after the save above, before the grant is
			// recorded.
			UserSave.LoadExAchieve();
            // clearNum is the index of the rung just granted, taken before the advance.
            ExAchieveManager.GetAchieveList.Add(new GetAchieve(achieveType, subType,clearNum));
            // History is sent only outside debug mode. Value1 is the ladder, Value2 the granted
            // rung index, Value3 its threshold, Value4 the gift's enum value and Value5 the
            // amount.
            if (!GoldFishManager.DebugMode)
            {
                Cross.WebService.Service.InsertCommonHistory
                    (17,                                // Type
                    Utility.GenerateId,                 // ID
                    dachNameForServer,                  // Category1
                    null,                               // Category2
                    achieveType,                        // Value1
                    clearNum,                           // Value2
                    Dach[clearNum].times,               // Value3
                    (int)Dach[clearNum].giftType,       // Value4
                    giftNum,                            // Value5
                    1,                                  // Value6
                    null,                               // Value7
                    null,                               // Value8
                    null,                               // Value9
                    null,                               // Value10
                    null,                               // Value11
                    null,                               // Value12
                    null,                               // Value13
                    null,                               // Value14
                    null,                               // Value15
                    null,                               // Value16
                    null,                               // Value17
                    null,                               // Value18
                    null,                               // Value19
                    null,                               // Value20
                    null,                               // Value21
                    null,                               // Value22
                    null,                               // Value23
                    null,                               // Value24
                    null,                               // Value25
                    null,                               // Value26
                    null,                               // Value27
                    null,                               // Value28
                    null,                               // Value29
                    null,                               // Value30
                    Utility.VersionCode,                // ClientVersion
                    null,                               // Result
                    null,                               // Cause
                    null                                // ErrorParameter
                    );
            }
		}
	}

	/// <summary>
	/// Builds a row title for a ladder from the threshold num. It uses Japanese when
	/// LocalizeData.LanguageType is 1 and English otherwise, and the English texts contain a line
	/// break for the label. An unknown ladder gives an empty string. Example: NumString(10,
	/// QUEST_SHIP_TOTAL, 1) in English gives a two-line ship text containing 10.
	/// </summary>
	string	NumString(int num,int type,int subType){
		int		achieveType	= type;
		switch(achieveType){
		case QUEST_AQUARIUM:
			do{
				if(LocalizeData.LanguageType == 1){
					return "金魚を" + num + "匹水槽に入れよう！";
				}else{
					return "Transfer " + num + " goldfish \n to the tank.";
				}
			}while(false);return "";
		case QUEST_RANKUP_S:
			do{
				if(LocalizeData.LanguageType == 1){
					return "金魚を" + num + "匹ランクSにしよう！";
				}else{
					return "Make " + num + " goldfish \n into S-rank.";
				}
			}while(false);return "";
		case QUEST_SHIP_TOTAL:
			do{
				if(LocalizeData.LanguageType == 1){
					return "金魚を" + num + "匹出荷しよう！";
				}else{
					return "Ship " + num + " goldfish \n to the market.";
				}
			}while(false);return "";
		case QUEST_SALE_TOTAL:
			do{
				if(LocalizeData.LanguageType == 1){
					return "出荷で累計" + num + "コイン手に入れよう！";
				}else{
					return "Earn " + num + " COIN \n at the vendor's stand.";
				}
			}while(false);return "";
		case QUEST_SALE_1:
			do{
				if(LocalizeData.LanguageType == 1){
					return "あわきんぎょを" + num + "匹屋台で売却しよう！";
				}else{
					return "Sell Bubble " + num + " \n at the vendor's stand.";
				}
			}while(false);return "";
		case QUEST_SALE_2:
			do{
				if(LocalizeData.LanguageType == 1){
					return "冬きんぎょを" + num + "匹屋台で売却しよう！";
				}else{
					return "Sell Winter friendly " + num + " \n at the vendor's stand.";
				}
			}while(false);return "";
		case QUEST_SALE_3:
			do{
				if(LocalizeData.LanguageType == 1){
					return "提灯きんぎょを" + num + "匹屋台で売却しよう！";
				}else{
					return "Sell Lantern " + num + " \n at the vendor's stand.";
				}
			}while(false);return "";
		case QUEST_SALE_4:
			do{
				if(LocalizeData.LanguageType == 1){
					return "ドラゴンきんぎょを" + num + "匹屋台で売却しよう！";
				}else{
					return "Sell Dragon " + num + " \n at the vendor's stand.";
				}
			}while(false);return "";
		case QUEST_SALE_5:
			do{
				if(LocalizeData.LanguageType == 1){
					return "トリケラきんぎょを" + num + "匹屋台で売却しよう！";
				}else{
					return "Sell Triceratofish " + num + " \n at the vendor's stand.";
				}
			}while(false);return "";
		default:
			{
				return string.Empty;
			}
		}
	}


	/// <summary>
	/// Returns the live progress for a ladder. The first three ladders sum one field over both fish
	/// picture lists, skipping null entries. QUEST_SALE_TOTAL reads NewUser2List[0].int01. Each
	/// sale ladder reads int02 from one fixed index of UserNewFishPictureList, so that list must be
	/// long enough. Unknown types return -1, which is below every threshold.
	/// </summary>
	int NowNum(int type){
		int num		= 0;
		switch(type){
		// Example: two picture entries with int03 of 4 and 6 plus one Ex entry with 3 give 13,
		// which passes the 10-fish rung but not the 20-fish rung.
		case QUEST_AQUARIUM:
			do{
				for (int i = 0,max = UserSave.UserNewFishPictureList.Count; i < max; i++) {
					if(UserSave.UserNewFishPictureList[i] == null){
						continue;
					}
					num += UserSave.UserNewFishPictureList[i].int03;
				}
				for (int i = 0,max = UserSave.ExNewFishPictureList.Count; i < max; i++) {
					if(UserSave.ExNewFishPictureList[i] == null){
						continue;
					}
					num += UserSave.ExNewFishPictureList[i].int03;
				}
				return num;
			}while(false);return -1;
		case QUEST_RANKUP_S:
			do{
				for (int i = 0,max = UserSave.UserNewFishPictureList.Count; i < max; i++) {
					if(UserSave.UserNewFishPictureList[i] == null){
						continue;
					}
					num += UserSave.UserNewFishPictureList[i].int01;
				}
				for (int i = 0,max = UserSave.ExNewFishPictureList.Count; i < max; i++) {
					if(UserSave.ExNewFishPictureList[i] == null){
						continue;
					}
					num += UserSave.ExNewFishPictureList[i].int01;
				}
				return num;
			}while(false);return -1;
		case QUEST_SHIP_TOTAL:
			do{
				for (int i = 0,max = UserSave.UserNewFishPictureList.Count; i < max; i++) {
					if(UserSave.UserNewFishPictureList[i] == null){
						continue;
					}
					num += UserSave.UserNewFishPictureList[i].sell_count;
				}
				for (int i = 0,max = UserSave.ExNewFishPictureList.Count; i < max; i++) {
					if(UserSave.ExNewFishPictureList[i] == null){
						continue;
					}
					num += UserSave.ExNewFishPictureList[i].sell_count;
				}
				return num;
			}while(false);return -1;
		case QUEST_SALE_TOTAL:
			do{
				num = UserSave.NewUser2List[0].int01;
				return num;
			}while(false);return -1;
		// Each sale ladder reads a single entry rather than summing, so its count covers one kind
		// of fish only.
		case QUEST_SALE_1:
			do{
				num = UserSave.UserNewFishPictureList[16].int02;
				return num;
			}while(false);return -1;
		case QUEST_SALE_2:
			do{
				num = UserSave.UserNewFishPictureList[42].int02;
				return num;
			}while(false);return -1;
		case QUEST_SALE_3:
			do{
				num = UserSave.UserNewFishPictureList[28].int02;
				return num;
			}while(false);return -1;
		case QUEST_SALE_4:
			do{
				num = UserSave.UserNewFishPictureList[45].int02;
				return num;
			}while(false);return -1;
		case QUEST_SALE_5:
			do{
				num = UserSave.UserNewFishPictureList[56].int02;
				return num;
			}while(false);return -1;
		default:
			{
				return -1;
			}
		}
	}
}
