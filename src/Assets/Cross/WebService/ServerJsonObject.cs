/*
 * Serializable server reply that adds serverTime to the inherited status and eof flags.
 */
using System;

namespace Cross.WebService
{
	/// <summary>
	/// サーバー時間
	/// </summary>
	[Serializable]
	public class ServerJsonObject : UtilityJsonObject
	{
		public DateTime serverTime;
	}
}
