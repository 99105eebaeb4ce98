/*
 * Row type for an aquarium sale record with sell timers, rank, price, price type, count, status
 * and string timestamps.
 */
using SimpleSQL;

public class Tbl_Aquarium_Sell {
	public int _id { get; set; }
	public int type_id { get; set; }
	public string sheep_name { get; set; }
	public int time_to_sell { get; set; }
	public int time_to_sell_max { get; set; }
	public int rank { get; set; }
	public int price { get; set; }
	public int price_type { get; set; }
	public int sell_count { get; set; }
	public int status { get; set; }
	public string insert_time { get; set; }
	public string update_time { get; set; }
	/// <summary>
	/// Ignore leaves time_to_sell2 unmapped, so it is never read from or written to the table.
	/// </summary>
	[Ignore]
	public int time_to_sell2 { get; set; }
}
