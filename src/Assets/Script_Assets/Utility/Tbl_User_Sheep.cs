/// <summary>
/// Sheep row whose thirteen columns match, in name and order, the first thirteen of
/// Tbl_Aquarium_Fish: placement, reset time, growth timers, shearing flag and count, and string
/// timestamps.
/// </summary>
public class Tbl_User_Sheep {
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
}
