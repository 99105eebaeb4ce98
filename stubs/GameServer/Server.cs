// Stand-in for the games' server (GoldFishWeb): an HttpListener on the loopback address answering the REST calls of
// Cross.WebService.Service, Cross.Url, IncentiveService, AdManager, MiniGameDataService and LoadHistoryCommonService
// from the posted form fields and its own in-memory state. The fixed tables come from GameServerData.json beside it.
// Each request prints a line: "[server] PATH", with the generate id (posted, or handed out) and type it has.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading.Tasks;

namespace GameServer
{
	public static partial class Server
	{
		// A user as the server keeps it (user/register, login, update*).
		public class User
		{
			public string generateId, userName, countryCode, model;
			public int userId, appVer;
			public int[] ints = new int[11];
			public DateTime registerDatetime, loginDatetime;
		}

		// A kept history row: the call (e.g. "insertCommonHistory") and the fields posted with it.
		public class Row
		{
			public string call;
			public DateTime at;
			public Dictionary<string, string> fields;
			public string this[string key] { get { string v; return fields.TryGetValue(key, out v) ? v : null; } }
		}

		private const string DateFormat = "yyyy-MM-dd HH:mm:ss";
		private static readonly object sync = new object();
		private static HttpListener listener;
		private static JsonObject data;
		private static readonly Dictionary<string, User> users = new Dictionary<string, User>();
		private static readonly List<Row> history = new List<Row>();
		private static readonly Dictionary<string, JsonObject> rankings = new Dictionary<string, JsonObject>();
		private static readonly Dictionary<string, JsonObject> miniGames = new Dictionary<string, JsonObject>();

		public static string Url { get; private set; }

		// Starts the server on a free port of the loopback address (fresh state) and returns its base URL.
		public static string Start()
		{
			lock (sync)
			{
				if (listener != null) return Url;
				using (Stream s = typeof(Server).Assembly.GetManifestResourceStream("GameServer.GameServerData.json"))
					data = JsonNode.Parse(s).AsObject();
				users.Clear(); history.Clear(); rankings.Clear(); miniGames.Clear(); LoadUsers();
				var probe = new TcpListener(IPAddress.Loopback, 0);
				probe.Start();
				int port = ((IPEndPoint)probe.LocalEndpoint).Port;
				probe.Stop();
				Url = "http://" + IPAddress.Loopback + ":" + port + "/";
				listener = new HttpListener();
				listener.Prefixes.Add(Url);
				listener.Start();
				Task.Run(() => Listen(listener));
				return Url;
			}
		}

		public static void Stop()
		{
			lock (sync)
			{
				if (listener == null) return;
				listener.Close();
				listener = null;
				Url = null;
			}
		}

		public static List<User> Users { get { lock (sync) return users.Values.ToList(); } }

		// The kept history rows, all or those of one call (insertCommonHistory, addStageHistoryPlay,
		// updateStageHistoryContinue, updateUserDailyHistory).
		public static List<Row> History(string call = null)
		{
			lock (sync) return history.Where(r => call == null || r.call == call).ToList();
		}

		private static async Task Listen(HttpListener l)
		{
			while (l.IsListening)
			{
				HttpListenerContext context;
				try { context = await l.GetContextAsync(); }
				catch { return; }
				try { Answer(context); }
				catch (Exception e) { Reply(context, 500, Fail(e.Message)); }
			}
		}

		private static void Answer(HttpListenerContext context)
		{
			string body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
			var form = System.Web.HttpUtility.ParseQueryString(body);
			var f = new Dictionary<string, string>();
			foreach (string k in context.Request.QueryString.AllKeys.Concat(form.AllKeys).Where(k => k != null))
				f[k] = form[k] ?? context.Request.QueryString[k];
			string path = context.Request.Url.AbsolutePath;
			int rest = path.IndexOf("/rest/");
			string call = rest < 0 ? path : path.Substring(rest + 6);
			JsonObject answer;
			lock (sync) { answer = Call(call, f); if (answer != null && call.StartsWith("user/")) SaveUsers(); }
			string id = Get(f, "generateId") ?? Get(f, "generate_id") ?? (string)answer?["generateId"], type = Get(f, "type");
			Console.WriteLine("[server] " + path + (id != null ? " generate id " + id : "") + (type != null ? " type " + type : ""));
			if (answer == null) Reply(context, 404, Fail("not found: " + call));
			else Reply(context, answer["status"].GetValue<bool>() ? 200 : 404, answer);
		}

		private static JsonObject Call(string call, Dictionary<string, string> f)
		{
			string name = call.Substring(call.IndexOf('/') + 1);
			switch (call)
			{
				case "main/loadMain": return List("data", Table("main", Get(f, "id")));
				case "main/loadServerTime": var t = Ok(); t["serverTime"] = DateTime.Now.ToString(DateFormat); return t;
				case "dialog/loadDialog": return List("list", Table("dialog", null));
				case "roulette/loadRoulette": return List("list", Table("roulette", null));
				case "ad/loadAdTable": return List("list", Table("adTable", null));
				case "incentive/loadIncentive": return List("list", Table("incentive", Get(f, "id")));
				case "user/register":
					var u = new User { generateId = Guid.NewGuid().ToString("N"), userId = users.Count + 1, userName = Get(f, "userName"), countryCode = Get(f, "countryCode"), model = Get(f, "model"), appVer = Int(f, "appVer"), registerDatetime = DateTime.Now };
					users[u.generateId] = u;
					return UserJson(u);
				case "history/insertCommonHistory":
				case "history/addStageHistoryPlay":
				case "history/updateStageHistoryContinue":
				case "history/updateUserDailyHistory":
					history.Add(new Row { call = name, at = DateTime.Now, fields = f });
					return Ok();
				case "ranking/replaceRanking":
					var r = new JsonObject();
					foreach (string k in new[] { "generateId", "countryCode", "userName" }) r[k] = Get(f, k);
					foreach (string k in new[] { "score", "daily", "total", "int01", "int02", "int03" }) r[k] = Int(f, k);
					r["updateDatetime"] = DateTime.Now.ToString(DateFormat);
					rankings[Get(f, "generateId") ?? ""] = r;
					return Ok();
				case "ranking/loadRankingHigh": return Ranking("score");
				case "ranking/loadRankingDaily": return Ranking("daily");
				case "ranking/loadRankingTotal": return Ranking("total");
				case "ranking/loadRankingInt01": return Ranking("int01");
				case "ranking/loadRankingInt02": return Ranking("int02");
				case "ranking/loadRankingInt03": return Ranking("int03");
				case "loadHistoryCommon/loadHistoryCommonUserData": return LoadHistoryCommon(Get(f, "generate_id"), Int(f, "stageNum"));
				case "loadHistoryCommon/loadHistoryCommonAllData": return LoadHistoryCommon(null, Int(f, "stageNum"));
			}
			if (call.StartsWith("user/")) return UserCall(name, f);
			if (call.StartsWith("minigamedata/")) return MiniGame(name, f);
			return null;
		}

		// login, loadStatus and the updates: an unknown generate id is refused (404, status false).
		private static JsonObject UserCall(string name, Dictionary<string, string> f)
		{
			User u;
			if (!users.TryGetValue(Get(f, "generateId") ?? "", out u)) return Fail("unknown generateId");
			if (name == "login") { u.appVer = Int(f, "appVer"); u.loginDatetime = DateTime.Now; }
			else if (name == "updateUserName") u.userName = Get(f, "userName");
			else if (name == "updateCountryCode") u.countryCode = Get(f, "countryCode");
			else if (name.StartsWith("updateInt")) { int i = int.Parse(name.Substring(9)); u.ints[i] = Int(f, "int" + i.ToString("00")); }
			else if (name != "loadStatus") return null;
			return UserJson(u);
		}

		private static JsonObject MiniGame(string name, Dictionary<string, string> f)
		{
			string id = Get(f, "generate_id") ?? "";
			JsonObject m;
			miniGames.TryGetValue(id, out m);
			IEnumerable<JsonObject> rows = miniGames.Values;
			switch (name)
			{
				case "replaceMiniGameData":
				case "replaceMiniGameDataUserId":
					m = new JsonObject { ["generateId"] = id, ["countryCode"] = Get(f, "country_code"), ["string01"] = Get(f, "string01"), ["string02"] = Get(f, "string02"), ["data01"] = Get(f, "data"), ["updateDate"] = DateTime.Now.ToString(DateFormat) };
					foreach (string k in new[] { "type", "level", "grade", "rate", "point", "icon", "play", "win", "lose", "other" })
						if (Get(f, k) != null) m[k] = Int(f, k);
					miniGames[id] = m;
					return Ok();
				case "updateName": case "updateGreeting": case "updateIcon":
					if (m == null) return Fail("unknown generate_id");
					string key = name == "updateName" ? "string01" : name == "updateGreeting" ? "string02" : "icon";
					m[key] = key == "icon" ? (JsonNode)Int(f, key) : Get(f, key);
					return Ok();
				case "loadMinigameMatchingData":
					rows = rows.Where(r => r["generateId"].ToString() != id && Same(r, f, "type") && Same(r, f, "level") && Same(r, f, "grade"));
					break;
				case "loadMinigameMatchingDataUserId":
					rows = rows.Where(r => r["generateId"].ToString() != id && Same(r, f, "grade"));
					break;
				case "loadMinigameMatchingDataUserId2":
					rows = rows.Where(r => r["generateId"].ToString() == Get(f, "generate_id_opp"));
					break;
				case "loadRankingHighMiniGameGrade":
				case "loadRankingHighMiniGame":
					DateTime since;
					if (DateTime.TryParse(Get(f, "update_date"), out since)) rows = rows.Where(r => DateTime.Parse(r["updateDate"].ToString()) >= since);
					if (name.EndsWith("Grade")) rows = rows.Where(r => Same(r, f, "grade"));
					rows = rows.OrderByDescending(r => (int?)r["point"] ?? 0);
					break;
				default: return null;
			}
			return List("list", rows.Select(r => r.DeepClone()));
		}

		// Average score and failure rate of the stage results (insertCommonHistory type 1: int01 stage, int03 score,
		// int04 1 when missed), of one user or of all, of one stage or (stageNum 0) of all.
		private static JsonObject LoadHistoryCommon(string generateId, int stageNum)
		{
			var plays = history.Where(r => r.call == "insertCommonHistory" && r["type"] == "1" && (generateId == null || r["string01"] == generateId) && (stageNum == 0 || r["int01"] == stageNum.ToString())).ToList();
			var status = new JsonObject
			{
				["avgScore"] = plays.Count == 0 ? 0f : (float)plays.Average(r => ParseInt(r["int03"])),
				["failureRate"] = plays.Count == 0 ? 0f : (float)plays.Count(r => r["int04"] == "1") / plays.Count
			};
			return List("list", new[] { status });
		}

		private static JsonObject Ranking(string column)
		{
			return List("list", rankings.Values.OrderByDescending(r => (int)r[column]).Take(100).Select(r => r.DeepClone()));
		}

		private static JsonObject UserJson(User u)
		{
			var j = Ok();
			j["generateId"] = u.generateId;
			j["userId"] = u.userId;
			j["userName"] = u.userName;
			j["countryCode"] = u.countryCode;
			j["appVer"] = u.appVer;
			j["model"] = u.model;
			for (int i = 1; i <= 10; i++) j["int" + i.ToString("00")] = u.ints[i];
			j["registerDatetime"] = u.registerDatetime.ToString(DateFormat);
			j["loginDatetime"] = u.loginDatetime.ToString(DateFormat);
			return j;
		}

		// The rows of a table of the data file; ids ("_"-joined), when given, pick rows by their "id".
		private static IEnumerable<JsonNode> Table(string table, string ids)
		{
			IEnumerable<JsonNode> rows = data[table].AsArray();
			if (!string.IsNullOrEmpty(ids))
			{
				string[] wanted = ids.Split('_');
				rows = rows.Where(r => wanted.Contains(r["id"].ToString()));
			}
			return rows.Select(r => r.DeepClone());
		}

		private static bool Same(JsonObject row, Dictionary<string, string> f, string key) { return ((int?)row[key] ?? 0) == Int(f, key); }
		private static string Get(Dictionary<string, string> f, string key) { string v; return f.TryGetValue(key, out v) ? v : null; }
		private static int Int(Dictionary<string, string> f, string key) { return ParseInt(Get(f, key)); }
		private static int ParseInt(string s) { int i; return int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out i) ? i : 0; }

		private static JsonObject Ok() { return new JsonObject { ["status"] = true, ["eof"] = true }; }
		private static JsonObject Fail(string error) { return new JsonObject { ["status"] = false, ["eof"] = true, ["error"] = error }; }
		private static JsonObject List(string name, IEnumerable<JsonNode> rows) { var j = Ok(); j[name] = new JsonArray(rows.ToArray()); return j; }

		private static void Reply(HttpListenerContext context, int code, JsonObject answer)
		{
			byte[] bytes = Encoding.UTF8.GetBytes(answer.ToJsonString(new JsonSerializerOptions { Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping }));
			context.Response.StatusCode = code;
			context.Response.ContentType = "application/json; charset=utf-8";
			context.Response.ContentLength64 = bytes.Length;
			context.Response.OutputStream.Write(bytes, 0, bytes.Length);
			context.Response.Close();
		}
	}
}
