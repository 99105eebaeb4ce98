/*
 * Posts ranking entries and loads ranking lists through JsonManager and JsonOperation.
 * InsertRanking sends the generated id, the country code, the user name and six score values to
 * Url.ReplaceRanking, while each Load method sends only the generated id to its own URL. Every
 * call starts its request at once and returns the JsonOperation, and the result arrives later
 * through the callbacks.
 */
using System;

namespace Cross.WebService
{
	public class RankingService {

		#region publicメソッド

		/// <summary>
		/// ランキングを登録(置き換え)する
		/// </summary>
		/// <param name="userName">ユーザー名</param>
		/// <param name="score">スコア(週)</param>
		/// <param name="daily">スコア(日)</param>
		/// <param name="total">スコア(総合)</param>
		public static JsonOperation InsertRanking(string userName, int score, int daily, int total, int int01, int int02, int int03, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally) {
			JsonOperation jOp = JsonManager.Create (Url.ReplaceRanking, success, failure, @finally,
				"generateId", Utility.GenerateId,
				"countryCode", Utility.CountryCode,
				"userName", userName,
				"score", score,
				"daily", daily,
				"total", total,
				"int01", int01,
				"int02", int02,
				"int03", int03);
			jOp.Start ();
			return jOp;
		}

		/// <summary>
		/// ランキング(日)をロードする
		/// </summary>
		public static JsonOperation LoadRankingDaily(Action<Ranking> result) {
			return LoadRanking (Url.LoadRankingDaily, result);
		}

		/// <summary>
		/// ランキング(週)をロードする
		/// </summary>
		public static JsonOperation LoadRankingWeek(Action<Ranking> result) {
			// The weekly ranking is loaded from Url.LoadRankingHigh, not from a URL named for the
			// week.
			return LoadRanking (Url.LoadRankingHigh, result);
		}

		/// <summary>
		/// ランキング(総合)をロードする
		/// </summary>
		public static JsonOperation LoadRankingTotal(Action<Ranking> result) {
			return LoadRanking (Url.LoadRankingTotal, result);
		}

		public static JsonOperation LoadRankingInt01(Action<Ranking> result) {
			return LoadRanking (Url.LoadRankingInt01, result);
		}

		public static JsonOperation LoadRankingInt02(Action<Ranking> result) {
			return LoadRanking (Url.LoadRankingInt02, result);
		}

		public static JsonOperation LoadRankingInt03(Action<Ranking> result) {
			return LoadRanking (Url.LoadRankingInt03, result);
		}

		#endregion

		#region privateメソッド

		private static JsonOperation LoadRanking(string url, Action<Ranking> result) {
			// Runs after success and failure alike: on failure it is handed null, so result gets
			// null, and text that doesn't map to Ranking also gives null.
			Action<JsonOperation> @finally = (jo) => {
				Ranking data = jo == null ? null : jo.GetJson<Ranking>();
				if (result != null) result(data);
			};
			JsonOperation jOp = JsonManager.Create (url, null, null, @finally,
				"generateId", Utility.GenerateId);
			jOp.Start ();
			return jOp;
		}

		#endregion
	}
}
