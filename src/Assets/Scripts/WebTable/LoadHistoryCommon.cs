namespace Cross.WebService
{
	/// <summary>
	/// ロード率(獲得履歴)情報クラス
	/// </summary>
	[System.Serializable]
	public class LoadHistoryCommon : UtilityJsonObject
	{
	}
}
