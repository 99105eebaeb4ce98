/// <summary>
/// Enum with a single named value, MallBuyItem, fixed at 4.
/// </summary>
public enum WCHST
{
	MallBuyItem = 4,
}
