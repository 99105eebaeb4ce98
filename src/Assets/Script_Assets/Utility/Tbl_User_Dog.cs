/// <summary>
/// Dog row: type, name, position and direction, aizyuo_do and stroked_count counters, and string
/// insert and update times.
/// </summary>
public class Tbl_User_Dog {
	public int _id { get; set; }
	public int type_id { get; set; }
	public string dog_name { get; set; }
	public int position_x { get; set; }
	public int position_y { get; set; }
	public int direction_id { get; set; }
	public int aizyuo_do { get; set; }
	public int stroked_count { get; set; }
	public string insert_time { get; set; }
	public string update_time { get; set; }
}
