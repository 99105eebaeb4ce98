using System;

namespace Cross.WebService
{
	/// <summary>
	/// ダイアログのデータ
	/// </summary>
	[Serializable]
	public class DialogJsonObject : UtilityJsonObject
	{
	}
}
