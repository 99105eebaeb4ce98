/*
 * Holds the response that the load methods of MiniGameDataService deserialize with
 * GetJson<MiniGameData>() and hand to their result callbacks: an array of Status records whose
 * field names mirror keys sent by the service's requests.
 */
namespace Cross.WebService
{
	/// <summary>
	/// ユーザーミニゲーム情報クラス
	/// </summary>
	[System.Serializable]
	public class MiniGameData : UtilityJsonObject
	{
		/// <summary>
		/// ステータスアイテム
		/// </summary>
		public Status[] list;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public MiniGameData ()
		{
		}

		/// <summary>
		/// ユーザーミニゲーム情報のステータス
		/// </summary>
		public class Status {
			public string generateId;
			public string countryCode;
			public string string01;
			public string string02;
			/// <summary>
			/// Nullable, like each int field here, matching the int? parameters the insert methods
			/// send under the same keys.
			/// </summary>
			public int? type;
			public int? level;
			public int? grade;
			public int? rate;
			public int? point;
			public int? icon;
			public int? play;
			public int? win;
			public int? lose;
			public int? other;
			public string data01;
			public string data02;
			public string data03;
			public string data04;
			public string data05;
			public string data06;
			public string data07;
			public string data08;
			public string data09;
			public string data10;

			/// <summary>
			/// コンストラクタ
			/// </summary>
			public Status ()
			{
			}
		}
	}
}
