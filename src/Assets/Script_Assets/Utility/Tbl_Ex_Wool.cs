/// <summary>
/// Row per type_id holding sheard_count plus string insert and update times.
/// </summary>
public class Tbl_Ex_Wool {
	public int _id { get; set; }
	public int type_id { get; set; }
	public int sheard_count { get; set; }
	public string insert_time { get; set; }
	public string update_time { get; set; }
}
