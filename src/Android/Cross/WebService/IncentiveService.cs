using System;
using UnityEngine;

namespace Cross.WebService
{
	public class IncentiveService {
		
		#region プロパティ

        // Incentive Table Update Flag [ True: Update , False: Not Update ]
        private const bool UpdateIncentiveTable = false;

		/// <summary>
		/// インセンティブ情報
		/// </summary>
		public static IncentiveDataObject IncentiveDataObject { get; private set;}

		/// <summary>
		/// 情報の取得に成功したかどうか.
		/// </summary>
		/// <value><c>true</c> if is connect; otherwise, <c>false</c>.</value>
		public static bool IsConnect {get;set;}

		#endregion

		#region コンストラクタ

		/// <summary>
		/// Initializes a new instance of the <see cref="Cross.WebService.IncentiveService"/> class.
		/// </summary>
		public IncentiveService () {
		}

		#endregion

		#region publicメソッド

		/// <summary>
		/// インセンティブ情報をロードする
		/// </summary>
		public static JsonOperation LoadIncentive() {
			return LoadIncentive (null);
		}

		/// <summary>
		/// インセンティブ情報をロードする
		/// </summary>
		/// <param name="result">Result.</param>
		public static JsonOperation LoadIncentive(Action<IncentiveDataObject> result) {
			// The JSON is parsed only inside this wrapper. A null operation hands null data to the
			// callback, and a null callback just drops the result.
			Action<JsonOperation> success = (jo) => {
				IncentiveDataObject data = jo == null ? null : jo.GetJson<IncentiveDataObject>();
				if (result != null) result(data);
			};
			// The wrapper goes in the @finally slot rather than success, so it runs whenever
			// JsonManager invokes that callback.
			return LoadIncentive (null, null, success);
		}

		/// <summary>
		/// インセンティブ情報をロードする
		/// </summary>
		public static JsonOperation LoadIncentive(Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally) {
			return LoadIncentive (success, failure, @finally, null);
		}

		/// <summary>
		/// インセンティブ情報をロードする
		/// </summary>
		public static JsonOperation LoadIncentive (Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally, params int[] id) {
			// ユーザーIDような文字列作成
			string userId = string.Empty;
			// Ids are joined with underscores, e.g. {3, 17, 42} gives "3_17_42". With no ids, "id"
			// is sent as an empty string.
			if (id != null && id.Length > 0) {
				for (int i = 0, iMax = id.Length; i < iMax; i++) {
					if (string.IsNullOrEmpty(userId)) {
						userId += id[i];
					} else {
						userId += "_" + id[i];
					}
				}
			}

            string url = "https://lb1.service.example/GoldFishWeb/rest/incentive/loadIncentive";

            JsonOperation jOp = JsonManager.Create (url, success, failure, @finally,
				"id", userId);
			// The operation is started here before it is returned.
			jOp.Start ();
			return jOp;
		}

		#endregion
	}
}
