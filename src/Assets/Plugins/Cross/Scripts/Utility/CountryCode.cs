/// <summary>
/// 国コード
/// </summary>
public enum CountryCode
{
	JP,
	US
}
