/*
 * Loads roulette data: posts one fixed field to Url.LoadRoulette and passes result the parsed
 * Roulette, or null when the request fails or the text doesn't parse.
 */
using System;

namespace Cross.WebService
{
	public class RouletteService {

		#region publicメソッド

		/// <summary>
		/// ルーレット情報をロードする
		/// </summary>
		/// <param name="result">Result.</param>
		public static JsonOperation LoadRoulette(Action<Roulette> result) {
			Action<JsonOperation> @finally = (jo) => {
				Roulette data = jo == null ? null : jo.GetJson<Roulette>();
				if (result != null) result(data);
			};
			JsonOperation jOp = JsonManager.Create (Url.LoadRoulette, null, null, @finally,
				"a", "a");
			jOp.Start ();
			return jOp;
		}

		#endregion
	}
}
