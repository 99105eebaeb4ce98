/// <summary>
/// Row holding one integer Score column.
/// </summary>
public class Tbl_Score {
	public int Score { get; set; }
}
