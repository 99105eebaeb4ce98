/// <summary>
/// Row of mst_fish; rows below number 10200 load as normal fish, and 10200 and up load as EX fish.
/// </summary>
public class Mst_Fish {
	public int id { get; set; }
	public int number { get; set; }
	public int coin { get; set; }
	public string name_jp { get; set; }
	public string name_us { get; set; }
	public string description_jp { get; set; }
	public string description_us { get; set; }
}
