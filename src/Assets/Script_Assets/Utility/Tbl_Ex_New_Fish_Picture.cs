/// <summary>
/// Row per type_id with aquarium_count and sell_count, spare int and string columns, and insert and
/// update times stored as strings.
/// </summary>
public class Tbl_Ex_New_Fish_Picture {
	public int _id { get; set; }
	public int type_id { get; set; }
	public int aquarium_count { get; set; }
	public int sell_count { get; set; }
	public int int01 { get; set; }
	public int int02 { get; set; }
	public int int03 { get; set; }
	public string string01 { get; set; }
	public string string02 { get; set; }
	public string string03 { get; set; }
	public string insert_time { get; set; }
	public string update_time { get; set; }
}
