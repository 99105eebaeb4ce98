/// <summary>
/// 言語（LocalizeData.LanguageTypeの値）
/// </summary>
public enum Language {
	/// <summary>
	/// Compared as an int with LocalizeData.LanguageType, so the value must stay 1.
	/// </summary>
	Japanese = 1,
}
