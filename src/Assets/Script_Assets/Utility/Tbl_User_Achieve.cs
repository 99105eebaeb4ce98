/// <summary>
/// Achievement row per type_id with is_clear and is_lock values and string timestamps.
/// </summary>
public class Tbl_User_Achieve {
	public int _id { get; set; }
	public int type_id { get; set; }
	public int is_clear { get; set; }
	public int is_lock { get; set; }
	public string insert_time { get; set; }
	public string update_time { get; set; }
}
