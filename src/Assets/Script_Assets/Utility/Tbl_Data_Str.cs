/// <summary>
/// Row pairing an integer Id with a string Data value.
/// </summary>
public class Tbl_Data_Str {
	public int Id { get; set; }
	public string Data { get; set; }
}
