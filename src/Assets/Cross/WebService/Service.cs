/*
 * Starts HTTP requests through JsonManager.Create. Each request pairs a fixed endpoint with
 * alternating key/value post arguments, and the method returns the started JsonOperation or null.
 * Most calls come as overload ladders. Short forms fill generateId and the version code from
 * Utility. For user calls they also wrap a typed callback that parses the reply with GetJson and
 * stores it in the shared static User. Long forms take raw success, failure and finally delegates.
 * Senders keyed on a generateId refuse to send when it is null or empty; they call failure and
 * then finally with null and return null. History inserts skip sending and return null while the
 * DataNotSend flag is set. The ten numbered int updates funnel through an index switch into one
 * URL-and-key helper.
 */
using UnityEngine;
using System;
using LitJson;

namespace Cross.WebService
{
	/// <summary>
	/// Http通信
	/// Jsonをデータとして使用
	/// Json形式は、スネーク記法
	/// データ内の(option) には、別途仕様に記載される情報が入る
	/// サンプルと基本的な記述の見方は以下
	/// 決められた型にコンバートして使用する場合は、GetJsonを使用する。
	/// 
	/// 
	/// JsonManager.CreateでURLパス、受信できなかったときの処理、Json受信したときの処理のDelegateを設定してJsonOperation インスタンスを返す
	/// Sample:仕様によりこの後GetJsonで指定したデータに変換する
	/// JsonOperation jo = JsonManager.Create("http://localhost/GoldFish/rest/version/isLatestVersion",
	///		(JsonOperation j) => { },
	///		(JsonOperation j) => { },
	///     (JsonOperation j) => { do.GetJson<NomalResponse>() });
	///	jo.Start();
	/// </summary>
	/// 
	public class Service
	{
		#region 定数
		/// <summary>
		/// Sent to the stage history endpoint as integer values: None 0, Success 1, Failure 2,
		/// Interruption 3. Member order fixes those numbers, so inserting a member before
		/// Interruption changes what the server receives for the later ones.
		/// </summary>
		public enum StageResultType
		{
			// 未検索
			None,
			// 成功
			Success,
			// 失敗
			Failure,
			// 中断
			Interruption
		}

		#endregion

		#region プロパティ
		/// <summary>
		/// Holds the last user record parsed by the typed-callback overloads. Each such reply sets
		/// it before the caller's callback runs, and sets it to null when the operation or the
		/// parse gives nothing. Raw-delegate overloads and failure paths leave it unchanged.
		/// </summary>
		public static User User{ get; private set; }

		#endregion

		public Service ()
		{
		}

		public static JsonOperation LoadMain()
		{
			// Sends with no ids and no callbacks, so the posted id is an empty string.
			return LoadMain(null);
		}

		public static JsonOperation LoadMain(Action<Main> result)
		{
			// This wrapper is handed on in the finally slot, with success and failure left null.
			// It passes null to the caller when the operation is null or GetJson yields nothing.
			Action<JsonOperation> success = (jo) => { var json = jo != null ? jo.GetJson<Main> () : null; if (result != null) result(json); };
			return LoadMain(null, null, success);
		}

		public static JsonOperation LoadMain(Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally)
		{
			// The null params array leaves id null, so the join loop is skipped and id is posted
			// as an empty string.
			return LoadMain(success, failure, @finally, null);
		}

		public static JsonOperation LoadMain(Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally, params int[] id)
		{
			// The ids are joined with underscores: for ids 3, 7 and 12 the loop yields "3_7_12".
			// The first id is appended bare because iddata is still empty, and each later id gets
			// a leading underscore. A null or empty array leaves iddata empty.
			var iddata = string.Empty;
			if(id != null && id.Length > 0)
			{
				for(int i = 0 ,length = id.Length; i < length; i ++)
				{
					if(string.IsNullOrEmpty(iddata))
						iddata += id[i];
					else
						iddata += "_" + id[i];
				}
			}
			JsonOperation ret = JsonManager.Create(
				"https://api.goldfish.example/GoldFishWeb/rest/main/loadMain",
				success,
				failure,
				@finally,
				"id", iddata);
			// Start is called here, so the operation handed back is already started.
			ret.Start();
			return ret;
		}

		/// <summary>
		/// ダイアログのデータの取得
		/// </summary>
		public static JsonOperation LoadDialog(Action<DialogJsonObject> result)
		{
			// Same typed-callback pattern as LoadMain: the wrapper goes in the finally slot and
			// receives null when nothing could be parsed.
			Action<JsonOperation> success = (jo) => { var json = jo != null ? jo.GetJson<DialogJsonObject> () : null; if (result != null) result(json); };
			return LoadDialog(null, null, success);
		}

		/// <summary>
		/// ダイアログのデータの取得
		/// </summary>
		public static JsonOperation LoadDialog(Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally)
		{
			// This endpoint is given no real input; only the fixed pair a=a is posted.
			JsonOperation ret = JsonManager.Create(
				"https://api.goldfish.example/GoldFishWeb/rest/dialog/loadDialog",
				success,
				failure,
				@finally,
				"a", "a");
			// Unlike the other senders, Start sits behind a null check, so a null from Create is
			// returned as it is instead of being dereferenced.
			if (ret != null) {
				ret.Start ();
			}
			return ret;
		}

		#region ユーザーの状態の取得
		/// <summary>
		/// ユーザーの状態の取得
		/// </summary>
		public static JsonOperation LoadUserStatus(Action<User> success, Action<User> failure)
		{
			// On success the parsed reply replaces the shared User, possibly with null, before the
			// caller's callback gets it.
			Action<JsonOperation> jsonSuccess = (jo) => { User = jo != null ? jo.GetJson<User> () : null; if (success != null) success (User); };
			// On failure the reply is still parsed as User and passed only to the caller, so the
			// shared User keeps its previous value.
			Action<JsonOperation> jsonFailure = (jo) => { var json = jo != null ? jo.GetJson<User> () : null; if (failure != null) failure (json); };
			// The id comes from Utility, and no finally delegate is attached.
			return LoadUserStatus(Utility.GenerateId, jsonSuccess, jsonFailure, null);
		}

		/// <summary>
		/// ユーザーの状態の取得
		/// </summary>
		public static JsonOperation LoadUserStatus(string generateId, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally)
		{
			JsonOperation ret = null;
			// This guard is shared by the generateId-based senders. Without an id no request is
			// made, failure and then finally receive null, and null is returned, so callers must
			// cope with a null operation and with null in callbacks.
			if(string.IsNullOrEmpty(generateId))
			{
				if(failure != null) failure (null);
				if(@finally != null) @finally (null);
				return ret;
			}
			ret = JsonManager.Create(
				"https://api.goldfish.example/GoldFishWeb/rest/user/loadStatus",
				success,
				failure,
				@finally,
				"generateId", generateId);
			ret.Start();
			return ret;
		}
		#endregion

		#region ユーザー通信

		/// <summary>
		/// ユーザーの登録
		/// </summary>
		public static JsonOperation UserRegister(Action<User> result)
		{
			// A successful registration reply becomes the shared User before the callback runs.
			// The wrapper is passed as the finally delegate.
			Action<JsonOperation> success = (jo) => { User = jo != null ? jo.GetJson<User> () : null; if (result != null) result (User); };
			return UserRegister(null, null, success);
		}

		/// <summary>
		/// ユーザーの登録
		/// </summary>
		public static JsonOperation UserRegister(Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally)
		{
			// Registration defaults: country code, version code and device model come from
			// Utility, and the user name is empty.
			return UserRegister (Utility.CountryCodeSim, string.Empty, Utility.VersionCode, Utility.DeviceModel, success, failure, @finally);
		}

		/// <summary>
		/// ユーザーの登録
		/// </summary>
		/// <param name="countryCode">Country code.</param>
		/// <param name="userName">User name.</param>
		/// <param name="appVer">App ver.</param>
		/// <param name="model">Model.</param>
		/// <param name="success">Success.</param>
		/// <param name="failure">Failure.</param>
		/// <param name="finally">Finally.</param>
		public static JsonOperation UserRegister(string countryCode, string userName, int appVer, string model, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally)
		{
			// Unlike login and the updates, registration has no generateId check. appVer is posted
			// as its decimal string, so 12 becomes "12".
			JsonOperation ret = JsonManager.Create(
				"https://api.goldfish.example/GoldFishWeb/rest/user/register",
				success,
				failure,
				@finally,
				"countryCode", countryCode,
				"userName", userName, 
				"appVer", appVer.ToString(), 
				"model", model);
			ret.Start();
			return ret;
		}

		/// <summary>
		///  ログイン(登録/ログインリトライ/更新）
		/// </summary>
		/// <param name="generateId">Generate identifier.</param>
		/// <param name="appVer">App ver.</param>
		public static JsonOperation UserLogin(Action<User> result)
		{
			// Both the id and the version default from Utility. The chain ends in the
			// five-argument overload, which holds the empty-id guard.
			return UserLogin (Utility.GenerateId, Utility.VersionCode, result);
		}

		/// <summary>
		///  ログイン(登録/ログインリトライ/更新）
		/// </summary>
		/// <param name="generateId">Generate identifier.</param>
		/// <param name="appVer">App ver.</param>
		public static JsonOperation UserLogin(string generateId, Action<User> result)
		{
			return UserLogin (generateId, Utility.VersionCode, result);
		}

		/// <summary>
		///  ログイン(登録/ログインリトライ/更新）
		/// </summary>
		/// <param name="generateId">Generate identifier.</param>
		/// <param name="appVer">App ver.</param>
		public static JsonOperation UserLogin(string generateId, int appVer, Action<User> result)
		{
			// The parsed login reply replaces the shared User, then reaches the caller. The
			// wrapper is wired as finally, with success and failure null.
			Action<JsonOperation> success = (jo) => { User = jo != null ? jo.GetJson<User> () : null; if (result != null) result (User); };
			return UserLogin(generateId, appVer, null, null, success);
		}

		/// <summary>
		///  ログイン(登録/ログインリトライ/更新）
		/// </summary>
		/// <param name="generateId">Generate identifier.</param>
		/// <param name="appVer">App ver.</param>
		public static JsonOperation UserLogin(Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally)
		{
			return UserLogin(Utility.GenerateId, Utility.VersionCode, success, failure, @finally);
		}

		/// <summary>
		///  ログイン(登録/ログインリトライ/更新）
		/// </summary>
		/// <param name="generateId">Generate identifier.</param>
		/// <param name="appVer">App ver.</param>
		public static JsonOperation UserLogin(string generateId, int appVer, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally)
		{
			JsonOperation ret = null;
			// Same empty-id guard as LoadUserStatus: no request, failure and finally get null, and
			// null is returned.
			if(string.IsNullOrEmpty(generateId))
			{
				if(failure != null) failure (null);
				if(@finally != null) @finally (null);
				return ret;
			}
			ret = JsonManager.Create(
				"https://api.goldfish.example/GoldFishWeb/rest/user/login",
				success,
				failure,
				@finally,
				"generateId", generateId,
				"appVer", appVer.ToString());
			ret.Start();
			return ret;
		}

		/// <summary>
		/// Update user name
		/// </summary>
		/// <returns>The user name.</returns>
		/// <param name="userName">User name.</param>
		/// <param name="success">Success.</param>
		/// <param name="failure">Failure.</param>
		/// <param name="finally">Finally.</param>
		public static JsonOperation UpdateUserName(string userName, Action<User> result = null)
		{
			// The reply to a name change replaces the shared User before the optional callback
			// sees it.
			Action<JsonOperation> success = (jo) => { User = jo != null ? jo.GetJson<User> () : null; if (result != null) result (User); };
			return UpdateUserName(userName, null, null, success);
		}

		/// <summary>
		/// Update user name
		/// </summary>
		/// <returns>The user name.</returns>
		/// <param name="userName">User name.</param>
		/// <param name="success">Success.</param>
		/// <param name="failure">Failure.</param>
		/// <param name="finally">Finally.</param>
		public static JsonOperation UpdateUserName(string userName, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally)
		{
			// The id defaults from Utility, so an empty stored id ends in the guard of the next
			// overload.
			return UpdateUserName(Utility.GenerateId, userName, success, failure, @finally);
		}

		/// <summary>
		/// Update user name
		/// </summary>
		/// <returns>The user name.</returns>
		/// <param name="userName">User name.</param>
		/// <param name="success">Success.</param>
		/// <param name="failure">Failure.</param>
		/// <param name="finally">Finally.</param>
		public static JsonOperation UpdateUserName(string generateId, string userName, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally)
		{
			JsonOperation ret = null;
			// Empty-id guard: failure and finally run with null and nothing is sent.
			if(string.IsNullOrEmpty(generateId))
			{
				if(failure != null) failure (null);
				if(@finally != null) @finally (null);
				return ret;
			}
			ret = JsonManager.Create(
				"https://api.goldfish.example/GoldFishWeb/rest/user/updateUserName",
				success,
				failure,
				@finally,
				"generateId", generateId,
				"userName", userName);
			ret.Start();
			return ret;
		}

		#endregion

		#region History通信

		/// <summary>
		/// 共通履歴の追加
		/// codeは、共通履歴参照
		/// GenerateIdは、ユーザー情報から
		/// </summary>
		/// <param name="type">共通履歴の種類。コードは、共通履歴種類テーブル参照</param>
		/// <param name="string01">(option 共通履歴の種類による</param>
		/// <param name="string02">(option 共通履歴の種類による</param>
		/// <param name="string03">(option 共通履歴の種類による</param>
		/// <param name="int01">(option 共通履歴の種類による</param>
		/// <param name="int02">(option 共通履歴の種類による</param>
		/// <param name="int03">(option 共通履歴の種類による</param>
		/// <param name="int04">(option 共通履歴の種類による</param>
		/// <param name="int05">(option 共通履歴の種類による</param>
		/// <param name="int06">(option 共通履歴の種類による</param>
		/// <param name="int07">(option 共通履歴の種類による</param>
		/// <param name="int08">(option 共通履歴の種類による</param>
		/// <param name="int09">(option 共通履歴の種類による</param>
		/// <param name="int10">(option 共通履歴の種類による</param>
		/// <param name="int11">(option 共通履歴の種類による</param>
		/// <param name="int12">(option 共通履歴の種類による</param>
		/// <param name="int13">(option 共通履歴の種類による</param>
		/// <param name="int14">(option 共通履歴の種類による</param>
		/// <param name="int15">(option 共通履歴の種類による</param>
		/// <param name="int16">(option 共通履歴の種類による</param>
		/// <param name="int17">(option 共通履歴の種類による</param>
		/// <param name="int18">(option 共通履歴の種類による</param>
		/// <param name="int19">(option 共通履歴の種類による</param>
		/// <param name="int20">(option 共通履歴の種類による</param>
		/// <param name="int21">(option 共通履歴の種類による</param>
		/// <param name="int22">(option 共通履歴の種類による</param>
		/// <param name="int23">(option 共通履歴の種類による</param>
		/// <param name="int24">(option 共通履歴の種類による</param>
		/// <param name="int25">(option 共通履歴の種類による</param>
		/// <param name="int26">(option 共通履歴の種類による</param>
		/// <param name="int27">(option 共通履歴の種類による</param>
		/// <param name="int28">(option 共通履歴の種類による</param>
		/// <param name="int29">(option 共通履歴の種類による</param>
		/// <param name="int30">(option 共通履歴の種類による</param>
		/// <param name="success">通信成功時処理</param>
		/// <param name="failure">通信失敗時処理</param>
		/// <param name="finally">終了時処理</param>
		public static JsonOperation InsertCommonHistory(
			int? type, 
			string string01, 
			string string02, 
			string string03, 
			int? int01, 
			int? int02, 
			int? int03, 
			int? int04, 
			int? int05, 
			int? int06, 
			int? int07, 
			int? int08, 
			int? int09, 
			int? int10, 
			int? int11, 
			int? int12, 
			int? int13, 
			int? int14, 
			int? int15, 
			int? int16, 
			int? int17, 
			int? int18, 
			int? int19, 
			int? int20, 
			int? int21, 
			int? int22, 
			int? int23, 
			int? int24, 
			int? int25, 
			int? int26, 
			int? int27, 
			int? int28, 
			int? int29, 
			int? int30,
			Action<JsonOperation> success, 
			Action<JsonOperation> failure, 
			Action<JsonOperation> @finally)
		{
			// While the DataNotSend flag on the manager is set, nothing is sent and no delegate
			// runs; null is returned to the caller.
			if (GoldFishManager.DataNotSend)
				return null;
			// Keys and values alternate in this argument list, so dropping or reordering one entry
			// shifts every later key onto the wrong value. Nullable ints are passed boxed as they
			// are.
			JsonOperation ret = JsonManager.Create(
				"https://api.goldfish.example/GoldFishWeb/rest/history/insertCommonHistory",
				success, 
				failure, 
				@finally,
				"type", type,
				"string01", string01, 
				"string02", string02, 
				"string03", string03, 
				"int01", int01, 
				"int02", int02, 
				"int03", int03, 
				"int04", int04, 
				"int05", int05, 
				"int06", int06, 
				"int07", int07, 
				"int08", int08, 
				"int09", int09,
				"int10", int10,
				"int11", int11,
				"int12", int12,
				"int13", int13,
				"int14", int14,
				"int15", int15,
				"int16", int16,
				"int17", int17,
				"int18", int18,
				"int19", int19,
				"int20", int20,
				"int21", int21,
				"int22", int22,
				"int23", int23,
				"int24", int24,
				"int25", int25,
				"int26", int26,
				"int27", int27,
				"int28", int28,
				"int29", int29,
				"int30", int30);
			ret.Start();
			return ret;
		}

		/// <summary>
		/// 共通履歴の追加 (int0からint35まで。位置は上と同じく5番目からint01, int02...として送る)
		/// string03とint31は、文字列と数値のどちらで呼ばれても受ける
		/// </summary>
		public static JsonOperation InsertCommonHistory(
			int? type,
			string string01,
			string string02,
			object string03 = null,
			int? int0 = null,
			int? int1 = null,
			int? int2 = null,
			int? int3 = null,
			int? int4 = null,
			int? int5 = null,
			int? int6 = null,
			int? int7 = null,
			int? int8 = null,
			int? int9 = null,
			int? int10 = null,
			int? int11 = null,
			int? int12 = null,
			int? int13 = null,
			int? int14 = null,
			int? int15 = null,
			int? int16 = null,
			int? int17 = null,
			int? int18 = null,
			int? int19 = null,
			int? int20 = null,
			int? int21 = null,
			int? int22 = null,
			int? int23 = null,
			int? int24 = null,
			int? int25 = null,
			int? int26 = null,
			int? int27 = null,
			int? int28 = null,
			int? int29 = null,
			int? int30 = null,
			object int31 = null,
			int? int32 = null,
			int? int33 = null,
			int? int34 = null,
			int? int35 = null)
		{
			// Same DataNotSend short-circuit: null is returned with no request.
			if (GoldFishManager.DataNotSend)
				return null;
			// Collects the 36 numeric slots in parameter order. int31 is typed object, like
			// string03, so it can carry either a string or a number.
			object[] ints = { int0, int1, int2, int3, int4, int5, int6, int7, int8, int9, int10, int11, int12, int13, int14, int15, int16, int17, int18, int19, int20, int21, int22, int23, int24, int25, int26, int27, int28, int29, int30, int31, int32, int33, int34, int35 };
			// The post list starts with the type and the three string pairs; the loop then appends
			// one key/value pair per slot.
			var post = new System.Collections.Generic.List<object> { "type", type, "string01", string01, "string02", string02, "string03", string03 };
			// Keys are numbered from one because i+1 is formatted with two digits. Slot int0 is
			// posted as int01, int9 as int10 and int35 as int36.
			for (int i = 0; i < ints.Length; i++)
				post.AddRange(new object[] { "int" + (i + 1).ToString("00"), ints[i] });
			// No success, failure or finally delegate is attached, so the outcome can only be
			// followed through the returned operation.
			JsonOperation ret = JsonManager.Create("https://api.goldfish.example/GoldFishWeb/rest/history/insertCommonHistory", null, null, null, post.ToArray());
			ret.Start();
			return ret;
		}

		/// <summary>
		/// ステージの開始履歴の追加
		/// codeは、ステージテーブル参照
		/// resultTypeは、Notdo:0,Success:1,Failure:2,Interruption:3
		/// </summary>
		/// <param name="stageId">ステージのコード</param>
		/// <param name="stageVer">(option データのバージョン番号</param>
		/// <param name="playTime">プレイ時間</param>
		/// <param name="resultType">Enum Success:Success,Failure:Failure,Interruption:Interruption</param>
		/// <param name="int01">(optionのint</param>
		/// <param name="int02">(optionのint</param>
		/// <param name="int03">(optionのint</param>
		/// <param name="int04">(optionのint</param>
		/// <param name="int05">(optionのint</param>
		/// <param name="success">通信成功時処理</param>
		/// <param name="failure">通信失敗時処理</param>
		/// <param name="finally">終了時処理</param>
		public static JsonOperation AddStageHistoryPlay(
			int stageId,
			int stageVer,
			int playTime,
			StageResultType resultType,
			int? int01,
			int? int02,
			int? int03,
			int? int04,
			int? int05,
			Action<JsonOperation> success, 
			Action<JsonOperation> failure, 
			Action<JsonOperation> @finally)
		{
			// resultType is posted as its integer string, so Failure sends "2" and Interruption
			// "3". The other numbers are passed as boxed values.
			JsonOperation ret = JsonManager.Create(
				"https://api.goldfish.example/GoldFishWeb/rest/history/addStageHistoryPlay",
				success, 
				failure, 
				@finally,
				"stageId", stageId,
				"stageVer", stageVer,
				"playTime", playTime,
				"resultType", ((int)resultType).ToString(), 
				"int01", int01, 
				"int02", int02, 
				"int03", int03, 
				"int04", int04, 
				"int05", int05);
			ret.Start();
			return ret;
		}

		/// <summary>
		/// ステージの続けた回数の更新
		/// 
		/// codeは、ステージテーブル参照
		/// </summary>
		/// <param name="stageId">ステージのコード</param>
		/// <param name="stageVer">(option データのバージョン番号</param>
		/// <param name="success">通信成功時処理</param>
		/// <param name="failure">通信失敗時処理</param>
		/// <param name="finally">終了時処理</param>
		public static JsonOperation UpdateStageHistoryContinue(
			int stageId,
			int stageVer,
			Action<JsonOperation> success, 
			Action<JsonOperation> failure, 
			Action<JsonOperation> @finally)
		{
			// Both numbers are converted to decimal strings before posting.
			JsonOperation ret = JsonManager.Create(
				"https://api.goldfish.example/GoldFishWeb/rest/history/updateStageHistoryContinue",
				success, 
				failure, 
				@finally,
				"stageId", stageId.ToString(),
				"stageVer", stageVer.ToString());
			ret.Start();
			return ret;
		}

		#endregion
		#region History通信

		/// <summary>
		/// ユーザー毎日の操作情報更新
		/// </summary>
		/// <param name="success">通信成功時処理</param>
		/// <param name="failure">通信失敗時処理</param>
		/// <param name="finally">終了時処理</param>
		public static JsonOperation UpdateUserDailyHistory(
			Action<JsonOperation> success = null, 
			Action<JsonOperation> failure = null, 
			Action<JsonOperation> @finally = null)
		{
			// The id defaults from Utility; all delegates are optional and default to null.
			return UpdateUserDailyHistory(Utility.GenerateId, success, failure, @finally);
		}

		/// <summary>
		/// ユーザー毎日の操作情報更新
		/// </summary>
		/// <param name="success">通信成功時処理</param>
		/// <param name="failure">通信失敗時処理</param>
		/// <param name="finally">終了時処理</param>
		public static JsonOperation UpdateUserDailyHistory(
			string generateId,
			Action<JsonOperation> success, 
			Action<JsonOperation> failure, 
			Action<JsonOperation> @finally)
		{
			JsonOperation ret = null;
			// Empty-id guard: failure then finally receive null, and no request is made.
			if(string.IsNullOrEmpty(generateId))
			{
				if(failure != null) failure (null);
				if(@finally != null) @finally (null);
				return ret;
			}
			ret = JsonManager.Create(
			"https://api.goldfish.example/GoldFishWeb/rest/history/updateUserDailyHistory",
				success, 
				failure, 
				@finally,
				"generateId", generateId);
			ret.Start();
			return ret;
		}
		#endregion

		#region User補足情報通信

		/// <summary>
		/// ユーザー通信
		/// </summary>
		/// <param name="success">通信成功時処理</param>
		/// <param name="failure">通信失敗時処理</param>
		/// <param name="finally">終了時処理</param>
		public static JsonOperation UpdateInt01(int value, Action<JsonOperation> success = null, Action<JsonOperation> failure = null, Action<JsonOperation> @finally = null)
		{
			// Uses the stored id; the next overload routes index 1 to the int01 endpoint and key.
			return UpdateInt01(Utility.GenerateId, value, success, failure, @finally);
		}

		/// <summary>
		/// ユーザー通信
		/// </summary>
		/// <param name="success">通信成功時処理</param>
		/// <param name="failure">通信失敗時処理</param>
		/// <param name="finally">終了時処理</param>
		public static JsonOperation UpdateInt01(string generateId, int value, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally)
		{
			// Index 1 selects the first case of the UpdateInt switch.
			return UpdateInt(1, generateId, value, success, failure, @finally);
		}

		/// <summary>
		/// ユーザー通信
		/// </summary>
		/// <param name="success">通信成功時処理</param>
		/// <param name="failure">通信失敗時処理</param>
		/// <param name="finally">終了時処理</param>
		public static JsonOperation UpdateInt02(int value, Action<JsonOperation> success = null, Action<JsonOperation> failure = null, Action<JsonOperation> @finally = null)
		{
			return UpdateInt02(Utility.GenerateId, value, success, failure, @finally);
		}

		/// <summary>
		/// ユーザー通信
		/// </summary>
		/// <param name="success">通信成功時処理</param>
		/// <param name="failure">通信失敗時処理</param>
		/// <param name="finally">終了時処理</param>
		public static JsonOperation UpdateInt02(string generateId, int value, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally)
		{
			return UpdateInt(2, generateId, value, success, failure, @finally);
		}
		
		/// <summary>
		/// ユーザー通信
		/// </summary>
		/// <param name="success">通信成功時処理</param>
		/// <param name="failure">通信失敗時処理</param>
		/// <param name="finally">終了時処理</param>
		public static JsonOperation UpdateInt03(int value, Action<JsonOperation> success = null, Action<JsonOperation> failure = null, Action<JsonOperation> @finally = null)
		{
			return UpdateInt03(Utility.GenerateId, value, success, failure, @finally);
		}

		/// <summary>
		/// ユーザー通信
		/// </summary>
		/// <param name="success">通信成功時処理</param>
		/// <param name="failure">通信失敗時処理</param>
		/// <param name="finally">終了時処理</param>
		public static JsonOperation UpdateInt03(string generateId, int value, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally)
		{
			return UpdateInt(3, generateId, value, success, failure, @finally);
		}
		
		/// <summary>
		/// ユーザー通信
		/// </summary>
		/// <param name="success">通信成功時処理</param>
		/// <param name="failure">通信失敗時処理</param>
		/// <param name="finally">終了時処理</param>
		public static JsonOperation UpdateInt04(int value, Action<JsonOperation> success = null, Action<JsonOperation> failure = null, Action<JsonOperation> @finally = null)
		{
			return UpdateInt04(Utility.GenerateId, value, success, failure, @finally);
		}

		/// <summary>
		/// ユーザー通信
		/// </summary>
		/// <param name="success">通信成功時処理</param>
		/// <param name="failure">通信失敗時処理</param>
		/// <param name="finally">終了時処理</param>
		public static JsonOperation UpdateInt04(string generateId, int value, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally)
		{
			return UpdateInt(4, generateId, value, success, failure, @finally);
		}
		
		/// <summary>
		/// ユーザー通信
		/// </summary>
		/// <param name="success">通信成功時処理</param>
		/// <param name="failure">通信失敗時処理</param>
		/// <param name="finally">終了時処理</param>
		public static JsonOperation UpdateInt05(int value, Action<JsonOperation> success = null, Action<JsonOperation> failure = null, Action<JsonOperation> @finally = null)
		{
			return UpdateInt05(Utility.GenerateId, value, success, failure, @finally);
		}

		/// <summary>
		/// ユーザー通信
		/// </summary>
		/// <param name="success">通信成功時処理</param>
		/// <param name="failure">通信失敗時処理</param>
		/// <param name="finally">終了時処理</param>
		public static JsonOperation UpdateInt05(string generateId, int value, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally)
		{
			// Index 5 maps to the int05 endpoint and key in the switch.
			return UpdateInt(5, generateId, value, success, failure, @finally);
		}
		
		/// <summary>
		/// ユーザー通信
		/// </summary>
		/// <param name="success">通信成功時処理</param>
		/// <param name="failure">通信失敗時処理</param>
		/// <param name="finally">終了時処理</param>
		public static JsonOperation UpdateInt06(int value, Action<JsonOperation> success = null, Action<JsonOperation> failure = null, Action<JsonOperation> @finally = null)
		{
			return UpdateInt06(Utility.GenerateId, value, success, failure, @finally);
		}

		/// <summary>
		/// ユーザー通信
		/// </summary>
		/// <param name="success">通信成功時処理</param>
		/// <param name="failure">通信失敗時処理</param>
		/// <param name="finally">終了時処理</param>
		public static JsonOperation UpdateInt06(string generateId, int value, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally)
		{
			return UpdateInt(6, generateId, value, success, failure, @finally);
		}
		
		/// <summary>
		/// ユーザー通信
		/// </summary>
		/// <param name="success">通信成功時処理</param>
		/// <param name="failure">通信失敗時処理</param>
		/// <param name="finally">終了時処理</param>
		public static JsonOperation UpdateInt07(int value, Action<JsonOperation> success = null, Action<JsonOperation> failure = null, Action<JsonOperation> @finally = null)
		{
			return UpdateInt07(Utility.GenerateId, value, success, failure, @finally);
		}

		/// <summary>
		/// ユーザー通信
		/// </summary>
		/// <param name="success">通信成功時処理</param>
		/// <param name="failure">通信失敗時処理</param>
		/// <param name="finally">終了時処理</param>
		public static JsonOperation UpdateInt07(string generateId, int value, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally)
		{
			return UpdateInt(7, generateId, value, success, failure, @finally);
		}
		
		/// <summary>
		/// ユーザー通信
		/// </summary>
		/// <param name="success">通信成功時処理</param>
		/// <param name="failure">通信失敗時処理</param>
		/// <param name="finally">終了時処理</param>
		public static JsonOperation UpdateInt08(int value, Action<JsonOperation> success = null, Action<JsonOperation> failure = null, Action<JsonOperation> @finally = null)
		{
			return UpdateInt08(Utility.GenerateId, value, success, failure, @finally);
		}

		/// <summary>
		/// ユーザー通信
		/// </summary>
		/// <param name="success">通信成功時処理</param>
		/// <param name="failure">通信失敗時処理</param>
		/// <param name="finally">終了時処理</param>
		public static JsonOperation UpdateInt08(string generateId, int value, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally)
		{
			return UpdateInt(8, generateId, value, success, failure, @finally);
		}
		
		/// <summary>
		/// ユーザー通信
		/// </summary>
		/// <param name="success">通信成功時処理</param>
		/// <param name="failure">通信失敗時処理</param>
		/// <param name="finally">終了時処理</param>
		public static JsonOperation UpdateInt09(int value, Action<JsonOperation> success = null, Action<JsonOperation> failure = null, Action<JsonOperation> @finally = null)
		{
			return UpdateInt09(Utility.GenerateId, value, success, failure, @finally);
		}

		/// <summary>
		/// ユーザー通信
		/// </summary>
		/// <param name="success">通信成功時処理</param>
		/// <param name="failure">通信失敗時処理</param>
		/// <param name="finally">終了時処理</param>
		public static JsonOperation UpdateInt09(string generateId, int value, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally)
		{
			return UpdateInt(9, generateId, value, success, failure, @finally);
		}
		
		/// <summary>
		/// ユーザー通信
		/// </summary>
		/// <param name="success">通信成功時処理</param>
		/// <param name="failure">通信失敗時処理</param>
		/// <param name="finally">終了時処理</param>
		public static JsonOperation UpdateInt10(int value, Action<JsonOperation> success = null, Action<JsonOperation> failure = null, Action<JsonOperation> @finally = null)
		{
			return UpdateInt10(Utility.GenerateId, value, success, failure, @finally);
		}

		/// <summary>
		/// ユーザー通信
		/// </summary>
		/// <param name="success">通信成功時処理</param>
		/// <param name="failure">通信失敗時処理</param>
		/// <param name="finally">終了時処理</param>
		public static JsonOperation UpdateInt10(string generateId, int value, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally)
		{
			return UpdateInt(10, generateId, value, success, failure, @finally);
		}
		
		/// <summary>
		/// ユーザー通信
		/// </summary>
		/// <param name="success">通信成功時処理</param>
		/// <param name="failure">通信失敗時処理</param>
		/// <param name="finally">終了時処理</param>
		public static JsonOperation UpdateInt(int index, string generateId, int value, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally)
		{
			// Maps index 1 through 10 to a matching endpoint and post key; for example, 3 selects
			// the int03 endpoint with key int03. Each case forwards to the URL-and-key overload,
			// which applies the empty-id guard.
			switch (index) {
			case 1:
				return UpdateInt(
				"https://api.goldfish.example/GoldFishWeb/rest/user/updateInt01",
				"int01",
				generateId, 
				value, 
				success, 
				failure, 
				@finally);
			case 2:
				return UpdateInt(
				"https://api.goldfish.example/GoldFishWeb/rest/user/updateInt02",
				"int02",
				generateId, 
				value, 
				success, 
				failure, 
				@finally
					);
			case 3:
				return UpdateInt(
				"https://api.goldfish.example/GoldFishWeb/rest/user/updateInt03",
				"int03",
				generateId, 
				value, 
				success, 
				failure, 
				@finally
					);
			case 4:
				return UpdateInt(
				"https://api.goldfish.example/GoldFishWeb/rest/user/updateInt04",
				"int04",
				generateId,
				value,
				success,
				failure,
				@finally
					);
			case 5:
				return UpdateInt(
				"https://api.goldfish.example/GoldFishWeb/rest/user/updateInt05",
				"int05",
				generateId,
				value,
				success,
				failure,
				@finally
					);
			case 6:
				return UpdateInt(
				"https://api.goldfish.example/GoldFishWeb/rest/user/updateInt06",
				"int06",
				generateId,
				value,
				success,
				failure,
				@finally
					);
			case 7:
				return UpdateInt(
				"https://api.goldfish.example/GoldFishWeb/rest/user/updateInt07",
				"int07",
				generateId,
				value,
				success,
				failure,
				@finally
					);
			case 8:
				return UpdateInt(
				"https://api.goldfish.example/GoldFishWeb/rest/user/updateInt08",
				"int08",
				generateId,
				value,
				success,
				failure,
				@finally
					);
			case 9:
				return UpdateInt(
				"https://api.goldfish.example/GoldFishWeb/rest/user/updateInt09",
				"int09",
				generateId,
				value,
				success,
				failure,
				@finally
					);
			case 10:
				return UpdateInt(
				"https://api.goldfish.example/GoldFishWeb/rest/user/updateInt10",
				"int10",
				generateId,
				value,
				success,
				failure,
				@finally
					);
			// Any other index returns null without sending and without calling any delegate,
			// unlike the empty-id path, which does call failure and finally.
			default:
				return null;
			}
		}

		/// <summary>
		/// ユーザー通信
		/// </summary>
		/// <param name="url">URL.</param>
		/// <param name="post">送信する項目名</param>
		/// <param name="generateId">Generate identifier.</param>
		/// <param name="value">値</param>
		/// <param name="success">通信成功時処理</param>
		/// <param name="failure">通信失敗時処理</param>
		/// <param name="finally">終了時処理</param>
		public static JsonOperation UpdateInt(
			string url,
			string post,
			string generateId, 
			int value, 
			Action<JsonOperation> success, 
			Action<JsonOperation> failure, 
			Action<JsonOperation> @finally)
		{
			JsonOperation ret = null;
			// Empty-id guard: failure then finally receive null. post names the key that carries
			// value next to generateId.
			if(string.IsNullOrEmpty(generateId))
			{
				if(failure != null) failure (null);
				if(@finally != null) @finally (null);
				return ret;
			}
			// value is posted as its decimal string under the key given in post, so UpdateInt(…,
			// "int04", id, 7, …) sends int04=7.
			ret = JsonManager.Create(
				url,
				success, 
				failure, 
				@finally,
				"generateId", generateId,
				post, value.ToString());
			ret.Start();
			return ret;
		}
		#endregion

		#region サーバー通信

		/// <summary>
		/// サーバー時間の取得
		/// </summary>
		public static JsonOperation LoadServerTime(
			Action<JsonOperation> success, 
			Action<JsonOperation> failure, 
			Action<DateTime> result)
		{
			// 内部処理用のAction
			Action<JsonOperation> requestResult = (j) => 
			{ 
				// This delegate is wired as finally, so it runs next to the caller's success or
				// failure. When the operation or its parse is null, result still fires, with a
				// default DateTime, so that value means no server time was read.
				ServerJsonObject serverTime = null;
				if(j != null) 
					serverTime = j.GetJson<ServerJsonObject>();
				if(serverTime == null) 
				{
					if (result != null)
						result(new DateTime());
				}
				else
				{
					if (result != null) 
						result (serverTime.serverTime);
				}
			};
			// Posts the fixed pair a=a; the caller's success and failure receive the raw
			// operation.
			JsonOperation ret = JsonManager.Create(
				"https://api.goldfish.example/GoldFishWeb/rest/main/loadServerTime",
				success, 
				failure, 
				requestResult,
				"a", "a");
			ret.Start();
			return ret;
		}

		/// <summary>
		/// Update country code
		/// </summary>
		/// <returns>The country code.</returns>
		/// <param name="countryCode">Country code.</param>
		public static JsonOperation UpdateCountryCode(string countryCode, Action<User> result = null)
		{
			// The user record returned by a country change replaces the shared User before the
			// optional callback runs.
			Action<JsonOperation> success = (jo) => { User = jo != null ? jo.GetJson<User> () : null; if (result != null) result (User); };
			return UpdateCountryCode(countryCode, null, null, success);
		}

		/// <summary>
		/// Update country code
		/// </summary>
		/// <returns>The country code.</returns>
		/// <param name="countryCode">Country code.</param>
		/// <param name="success">Success.</param>
		/// <param name="failure">Failure.</param>
		/// <param name="finally">Finally.</param>
		public static JsonOperation UpdateCountryCode(string countryCode, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally)
		{
			// The id defaults from Utility, so an empty stored id ends in the guard below.
			return UpdateCountryCode(Utility.GenerateId, countryCode, success, failure, @finally);
		}

		/// <summary>
		/// Update country code
		/// </summary>
		/// <returns>The country code.</returns>
		/// <param name="countryCode">Country code.</param>
		/// <param name="success">Success.</param>
		/// <param name="failure">Failure.</param>
		/// <param name="finally">Finally.</param>
		public static JsonOperation UpdateCountryCode(string generateId, string countryCode, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally)
		{
			JsonOperation ret = null;
			// Empty-id guard: failure then finally get null, no request is sent, and null is
			// returned.
			if(string.IsNullOrEmpty(generateId))
			{
				if(failure != null) failure (null);
				if(@finally != null) @finally (null);
				return ret;
			}
			ret = JsonManager.Create(
				"https://api.goldfish.example/GoldFishWeb/rest/user/updateCountryCode",
				success,
				failure,
				@finally,
				"generateId", generateId,
				"countryCode", countryCode);
			ret.Start();
			return ret;
		}
		#endregion
	}
}
