/*
 * Drives the game against Server, whose Users, Data and History the tests read and edit, and
 * checks what the game sends and what it keeps. Each test starts a game, then runs Host frames or
 * waits so that requests can complete before it checks the server's rows or the game's state.
 * Restart lets a test check what a second launch does with what the first one stored in
 * PlayerPrefs. Edits to Server.Data made before frames run change what the server answers on that
 * start.
 */
using System;
using System.Linq;
using System.Text.Json.Nodes;
using Cross;
using Cross.WebService;
using GameServer;
using JALNEDOR.Json;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class ServerTests : GameTest
	{
		/// <summary>
		/// Base of the REST endpoints; the JsonController test adds a path to it and builds its
		/// requests directly, without the game's service classes.
		/// </summary>
		private const string Api = "https://api.goldfish.example/GoldFishWeb/rest/";

		/// <summary>
		/// The server's "main" settings rows. A test edits a row by index before frames run, so
		/// that start's answer carries the new value: row 2's int01 reaches the repair time, and
		/// row 10 holds the version.
		/// </summary>
		private static JsonArray MainSettings { get { return Server.Data["main"].AsArray(); } }

		[Fact]
		public void FirstStartRegistersAndLogsInAndTheNextStartLogsInWithTheKeptId()
		{
			Start("goldfish");
			Host.Frames(5);
			// The id the first start stored; the server must hold exactly one user with it.
			string id = PlayerPrefs.GetString(MainManager.GenerateIdKeySave);
			Assert.Equal(id, Assert.Single(Server.Users).generateId);
			Assert.Equal(Utility.CountryCodeSimOrLanguage, Server.Users[0].countryCode);
			Restart("goldfish");
			Host.Frames(5);
			// The second start must log in with the kept id rather than register again, so there
			// is still one user and a single daily-history row names that id.
			Assert.Equal(id, Assert.Single(Server.Users).generateId);
			Assert.Equal(id, Assert.Single(Server.History("updateUserDailyHistory"))["generateId"]);
		}

		[Fact]
		public void LoginWithAnIdTheServerDoesNotKnowIsTriedFiveTimesAndGoesNoFurther()
		{
			Start("goldfish");
			Host.Frames(5);
			// Overwrites both copies of the id with one the server has no user for, so every login
			// on the next start is refused.
			Utility.GenerateId = MainManager.GenerateIdKey = "unknown";
			Restart("goldfish");
			// Fifteen frames leave room for every retry; the attempt counter in the log reaches 4
			// but never 5.
			Host.Frames(15);
			Assert.Contains("Loginできない : 4", Output.ToString());
			Assert.DoesNotContain("Loginできない : 5", Output.ToString());
			// No user is registered for the refused id, and with no successful login no daily
			// history is written.
			Assert.Single(Server.Users);
			Assert.Empty(Server.History("updateUserDailyHistory"));
		}

		// The server's settings land in PlayerPrefs; the next start hands them to the lives and the prices.
		[Fact]
		public void ServerSettingsReachPlayerPrefsAndOnTheNextStartTheLivesAndPrices()
		{
			Start("bubble");
			// Changed before any frame runs, so the first start's settings answer already carries
			// 1200 and 12.
			MainSettings[2]["int01"] = 1200;
			MainSettings[7]["int01"] = 12;
			Host.Frames(5);
			// The first start only stores the values, which ServerKeyGet reads back; LifeManager
			// and BubbleManager take them up on the next start, after one frame.
			Assert.Equal(1200, ServerKeyGet.ServerRepairTime);
			Restart("bubble");
			Host.Frames(1);
			Assert.Equal(1200, LifeManager.CureTime);
			Assert.Equal(12, BubbleManager.ItemTriplePrice);
		}

		[Fact]
		public void UpdatePromptShowsOnlyWhenTheServerHasANewerVersionAndIsForcedWhenItSaysSo()
		{
			Start("goldfish");
			Host.Frames(5);
			// With the default settings, no prompt appears.
			Assert.Null(Host.Find("MarketDialog"));
			Restart("goldfish");
			// Edited after Restart but before frames run, so this start's check sees a version one
			// above the app's own. Setting int04 to 1 makes the prompt forced, which the missing
			// No button shows.
			MainSettings[10]["int02"] = Utility.VersionCode + 1;
			MainSettings[10]["int04"] = 1;
			Host.Frames(5);
			Assert.NotNull(Host.Find("MarketDialog"));
			Assert.Null(Host.Find("MarketNoButton"));
			Host.Click("MarketYesButton");
			Assert.Contains("[open] market://details?id=com.obveza.goldfish", Output.ToString());
		}

		[Fact]
		public void IncentiveServiceLoadsTheIncentiveTable()
		{
			Start("goldfish");
			Host.Frames(5);
			IncentiveDataObject got = null;
			IncentiveService.LoadIncentive(r => got = r);
			Host.Frames(2);
			Assert.True(got.status && got.eof);
		}

		[Fact]
		public void LoadHistoryCommonAnswersTheUsersAverageScoreAndFailureRate()
		{
			Start("goldfish");
			Host.Frames(5);
			// The two rows differ only in 400 against 600 and in the last argument, 0 against 1,
			// giving the expected average (400 + 600) / 2 = 500 and rate 1 / 2 = 0.5.
			Service.InsertCommonHistory(1, Utility.GenerateId, null, null, 3, 1, 400, 0);
			Service.InsertCommonHistory(1, Utility.GenerateId, null, null, 3, 1, 600, 1);
			// Frames let both inserts complete before the load is asked for.
			Host.Frames(2);
			LoadHistoryCommonTable table = null;
			LoadHistoryCommonService.LoadLoadHistoryCommonUser(jo => table = jo.GetJson<LoadHistoryCommonTable>(), null, null);
			Host.Frames(2);
			Assert.Equal(500f, table.list[0].avgScore);
			Assert.Equal(0.5f, table.list[0].failureRate);
		}

		[Fact]
		public void MiniGameDataIsStoredAndFoundByItsUser()
		{
			Start("goldfish");
			Host.Frames(5);
			MiniGameDataService.InsertMiniGameData("Taro", "hello", 1, 2, 3, 0, 100, 4, 5, 3, 2, 0, "d", null, null, null);
			Host.Frames(2);
			// Renames the stored row; the load below finds it by the current id and shows Jiro,
			// with the insert's point of 100 unchanged.
			MiniGameDataService.UpdateName("Jiro", null, null, null);
			Host.Frames(2);
			MiniGameData got = null;
			MiniGameDataService.LoadMinigameMatchingDataUserId2(Utility.GenerateId, 1, 2, 3, r => got = r);
			Host.Frames(2);
			MiniGameData.Status row = Assert.Single(got.list);
			Assert.Equal("Jiro", row.string01);
			Assert.Equal(100, row.point);
		}

		/// <summary>
		/// Does nothing in FinishExecute, so the rows checked below come only from what
		/// StagePlayStatus sends outside it.
		/// </summary>
		private class Stage : StagePlayStatus
		{
			protected override void FinishExecute(Service.StageResultType resultType, string string02, string string03, int? int03, int? int04, int? int05, int? int06, int? int07, int? int08, int? int09, int? int10, int? int11, int? int12, int? int13, int? int14, int? int15, int? int16, int? int17, int? int18, int? int19, int? int20, int? int21, int? int22, int? int23, int? int24, int? int25, int? int26, int? int27, int? int28, int? int29, int? int30, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally) { }
		}

		// A finished stage goes to the common history; a stage left midway is sent as an interruption with its play time.
		[Fact]
		public void StagePlayStatusSendsTheFinishedAndTheInterruptedStage()
		{
			Start("goldfish");
			Host.Frames(5);
			Stage stage = new GameObject("Stage").AddComponent<Stage>();
			stage.Play(3, 1);
			Host.Wait(1);
			// Stage 3, level 1 finishes with score 500; the expected insertCommonHistory row is
			// type 1, the user's id, 3, 1 and 500.
			stage.Finish(Service.StageResultType.Success, null, null, 500, 0, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null);
			// Stage 4 is left without Finish when its object is destroyed two seconds in, which
			// sends addStageHistoryPlay with playTime 2 and resultType 3.
			stage.Play(4, 1);
			Host.Wait(2);
			UnityEngine.Object.Destroy(stage.gameObject);
			Host.Frames(3);
			// Each history holds a single row: the finished stage is not also sent as an
			// interruption, and the interrupted one is not written to the common history.
			Server.Row finished = Assert.Single(Server.History("insertCommonHistory"));
			Assert.Equal(new[] { "1", Utility.GenerateId, "3", "1", "500" }, new[] { finished["type"], finished["string01"], finished["int01"], finished["int02"], finished["int03"] });
			Server.Row left = Assert.Single(Server.History("addStageHistoryPlay"));
			Assert.Equal(new[] { "4", "2", "3" }, new[] { left["stageId"], left["playTime"], left["resultType"] });
		}

		// JALNEDOR's JsonController: an answer with eof is a success; a refused request (unknown id) is a WWW error.
		[Fact]
		public void JsonControllerPassesTheAnswerOnAndReportsARefusedRequest()
		{
			Start("goldfish");
			Host.Frames(5);
			JsonBase got = null;
			// Both requests run at once. The refused one's success callback would null got, so
			// got.eof being true shows that only the known request succeeded and the refused one
			// took its failure callback.
			var known = new JsonController<JsonBase>(Api + "user/loadStatus", r => got = r, null, "generateId", Utility.GenerateId);
			bool failed = false;
			var refused = new JsonController<JsonBase>(Api + "user/loadStatus", r => got = null, () => failed = true, "generateId", "unknown");
			Host.Frames(3);
			// IsComplete is true for the failed request as well as for the successful one.
			Assert.True(known.IsComplete && refused.IsComplete);
			Assert.Equal(JsonConnectionStatus.Success, known.CurrentStatus);
			Assert.True(got.eof);
			Assert.True(failed);
			Assert.Equal(JsonConnectionStatus.WWWError, refused.CurrentStatus);
		}
	}
}
