namespace Cross
{
	/// <summary>
	/// 最小限のロード率クラス
	/// </summary>
	public class LoadHistoryCommonTable
	{
		/// <summary>
		/// ステータスアイテム
		/// </summary>
		/// <returns></returns>
		public Status[] list;
		/// <summary>
		/// ステータス
		/// </summary>
		/// <returns></returns>
		public bool status;
		/// <summary>
		/// 終端フラグ
		/// </summary>
		/// <returns></returns>
		public bool eof;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public LoadHistoryCommonTable ()
		{
		}
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="status"></param>
		/// <returns></returns>
		public LoadHistoryCommonTable (params Status[] status)
		{
			// The params array is stored as is. Calling with no arguments gives an empty list, and
			// passing an existing array shares it rather than copying it.
			this.list = status;
		}

		/// <summary>
		/// 最小限のロード率のステータス
		/// </summary>
		public class Status {
			/// <summary>
			/// 平均スコア
			/// </summary>
			public float avgScore;
			/// <summary>
			/// 失敗率
			/// </summary>
			public float failureRate;

			/// <summary>
			/// コンストラクタ
			/// </summary>
			public Status ()
			{
			}
			
			/// <summary>
			/// コンストラクタ
			/// </summary>
			/// <param name="avgScore"></param>
			/// <param name="failureRate"></param>
			/// <returns></returns>
			public Status (int avgScore, int failureRate)
			{
				// The int arguments widen to float, so this constructor cannot set fractional
				// values, e.g. 3 becomes 3.0f.
				this.avgScore = avgScore;
				this.failureRate = failureRate;
			}
		}
	}
}
