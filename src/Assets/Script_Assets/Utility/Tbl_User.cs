/// <summary>
/// User profile row. It holds string identifiers for user, device and country, a name, current
/// coin, cash, experi and level, spare params 05 to 14, wool count, total play time, and string
/// insert and update times. Property names must stay equal to the column names for the query to
/// fill them.
/// </summary>
public class Tbl_User {
	public int _id { get; set; }
	public string user_id { get; set; }
	public string user_device_id { get; set; }
	public string user_country_code { get; set; }
	public string user_name { get; set; }
	public int user_current_coin { get; set; }
	public int user_current_cash { get; set; }
	public int user_current_experi { get; set; }
	public int user_current_level { get; set; }
	public int user_current_param05 { get; set; }
	public int user_current_param06 { get; set; }
	public int user_current_param07 { get; set; }
	public int user_current_param08 { get; set; }
	public int user_current_param09 { get; set; }
	public int user_current_param10 { get; set; }
	public int user_current_param11 { get; set; }
	public int user_current_param12 { get; set; }
	public int user_current_param13 { get; set; }
	public int user_current_param14 { get; set; }
	public int user_current_wool_num { get; set; }
	public int user_total_play_time { get; set; }
	public string user_insert_time { get; set; }
	public string user_update_time { get; set; }
}
