/// <summary>
/// Item row with category_id, item_id, use_flag, a name and five generic state columns, and no _id
/// column.
/// </summary>
public class Tbl_User_Item {
	public int category_id { get; set; }
	public int item_id { get; set; }
	public int use_flag { get; set; }
	public string name { get; set; }
	public int state01 { get; set; }
	public int state02 { get; set; }
	public int state03 { get; set; }
	public int state04 { get; set; }
	public int state05 { get; set; }
}
