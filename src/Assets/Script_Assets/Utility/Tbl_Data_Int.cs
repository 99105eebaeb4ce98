/// <summary>
/// Row pairing an integer Id with an integer Data value.
/// </summary>
public class Tbl_Data_Int {
	public int Id { get; set; }
	public int Data { get; set; }
}
