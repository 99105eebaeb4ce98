/*
 * Serializable user reply with generateId, a numeric userId and int01, plus the inherited status
 * and eof flags.
 */
using System;

namespace Cross.WebService
{
	/// <summary>
	/// ユーザー情報
	/// </summary>
	[Serializable]
	public class User : UtilityJsonObject
	{
		public string generateId;
		public int userId;
		public int int01;
	}
}
