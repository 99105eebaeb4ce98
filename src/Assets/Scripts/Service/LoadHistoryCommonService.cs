using Cross;
using System;
using System.Security.Cryptography;
using UnityEngine;
using LitJson;
using System.IO;
using System.Xml.XPath;
using Xml;

namespace Cross.WebService
{
    /// <summary>
    /// ロード率のサービスクラス
    /// </summary>
	public class LoadHistoryCommonService
	{
		#region テーブル更新モードフラグ
	#if UpdateLoadHistoryCommonTable
		private const bool UpdateLoadHistoryCommonTable = true;
	#else
		private const bool UpdateLoadHistoryCommonTable = false;
		#endif 
		#endregion

        /// <summary>
        /// 現在のLoadHistoryCommonオブジェクトを返します。
        /// </summary>
        public static LoadHistoryCommon LoadHistoryCommon { get; private set; }

        /// <summary>
        /// 現在のLoadHistoryCommonTableオブジェクトを返します。
        /// </summary>
        public static LoadHistoryCommonTable LoadHistoryCommonTable { get; private set; }

        /// <summary>
        /// 通信中フラグ
        /// </summary>
        public static bool IsConnect { get; set; }

        /// <summary>
        /// 獲得履歴（ユーザー）を返却
        /// </summary>
        /// <returns>通信インスタンス</returns>
        public static JsonOperation LoadLoadHistoryCommonUser ()
        {
            return LoadLoadHistoryCommonUser ((System.Action<LoadHistoryCommon>)null);
        }

        /// <summary>
        /// 獲得履歴（ユーザー）を返却
        /// </summary>
        /// <param name="result">獲得履歴（ユーザー）リスト</param>
        /// <returns>通信インスタンス</returns>
        public static JsonOperation LoadLoadHistoryCommonUser (System.Action<LoadHistoryCommon> result)
        {
            Action<JsonOperation> action = (jo) => {
                var o = (jo != null) ? jo.GetJson<LoadHistoryCommon>() : null;
                if (result != null)
                    result(o);
            };

            return LoadLoadHistoryCommonUser (null, null, action);
        }

        /// <summary>
        /// 獲得履歴（ユーザー）を返却
        /// </summary>
        /// <param name="success">成功時のコールバック</param>
        /// <param name="failure">失敗時のコールバック</param>
        /// <param name="finally">終了時のコールバック</param>
        /// <returns>通信インスタンス</returns>
        public static JsonOperation LoadLoadHistoryCommonUser (Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally)
        {
            return LoadLoadHistoryCommonUser(success, failure, @finally, null);
        }

        /// <summary>
        /// 獲得履歴（ユーザー）を返却
        /// </summary>
        /// <param name="success">成功時のコールバック</param>
        /// <param name="failure">失敗時のコールバック</param>
        /// <param name="finally">終了時のコールバック</param>
        /// <param name="id">Idリスト</param>
        /// <returns>通信インスタンス</returns>
        public static JsonOperation LoadLoadHistoryCommonUser (Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally, params int[] id)
        {
            string ids = string.Empty;
            if (id != null && id.Length > 0)
            {
                for (int i = 0, l = id.Length; i < l; i ++)
                {
                    if (string.IsNullOrEmpty(ids))
                    {
                        ids += id[i];
                    }
                    else
                    {
                        ids += "_" + id[i];
                    }
                }
            }

            var jo = JsonManager.Create (
                "https://api.service.example/GoldFishWeb/rest/loadHistoryCommon/loadHistoryCommonUserData",
                           success, failure, @finally,
                           "generate_id", Utility.GenerateId,
                           "stageNum", 0
                       );

            jo.Start ();
            return jo;
        }


        /// <summary>
        /// 検証の為の獲得履歴（総合）を返却
        /// </summary>
        /// <returns>通信インスタンス</returns>
        public static JsonOperation LoadLoadHistoryCommonAll ()
        {
            return LoadLoadHistoryCommonAll ((System.Action<LoadHistoryCommon>)null);
        }

        /// <summary>
        /// 検証の為の獲得履歴（総合）を返却
        /// </summary>
        /// <param name="result">検証の為の獲得履歴（総合）リスト</param>
        /// <returns>通信インスタンス</returns>
        public static JsonOperation LoadLoadHistoryCommonAll (System.Action<LoadHistoryCommon> result)
        {
            Action<JsonOperation> action = (jo) => {
                var o = (jo != null) ? jo.GetJson<LoadHistoryCommon>() : null;
                if (result != null)
                    result(o);
            };

            return LoadLoadHistoryCommonAll (null, null, action);
        }

        /// <summary>
        /// 検証の為の獲得履歴（総合）を返却
        /// </summary>
        /// <param name="success">成功時のコールバック</param>
        /// <param name="failure">失敗時のコールバック</param>
        /// <param name="finally">終了時のコールバック</param>
        /// <returns>通信インスタンス</returns>
        public static JsonOperation LoadLoadHistoryCommonAll (Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally)
        {
            return LoadLoadHistoryCommonAll(success, failure, @finally, null);
        }

        /// <summary>
        /// 検証の為の獲得履歴（総合）を返却
        /// </summary>
        /// <param name="success">成功時のコールバック</param>
        /// <param name="failure">失敗時のコールバック</param>
        /// <param name="finally">終了時のコールバック</param>
        /// <param name="id">Idリスト</param>
        /// <returns>通信インスタンス</returns>
        public static JsonOperation LoadLoadHistoryCommonAll (Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally, params int[] id)
        {
            string ids = string.Empty;
            if (id != null && id.Length > 0)
            {
                for (int i = 0, l = id.Length; i < l; i ++)
                {
                    if (string.IsNullOrEmpty(ids))
                    {
                        ids += id[i];
                    }
                    else
                    {
                        ids += "_" + id[i];
                    }
                }
            }

            var jo = JsonManager.Create (
                "https://api.service.example/GoldFishWeb/rest/loadHistoryCommon/loadHistoryCommonAllData",
                           success, failure, @finally,
                           "generate_id", Utility.GenerateId,
                           "stageNum", 0
                       );

            jo.Start ();
            return jo;
        }
	}
}
