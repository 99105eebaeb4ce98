using System;

namespace Cross.WebService
{
	/// <summary>
	/// インセンティブ情報
	/// </summary>
	[Serializable]
	public class IncentiveDataObject : UtilityJsonObject {
	}
}
