/// <summary>
/// Row type with a single integer id column.
/// </summary>
public class Tbl_Utility {
	public int id { get; set; }
}
