/*
 * Holds roulette data parsed from JSON: a list of entries whose number fields are nullable and
 * stay null when absent.
 */
using System;

namespace Cross.WebService
{
	[Serializable]
	public class Roulette : UtilityJsonObject {

		#region public属性

		public Status[] list;
		public class Status {
			public int? roulette_id;
			public string name;
			public int? weigth;
			public int? element_category;
			public int? element_id;
			public int? element_volume;
		}
		#endregion
	}
}
