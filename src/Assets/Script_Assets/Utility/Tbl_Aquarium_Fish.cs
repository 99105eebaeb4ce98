/*
 * Row type for an aquarium fish record. It holds placement and direction, growth and hunger timers
 * with their maxima, food, medicine and shearing values, a rank, and insert and update times kept
 * as strings.
 */
using SimpleSQL;

public class Tbl_Aquarium_Fish {
	public int _id { get; set; }
	public int type_id { get; set; }
	public string sheep_name { get; set; }
	public int position_x { get; set; }
	public int position_y { get; set; }
	public int direction_id { get; set; }
	public string reset_date_time { get; set; }
	public int time_to_grow { get; set; }
	public int time_to_grow_max { get; set; }
	public int sheard_flag { get; set; }
	public int sheard_count { get; set; }
	public string insert_time { get; set; }
	public string update_time { get; set; }
	public string scale_z { get; set; }
	public int rank { get; set; }
	public int time_to_hungry { get; set; }
	public int time_to_hungry_max { get; set; }
	public int food_type { get; set; }
	public int medicine_type { get; set; }
	public int other { get; set; }
	public int food_now { get; set; }
	public int food_max { get; set; }
	/// <summary>
	/// Ignore keeps time_to_grow2 out of the table mapping, so it exists only in memory and is
	/// never loaded or saved.
	/// </summary>
	[Ignore]
	public int time_to_grow2 { get; set; }
}
