/*
 * Static cache of master data. ORMAccessMst registers itself and calls Initialize, which replaces
 * every list with a fresh query result. Before that the lists are empty, and with no database
 * manager they stay empty. The pump speed, rare rate, EX rate, dog house and cat attack tables are
 * fixed arrays in code, not loaded from the database, and each RareRate row holds 13 percentages.
 */
using System.Collections.Generic;

public static class MasterSave {

	//*** ORM
	static public ORMAccessMst oRMAccessMst=null;

	//*** 魚 (MstFishList: 200~, MstExFishList: 10200~)
	static public List<Mst_Fish> MstFishList=new List<Mst_Fish>();
	static public List<Mst_Fish> MstExFishList=new List<Mst_Fish>();
	static public List<Mst_Aquarium_Fish> MstAquariumFishList=new List<Mst_Aquarium_Fish>();
	static public List<Mst_Sell> MstSellList=new List<Mst_Sell>();

	//*** ショップ
	static public List<Mst_Item> MstDogHouseList=new List<Mst_Item>();
	/// <summary>
	/// The shop lists come from mst_item categories 6, 7, 8, 9, 30 and 40, in the order declared
	/// here.
	/// </summary>
	static public List<Mst_Item> MstWaterFilterList=new List<Mst_Item>();
	static public List<Mst_Item> MstPompList=new List<Mst_Item>();
	static public List<Mst_Item> MstDecorationList=new List<Mst_Item>();
	static public List<Mst_Item> MstExDecorationList=new List<Mst_Item>();
	static public List<Mst_Item> MstAquariumDecorationList=new List<Mst_Item>();

	//*** ポンプ毎の成長時間の倍率
	static public List<float[]> PumpSpeedListList=new List<float[]>{
		new float[]{ 1f, 0.9f, 0.8f },
	};
	//*** フィルター毎のレア魚(3番~15番)の確率%
	static public List<float[]> RareRateListList=new List<float[]>{
		new float[]{ 10f, 8f, 6f, 5f, 4f, 3f, 2f, 1.5f, 1f, 0.5f, 0.3f, 0.2f, 0.1f },
		new float[]{ 12f, 10f, 8f, 6f, 5f, 4f, 3f, 2f, 1.5f, 1f, 0.6f, 0.4f, 0.2f },
		new float[]{ 14f, 12f, 10f, 8f, 6f, 5f, 4f, 3f, 2f, 1.5f, 1f, 0.6f, 0.3f },
	};
	//*** レアフィーバー中
	static public List<float[]> RareRateListList2=new List<float[]>{
		new float[]{ 10f, 9f, 8f, 7f, 6f, 5f, 4f, 3f, 2.5f, 2f, 1.5f, 1f, 0.5f },
		new float[]{ 11f, 10f, 9f, 8f, 7f, 6f, 5f, 4f, 3f, 2.5f, 2f, 1.5f, 1f },
		new float[]{ 12f, 11f, 10f, 9f, 8f, 7f, 6f, 5f, 4f, 3f, 2.5f, 2f, 1.5f },
	};
	//*** EX装飾毎のEX魚の確率%
	static public List<float[]> ExRareRateListList=new List<float[]>{
		new float[]{ 1f, 0f, 0f },
		new float[]{ 0f, 1f, 0f },
		new float[]{ 0f, 0f, 1f },
	};
	//*** レアフィーバー中
	static public List<float[]> ExRareRateListList2=new List<float[]>{
		new float[]{ 3f, 0f, 0f },
		new float[]{ 0f, 3f, 0f },
		new float[]{ 0f, 0f, 3f },
	};
	//*** 犬小屋毎の猫が来るまでの秒数
	static public float[] DogHouseAttackTimeArray={
		3600f, 3900f, 4200f, 4500f, 4800f, 5100f, 5400f, 5700f, 6000f, 6300f,
		6600f, 6900f, 7200f, 7500f, 7800f, 8100f, 8400f, 8700f, 9000f,
	};
	//*** 猫の攻撃回数が増える秒数
	static public float[] CatAttackNumArray={ 0f, 3600f, 7200f };

	//*** マスターデータをデータベースからロード
	static public void Initialize ()
	{
		// Requires oRMAccessMst to be set first, as ORMAccessMst.Awake does; it is used here
		// without a check.
		MstFishList = oRMAccessMst.GetMstFish ();
		MstExFishList = oRMAccessMst.GetMstExFish ();
		MstAquariumFishList = oRMAccessMst.GetMstAquariumFish ();
		MstSellList = oRMAccessMst.GetMstSell ();
		MstDogHouseList = oRMAccessMst.GetMstDogHouse ();
		MstWaterFilterList = oRMAccessMst.GetMstWaterFilter ();
		MstPompList = oRMAccessMst.GetMstPomp ();
		MstDecorationList = oRMAccessMst.GetMstDecoration ();
		MstExDecorationList = oRMAccessMst.GetMstExDecoration ();
		MstAquariumDecorationList = oRMAccessMst.GetMstAquariumDecoration ();
	}

	/// <summary>
	/// kind is compared with each row's number column, not its id.
	/// </summary>
	static public Mst_Fish LoadSelectFishMst (int kind)
	{
		// Picks a list by the 10200 boundary, then returns the first row whose number equals kind,
		// or null if none matches; e.g. 10205 is searched in MstExFishList.
		return (ExJudge (kind) ? MstExFishList : MstFishList).Find (x => x.number == kind);
	}

	static public Mst_Aquarium_Fish LoadSelectAquariumFishMst (int kind)
	{
		// List.Find returns null when no aquarium fish has that number.
		return MstAquariumFishList.Find (x => x.number == kind);
	}

	//*** EX魚か
	static public bool ExJudge (int kind)
	{
		// Same 10200 boundary that ORMAccessMst uses to split mst_fish between the normal and EX
		// queries.
		return kind >= 10200;
	}
}
