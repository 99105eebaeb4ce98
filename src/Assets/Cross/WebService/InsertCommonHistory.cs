namespace Cross.WebService
{
	/// <summary>
	/// 共通履歴(Service.InsertCommonHistory)のコード
	/// </summary>
	public class InsertCommonHistory
	{
		/// <summary>
		/// 共通履歴の種類
		/// </summary>
		public enum 挙動
		{
			ログインボーナス = 7
		}

		/// <summary>
		/// 使用した通貨
		/// </summary>
		public enum 使用通貨
		{
			None
		}

		/// <summary>
		/// 要因
		/// </summary>
		public enum 要因
		{
			WEB
		}
	}
}
