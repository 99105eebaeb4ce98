// Stand-in for the games' server (GoldFishWeb), its storage: the users it registered are kept in GameServer.json beside
// the device's data (persistentDataPath), so that a second start of the app logs in with the user of the first.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace GameServer
{
	public static partial class Server
	{
		private static readonly JsonSerializerOptions keptOptions = new JsonSerializerOptions { IncludeFields = true };

		// The data file's tables (main, dialog, roulette, adTable, incentive) as the running server answers them; a test
		// may change a value after the start, before the app asks.
		public static JsonObject Data { get { lock (sync) return data; } }

		private static string KeptFile { get { return Path.Combine(UnityEngine.Application.persistentDataPath, "GameServer.json"); } }

		private static void LoadUsers()
		{
			if (!File.Exists(KeptFile)) return;
			foreach (User u in JsonSerializer.Deserialize<List<User>>(File.ReadAllText(KeptFile), keptOptions)) users[u.generateId] = u;
		}

		private static void SaveUsers()
		{
			Directory.CreateDirectory(UnityEngine.Application.persistentDataPath);
			// written whole or not at all: the app may end while a last request (its quit's updates) is being kept
			File.WriteAllText(KeptFile + ".new", JsonSerializer.Serialize(users.Values.ToList(), keptOptions));
			File.Move(KeptFile + ".new", KeptFile, true);
		}
	}
}
