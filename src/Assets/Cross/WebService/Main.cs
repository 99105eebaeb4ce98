/*
 * Holds the main settings parsed from JSON: an array of entries with nullable ints int01 to int08
 * and one string.
 */
using System;

namespace Cross.WebService
{
	/// <summary>
	/// メインの設定情報
	/// </summary>
	[Serializable]
	public class Main : UtilityJsonObject
	{
		public Status[] data;

		public class Status
		{
			public int? int01;
			public int? int02;
			public int? int03;
			public int? int04;
			public int? int05;
			public int? int06;
			public int? int07;
			public int? int08;
			public string string01;
		}
	}
}
