/// <summary>
/// Row of the mst_aquarium_fish table. MasterSave loads all rows through ORMAccessMst and looks one
/// up by number in LoadSelectAquariumFishMst. The query fills each property from the column of the
/// same name.
/// </summary>
public class Mst_Aquarium_Fish {
	public int id { get; set; }
	public int number { get; set; }
	public string name_jp { get; set; }
	public int sell_group { get; set; }
	public int sell_prob { get; set; }
	public int sell_time { get; set; }
	public int rank_c { get; set; }
	public int rank_b { get; set; }
	public int rank_a { get; set; }
	public int rank_s { get; set; }
	public int bye_price { get; set; }
	public int short_asset { get; set; }
	public int exp_a { get; set; }
	public int exp_b { get; set; }
	public int exp_c { get; set; }
	public int fin_time { get; set; }
}
