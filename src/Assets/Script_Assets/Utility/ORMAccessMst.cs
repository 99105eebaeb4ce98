/*
 * Scene component that reads the master tables through a SimpleSQL manager and hands them to
 * MasterSave. Awake first registers the component in MasterSave.oRMAccessMst and then calls
 * MasterSave.Initialize, which calls back into the getters below, so that order must be kept.
 * Every getter goes through Get, which returns an empty list when no dbManager is assigned.
 */
using UnityEngine;
using System.Collections.Generic;
using SimpleSQL;

public class ORMAccessMst : MonoBehaviour {

	public SimpleSQLManager dbManager;

	public void Awake()
	{
		// Must precede Initialize, which dereferences oRMAccessMst without checking it.
		MasterSave.oRMAccessMst = this;
		MasterSave.Initialize ();
	}

	/// <summary>
	/// Numbers below 10200 are normal fish and 10200 and up are EX fish, the same boundary as
	/// MasterSave.ExJudge.
	/// </summary>
	public List<Mst_Fish> GetMstFish() { return Get<Mst_Fish>(" SELECT * FROM mst_fish where number < 10200"); }
	public List<Mst_Fish> GetMstExFish() { return Get<Mst_Fish>(" SELECT * FROM mst_fish where number >= 10200"); }
	public List<Mst_Aquarium_Fish> GetMstAquariumFish() { return Get<Mst_Aquarium_Fish>(" SELECT * FROM mst_aquarium_fish"); }
	public List<Mst_Sell> GetMstSell() { return Get<Mst_Sell>(" SELECT * FROM mst_sell"); }
	public List<Mst_Item> GetMstDogHouse() { return GetMstItem(6); }
	public List<Mst_Item> GetMstWaterFilter() { return GetMstItem(7); }
	public List<Mst_Item> GetMstPomp() { return GetMstItem(8); }
	public List<Mst_Item> GetMstDecoration() { return GetMstItem(9); }
	public List<Mst_Item> GetMstExDecoration() { return GetMstItem(30); }
	public List<Mst_Item> GetMstAquariumDecoration() { return GetMstItem(40); }

	private List<Mst_Item> GetMstItem(int categoryId)
	{
		// The ? placeholder is bound to categoryId, e.g. 9 returns the decoration rows.
		return Get<Mst_Item>(" SELECT * FROM mst_item where category_id = ?", categoryId);
	}

	private List<T> Get<T>(string sql, params object[] args) where T : new()
	{
		// With no manager assigned, callers get an empty list rather than null, so MasterSave's
		// lists stay usable but empty.
		if (dbManager == null)
		{
			return new List<T>();
		}
		return dbManager.Query<T>(sql, args);
	}
}
