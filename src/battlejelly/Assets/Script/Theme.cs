/// <summary>
/// テーマ（Global.Themeに保存）
/// </summary>
public enum Theme {
}
