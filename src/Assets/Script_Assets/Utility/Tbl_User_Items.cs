/// <summary>
/// Item row with category and item ids, a name, position and direction, is_new, current_num and ten
/// numbered params. Spellings such as item_param01 beside item_param_02, and insert_Time, must be
/// kept as they are, because each property is bound to its column by name.
/// </summary>
public class Tbl_User_Items {
	public int _id { get; set; }
	public int category_id { get; set; }
	public int item_id { get; set; }
	public string user_item_name { get; set; }
	public int position_x { get; set; }
	public int position_y { get; set; }
	public int direction_id { get; set; }
	public int is_new { get; set; }
	public int current_num { get; set; }
	public int item_param01 { get; set; }
	public int item_param_02 { get; set; }
	public int item_param_03 { get; set; }
	public int item_param_04 { get; set; }
	public int item_param_05 { get; set; }
	public int item_param_06 { get; set; }
	public int item_param_07 { get; set; }
	public int item_param_08 { get; set; }
	public int item_param_09 { get; set; }
	public int item_param_10 { get; set; }
	public string insert_Time { get; set; }
	public string update_time { get; set; }
}
