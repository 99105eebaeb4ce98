/// <summary>
/// User state row: new total play time, cat_attack_time as a string, dog food, rare fever and high
/// quality growth values, asset and time ticket statuses, purchase maxima, spare int and string
/// columns, and string timestamps.
/// </summary>
public class Tbl_New_User_2 {
	public int _id { get; set; }
	public int new_total_playtime { get; set; }
	public string cat_attack_time { get; set; }
	public int dog_food { get; set; }
	public int rare_fever_growth_time { get; set; }
	public int rare_fever_growth_have { get; set; }
	public int high_quality_growth_have { get; set; }
	public int status_asset1 { get; set; }
	public int status_asset2 { get; set; }
	public int status_time_ticket { get; set; }
	public int status_aquarium_max_buy { get; set; }
	public int status_sell_max_buy { get; set; }
	public int int01 { get; set; }
	public int int02 { get; set; }
	public int int03 { get; set; }
	public string string01 { get; set; }
	public string string02 { get; set; }
	public string string03 { get; set; }
	public string insert_time { get; set; }
	public string update_time { get; set; }
}
