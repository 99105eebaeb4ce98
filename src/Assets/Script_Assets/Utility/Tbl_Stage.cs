/// <summary>
/// Row with Game_Mode, Stage_Id and an integer Stage_Data value.
/// </summary>
public class Tbl_Stage {
	public int Game_Mode { get; set; }
	public int Stage_Id { get; set; }
	public int Stage_Data { get; set; }
}
