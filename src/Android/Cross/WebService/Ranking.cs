/*
 * Serializable data shape for a ranking list: an array of entries, each carrying player identity,
 * country, nullable scores and an update time.
 */
using System;

namespace Cross.WebService
{
	[Serializable]
	public class Ranking : UtilityJsonObject {

		#region public属性

		public Status[] list;
		public class Status {
			public string generateId;
			public string countryCode;
			public string userName;
			public int? score;
			public int? daily;
			public int? total;
			public int? int01;
			public int? int02;
			public int? int03;
			public DateTime updateDatetime;
		}
		#endregion
	}
}
