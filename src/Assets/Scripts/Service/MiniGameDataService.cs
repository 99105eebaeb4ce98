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
	/// ユーザーミニゲームサービスクラス
	/// </summary>
	public class MiniGameDataService
	{
        #region テーブル更新モードフラグ
    #if UpdateMiniGameDataTable
        private const bool UpdateMiniGameDataTable = true;
    #else
        private const bool UpdateMiniGameDataTable = false;
        #endif 
        #endregion


        /// <summary>
        /// 現在のMiniGameDataオブジェクトを返します。
        /// </summary>
        public static MiniGameData MiniGameData { get; private set; }

        /// <summary>
        /// 通信中フラグ
        /// </summary>
        public static bool IsConnect { get; set; }


        /// <summary>
        /// ユーザーミニゲーム情報を登録
        /// </summary>
        /// <returns>通信インスタンス</returns>
        public static JsonOperation InsertMiniGameData (string userName, string string02, int? type, int? level, int? grade, int? rate, int? point, int? icon, int? play, int? win, int? lose, int? other, string data, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally)
        {
            var jo = JsonManager.Create (
                "https://api.service.example/GoldFishWeb/rest/minigamedata/replaceMiniGameData",
                           success, failure, @finally,
                           "generate_id", Utility.GenerateId,
                           "country_code", Utility.CountryCode,
                           "string01", userName,
                           "string02", string02,
                           "type", type,
                           "level", level,
                           "grade", grade,
                           "rate", rate,
                           "point", point,
                           "icon", icon,
                           "play", play,
                           "win", win,
                           "lose", lose,
                           "other", other,
                           "data", data,
                           "app_ver", Utility.VersionCode,
                           "model", Utility.DeviceModel
                       );

            jo.Start ();
            return jo;
        }


        /// <summary>
        /// ユーザーミニゲーム情報を登録
        /// </summary>
        /// <returns>通信インスタンス</returns>
        public static JsonOperation InsertDebugMiniGameData (string userName, string string02, int? type, int? level, int? grade, int? other,
                                                             string data01, string data02, string data03, string data04, string data05, string data06, string data07, string data08, string data09, string data10, string data,
                                                             Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally)
        {
            var jo = JsonManager.Create (
                "https://api.service.example/GoldFishWeb/rest/minigamedata/replaceMiniGameData",
                           success, failure, @finally,
                           "generate_id", Utility.GenerateId,
                           "country_code", Utility.CountryCode,
                           "string01", userName,
                           "string02", string02,
                           "type", type,
                           "level", level,
                           "grade", grade,
                           "other", other,
                           "data", data,
                           "app_ver", Utility.VersionCode,
                           "model", Utility.DeviceModel
                       );

            jo.Start ();
            return jo;
        }


        /// <summary>
        /// ユーザーミニゲーム情報を返却
        /// </summary>
        /// <param name="result">ユーザーミニゲームリスト</param>
        /// <returns>通信インスタンス</returns>
        public static JsonOperation LoadMinigameMatchingData (int type, int level, int grade, System.Action<MiniGameData> result)
        {
            Action<JsonOperation> action = (jo) => {
                var o = (jo != null) ? jo.GetJson<MiniGameData>() : null;
                if (result != null)
                    result(o);
            };

            return LoadMinigameMatchingData (type, level, grade, null, null, action);
        }

        /// <summary>
        /// ユーザーミニゲーム情報を返却
        /// </summary>
        /// <param name="success">成功時のコールバック</param>
        /// <param name="failure">失敗時のコールバック</param>
        /// <param name="finally">終了時のコールバック</param>
        /// <returns>通信インスタンス</returns>
        public static JsonOperation LoadMinigameMatchingData (int type, int level, int grade, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally)
        {
            return LoadMinigameMatchingData(type, level, grade, success, failure, @finally, null);
        }

        /// <summary>
        /// ユーザーミニゲーム情報を返却
        /// </summary>
        /// <param name="success">成功時のコールバック</param>
        /// <param name="failure">失敗時のコールバック</param>
        /// <param name="finally">終了時のコールバック</param>
        /// <param name="id">Idリスト</param>
        /// <returns>通信インスタンス</returns>
        public static JsonOperation LoadMinigameMatchingData (int type, int level, int grade, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally, params int[] id)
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
                "https://api.service.example/GoldFishWeb/rest/minigamedata/loadMinigameMatchingData",
                           success, failure, @finally,
                           "generate_id", Utility.GenerateId,
                           "type", type,
                           "level", level,
                           "grade", grade
                       );

            jo.Start ();
            return jo;
        }


        /// <summary>
        /// ユーザーミニゲーム情報を返却
        /// </summary>
        /// <param name="result">ユーザーミニゲームリスト</param>
        /// <returns>通信インスタンス</returns>
        public static JsonOperation LoadMinigameMatchingUser (int grade, System.Action<MiniGameData> result)
        {
            Action<JsonOperation> action = (jo) => {
                var o = (jo != null) ? jo.GetJson<MiniGameData>() : null;
                if (result != null)
                    result(o);
            };

            return LoadMinigameMatchingDataUser(grade, null, null, action);
        }

        /// <summary>
        /// ユーザーミニゲーム情報を返却
        /// </summary>
        /// <param name="success">成功時のコールバック</param>
        /// <param name="failure">失敗時のコールバック</param>
        /// <param name="finally">終了時のコールバック</param>
        /// <returns>通信インスタンス</returns>
        public static JsonOperation LoadMinigameMatchingDataUser (int grade, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally)
        {
            return LoadMinigameMatchingDataUser(grade, success, failure, @finally, null);
        }

        /// <summary>
        /// ユーザーミニゲーム情報を返却
        /// </summary>
        /// <param name="success">成功時のコールバック</param>
        /// <param name="failure">失敗時のコールバック</param>
        /// <param name="finally">終了時のコールバック</param>
        /// <param name="id">Idリスト</param>
        /// <returns>通信インスタンス</returns>
        public static JsonOperation LoadMinigameMatchingDataUser (int grade, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally, params int[] id)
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
                "https://api.service.example/GoldFishWeb/rest/minigamedata/loadMinigameMatchingDataUserId",
                           success, failure, @finally,
                           "generate_id", Utility.GenerateId,
                           "grade", grade
                       );

            jo.Start ();
            return jo;
        }

        /// <summary>
        /// ユーザーミニゲーム情報を返却
        /// </summary>
        /// <param name="result">ユーザーミニゲームリスト</param>
        /// <returns>通信インスタンス</returns>
        public static JsonOperation LoadMinigameMatchingDataUserId2 (string oppId, int type, int level, int grade, System.Action<MiniGameData> result)
        {
            Action<JsonOperation> action = (jo) => {
                var o = (jo != null) ? jo.GetJson<MiniGameData>() : null;
                if (result != null)
                    result(o);
            };

            return LoadMinigameMatchingDataUserId2(oppId, type, level, grade, null, null, action);
        }

        /// <summary>
        /// ユーザーミニゲーム情報を返却
        /// </summary>
        /// <param name="success">成功時のコールバック</param>
        /// <param name="failure">失敗時のコールバック</param>
        /// <param name="finally">終了時のコールバック</param>
        /// <returns>通信インスタンス</returns>
        public static JsonOperation LoadMinigameMatchingDataUserId2 (string oppId, int type, int level, int grade, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally)
        {
            return LoadMinigameMatchingDataUserId2(oppId, type, level, grade, success, failure, @finally, null);
        }

        /// <summary>
        /// ユーザーミニゲーム情報を返却
        /// </summary>
        /// <param name="success">成功時のコールバック</param>
        /// <param name="failure">失敗時のコールバック</param>
        /// <param name="finally">終了時のコールバック</param>
        /// <param name="id">Idリスト</param>
        /// <returns>通信インスタンス</returns>
        public static JsonOperation LoadMinigameMatchingDataUserId2 (string oppId, int type, int level, int grade, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally, params int[] id)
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
                "https://api.service.example/GoldFishWeb/rest/minigamedata/loadMinigameMatchingDataUserId2",
                           success, failure, @finally,
                           "generate_id", Utility.GenerateId,
                           "generate_id_opp", oppId,
                           "type", type,
                           "level", level,
                           "grade", grade
                       );

            jo.Start ();
            return jo;
        }


        /// <summary>
        /// ユーザーミニゲーム情報を登録
        /// </summary>
        /// <returns>通信インスタンス</returns>
        public static JsonOperation InsertMiniGameUser (string userName, string string02, int? type, int? level, int? grade, int? rate, int? point, int? icon, int? play, int? win, int? lose, int? other, string data, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally)
        {
            var jo = JsonManager.Create (
                "https://api.service.example/GoldFishWeb/rest/minigamedata/replaceMiniGameDataUserId",
                           success, failure, @finally,
                           "generate_id", Utility.GenerateId,
                           "country_code", Utility.CountryCode,
                           "string01", userName,
                           "string02", string02,
                           "type", type,
                           "level", level,
                           "grade", grade,
                           "rate", rate,
                           "point", point,
                           "icon", icon,
                           "play", play,
                           "win", win,
                           "lose", lose,
                           "other", other,
                           "data", data,
                           "app_ver", Utility.VersionCode,
                           "model", Utility.DeviceModel
                       );

            jo.Start ();
            return jo;
        }


        /// <summary>
        /// ミニゲーム名前更新
        /// </summary>
        /// <returns>通信インスタンス</returns>
        public static JsonOperation UpdateName (string name, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally)
        {
            JsonOperation result = null;
            if (string.IsNullOrEmpty (Utility.GenerateId)) {
                if (failure != null)
                    failure (null);
                if (@finally != null)
                    @finally (null);
            } else {
                result = JsonManager.Create (
                    "https://api.service.example/GoldFishWeb/rest/minigamedata/updateName",
                               success, failure, @finally,
                               "generate_id", Utility.GenerateId,
                               "string01", name
                           );
                result.Start ();
            }
            return result;
        }

        /// <summary>
        /// ミニゲーム挨拶メッセージ更新
        /// </summary>
        /// <returns>通信インスタンス</returns>
        public static JsonOperation UpdateGreeting (string comment, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally)
        {
            JsonOperation result = null;
            if (string.IsNullOrEmpty (Utility.GenerateId)) {
                if (failure != null)
                    failure (null);
                if (@finally != null)
                    @finally (null);
            } else {
                result = JsonManager.Create (
                    "https://api.service.example/GoldFishWeb/rest/minigamedata/updateGreeting",
                               success, failure, @finally,
                               "generate_id", Utility.GenerateId,
                               "string02", comment
                           );
                result.Start ();
            }
            return result;
        }

        /// <summary>
        /// ミニゲームアイコン更新
        /// </summary>
        /// <returns>通信インスタンス</returns>
        public static JsonOperation UpdateIcon (int icon, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally)
        {
            JsonOperation result = null;
            if (string.IsNullOrEmpty (Utility.GenerateId)) {
                if (failure != null)
                    failure (null);
                if (@finally != null)
                    @finally (null);
            } else {
                result = JsonManager.Create (
                    "https://api.service.example/GoldFishWeb/rest/minigamedata/updateIcon",
                               success, failure, @finally,
                               "generate_id", Utility.GenerateId,
                               "icon", icon
                           );
                result.Start ();
            }
            return result;
        }


        /// <summary>
        /// 指定した1ヶ月間のユーザーミニゲーム情報を返却
        /// </summary>
        /// <param name="result">ユーザーミニゲームリスト</param>
        /// <returns>通信インスタンス</returns>
        public static JsonOperation LoadRankingHighMiniGame (DateTime update_date, System.Action<MiniGameData> result)
        {
            Action<JsonOperation> action = (jo) => {
                var o = (jo != null) ? jo.GetJson<MiniGameData>() : null;
                if (result != null)
                    result(o);
            };

            return LoadRankingHighMiniGame(update_date, null, null, action);
        }

        /// <summary>
        /// 指定した1ヶ月間のユーザーミニゲーム情報を返却
        /// </summary>
        /// <param name="success">成功時のコールバック</param>
        /// <param name="failure">失敗時のコールバック</param>
        /// <param name="finally">終了時のコールバック</param>
        /// <returns>通信インスタンス</returns>
        public static JsonOperation LoadRankingHighMiniGame (DateTime update_date, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally)
        {
            return LoadRankingHighMiniGame(update_date, success, failure, @finally, null);
        }

        /// <summary>
        /// 指定した1ヶ月間のユーザーミニゲーム情報を返却
        /// </summary>
        /// <param name="success">成功時のコールバック</param>
        /// <param name="failure">失敗時のコールバック</param>
        /// <param name="finally">終了時のコールバック</param>
        /// <param name="id">Idリスト</param>
        /// <returns>通信インスタンス</returns>
        public static JsonOperation LoadRankingHighMiniGame (DateTime update_date, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally, params int[] id)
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
                "https://api.service.example/GoldFishWeb/rest/minigamedata/loadRankingHighMiniGame",
                           success, failure, @finally,
                           "update_date", update_date
                       );

            jo.Start ();
            return jo;
        }


        /// <summary>
        /// [同階級]指定した1ヶ月間のユーザーミニゲーム情報を返却
        /// </summary>
        /// <param name="result">ユーザーミニゲームリスト</param>
        /// <returns>通信インスタンス</returns>
        public static JsonOperation LoadRankingHighMiniGameGrade (int grade, DateTime update_date, System.Action<MiniGameData> result)
        {
            Action<JsonOperation> action = (jo) => {
                var o = (jo != null) ? jo.GetJson<MiniGameData>() : null;
                if (result != null)
                    result(o);
            };

            return LoadRankingHighMiniGameGrade(grade, update_date, null, null, action);
        }

        /// <summary>
        /// [同階級]指定した1ヶ月間のユーザーミニゲーム情報を返却
        /// </summary>
        /// <param name="success">成功時のコールバック</param>
        /// <param name="failure">失敗時のコールバック</param>
        /// <param name="finally">終了時のコールバック</param>
        /// <returns>通信インスタンス</returns>
        public static JsonOperation LoadRankingHighMiniGameGrade (int grade, DateTime update_date, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally)
        {
            return LoadRankingHighMiniGameGrade(grade, update_date, success, failure, @finally, null);
        }

        /// <summary>
        /// [同階級]指定した1ヶ月間のユーザーミニゲーム情報を返却
        /// </summary>
        /// <param name="success">成功時のコールバック</param>
        /// <param name="failure">失敗時のコールバック</param>
        /// <param name="finally">終了時のコールバック</param>
        /// <param name="id">Idリスト</param>
        /// <returns>通信インスタンス</returns>
        public static JsonOperation LoadRankingHighMiniGameGrade (int grade, DateTime update_date, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally, params int[] id)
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
                "https://api.service.example/GoldFishWeb/rest/minigamedata/loadRankingHighMiniGameGrade",
                           success, failure, @finally,
                           "grade", grade,
                           "update_date", update_date
                       );

            jo.Start ();
            return jo;
        }

        /// <summary>
        /// ミニゲームマッチング用データ取得テスト
        /// </summary>
        private void LoadData ()
        {
            MiniGameDataService.LoadMinigameMatchingData (1, 2, 3, (m) => {

                if (m == null || m.list.Length == 0 || m.list[0] == null)
                    return;
            });
        }
	}
}
