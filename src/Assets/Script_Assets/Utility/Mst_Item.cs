/// <summary>
/// Row of mst_item; ORMAccessMst fetches it one category_id at a time.
/// </summary>
public class Mst_Item {
	public int category_id { get; set; }
	public string name_jp { get; set; }
	public string name_us { get; set; }
	public int cost { get; set; }
}
