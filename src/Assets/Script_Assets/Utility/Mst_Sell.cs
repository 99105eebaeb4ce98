/// <summary>
/// Row of mst_sell with min/max pairs, loaded whole into MasterSave.MstSellList.
/// </summary>
public class Mst_Sell {
	public int coin_min { get; set; }
	public int coin_max { get; set; }
	public int asset_min { get; set; }
	public int asset_max { get; set; }
	public int asset2_min { get; set; }
	public int asset2_max { get; set; }
}
