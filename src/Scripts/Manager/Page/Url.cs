/*
 * Holds the server endpoint addresses as compile-time string constants, grouped by feature. The
 * groups are: ad table, main data, user account and numbered integer updates, history, dialogs,
 * rankings, shared history, mini-game data, achievements, presents, takeover, roulette, incentives
 * and billing. Most share one HTTPS host and the main web application prefix. Presents use a
 * separate application, and billing uses plain HTTP on another host. Because these are const,
 * their values are embedded where they are used, so code that uses them must be recompiled after a
 * change.
 */
namespace Cross
{
	public class Url
	{
		/// <summary>
		/// AdManager.LoadAdTable passes a string literal equal to this value instead of this
		/// constant, so editing it here does not change that request.
		/// </summary>
		public const string LoadAdTable						= "https://game.server.example/GoldFishWeb/rest/ad/loadAdTable";

		public const string LoadMain						= "https://game.server.example/GoldFishWeb/rest/main/loadMain";

		/// <summary>
		/// User account endpoints: registration, login and name change.
		/// </summary>
		public const string UserRegister 					= "https://game.server.example/GoldFishWeb/rest/user/register";
		public const string UserLogin 						= "https://game.server.example/GoldFishWeb/rest/user/login";
		public const string UpdateUserName					= "https://game.server.example/GoldFishWeb/rest/user/updateUserName";
		/// <summary>
		/// UpdateInt01 to UpdateInt10 differ only in the trailing number of the path, one endpoint
		/// per integer slot.
		/// </summary>
		public const string UpdateInt01						= "https://game.server.example/GoldFishWeb/rest/user/updateInt01";
		public const string UpdateInt02						= "https://game.server.example/GoldFishWeb/rest/user/updateInt02";
		public const string UpdateInt03						= "https://game.server.example/GoldFishWeb/rest/user/updateInt03";
		public const string UpdateInt04						= "https://game.server.example/GoldFishWeb/rest/user/updateInt04";
		public const string UpdateInt05						= "https://game.server.example/GoldFishWeb/rest/user/updateInt05";
		public const string UpdateInt06						= "https://game.server.example/GoldFishWeb/rest/user/updateInt06";
		public const string UpdateInt07						= "https://game.server.example/GoldFishWeb/rest/user/updateInt07";
		public const string UpdateInt08						= "https://game.server.example/GoldFishWeb/rest/user/updateInt08";
		public const string UpdateInt09						= "https://game.server.example/GoldFishWeb/rest/user/updateInt09";
		public const string UpdateInt10						= "https://game.server.example/GoldFishWeb/rest/user/updateInt10";

		/// <summary>
		/// History endpoints: a common history insert plus per-stage play, stage continue and daily
		/// user records.
		/// </summary>
		public const string InsertCommonHistory				= "https://game.server.example/GoldFishWeb/rest/history/insertCommonHistory";
		public const string AddStageHistoryPlay				= "https://game.server.example/GoldFishWeb/rest/history/addStageHistoryPlay";
		public const string UpdateStageHistoryContinue		= "https://game.server.example/GoldFishWeb/rest/history/updateStageHistoryContinue";
		public const string UpdateUserDailyHistory			= "https://game.server.example/GoldFishWeb/rest/history/updateUserDailyHistory";

		public const string DialogLoadDialog				= "https://game.server.example/GoldFishWeb/rest/dialog/loadDialog";

		/// <summary>
		/// User status and server time sit under different path segments, user and main.
		/// </summary>
		public const string UserLoadStatus					= "https://game.server.example/GoldFishWeb/rest/user/loadStatus";
		public const string LoadServerTime					= "https://game.server.example/GoldFishWeb/rest/main/loadServerTime";

		/// <summary>
		/// Ranking endpoints. LoadRankingInt01 to 03 follow the same numbered pattern as the user
		/// integer updates.
		/// </summary>
		public const string ReplaceRanking					= "https://game.server.example/GoldFishWeb/rest/ranking/replaceRanking";
		public const string UpdateScore						= "https://game.server.example/GoldFishWeb/rest/ranking/updateScore";
		public const string UpdateTotal						= "https://game.server.example/GoldFishWeb/rest/ranking/updateTotal";
		public const string UpdateRankingName				= "https://game.server.example/GoldFishWeb/rest/ranking/updateRankingName";
		public const string LoadRankingHigh					= "https://game.server.example/GoldFishWeb/rest/ranking/loadRankingHigh";
		public const string LoadRankingTotal				= "https://game.server.example/GoldFishWeb/rest/ranking/loadRankingTotal";
		public const string LoadRankingInt01				= "https://game.server.example/GoldFishWeb/rest/ranking/loadRankingInt01";
		public const string LoadRankingInt02				= "https://game.server.example/GoldFishWeb/rest/ranking/loadRankingInt02";
		public const string LoadRankingInt03				= "https://game.server.example/GoldFishWeb/rest/ranking/loadRankingInt03";
		public const string LoadRankingUserStatus			= "https://game.server.example/GoldFishWeb/rest/ranking/loadRankingUserStatus";
		public const string LoadRankingAllData				= "https://game.server.example/GoldFishWeb/rest/ranking/loadRankingAllData";
		public const string LoadRankingDaily				= "https://game.server.example/GoldFishWeb/rest/ranking/loadRankingDaily";

		/// <summary>
		/// These share the loadHistoryCommon segment, but the last path parts of the UserData and
		/// AllData entries differ from their constant names. Go by the value, not the name.
		/// </summary>
		public const string ReplaceLoadHistoryCommon		= "https://game.server.example/GoldFishWeb/rest/loadHistoryCommon/replaceLoadHistoryCommon";
		public const string UpdateLoadHistoryCommonName		= "https://game.server.example/GoldFishWeb/rest/loadHistoryCommon/updateLoadHistoryCommonName";
		public const string LoadLoadHistoryCommonHigh		= "https://game.server.example/GoldFishWeb/rest/loadHistoryCommon/loadLoadHistoryCommonHigh";
		public const string LoadLoadHistoryCommonTotal		= "https://game.server.example/GoldFishWeb/rest/loadHistoryCommon/loadLoadHistoryCommonTotal";
		public const string LoadLoadHistoryCommonInt01		= "https://game.server.example/GoldFishWeb/rest/loadHistoryCommon/loadLoadHistoryCommonInt01";
		public const string LoadLoadHistoryCommonUserData	= "https://game.server.example/GoldFishWeb/rest/loadHistoryCommon/loadHistoryCommonUserData";
		public const string LoadLoadHistoryCommonAllData	= "https://game.server.example/GoldFishWeb/rest/loadHistoryCommon/loadHistoryCommonAllData";
		/// <summary>
		/// Despite its name, this path uses the loadCommonData segment and ends in
		/// loadHistoryCommonData.
		/// </summary>
		public const string LoadCommonData					= "https://game.server.example/GoldFishWeb/rest/loadCommonData/loadHistoryCommonData";

		/// <summary>
		/// Mini-game endpoints. The group below ending in UserId mirrors these, and adds high-score
		/// and grade rankings.
		/// </summary>
		public const string ReplaceMiniGameData				= "https://game.server.example/GoldFishWeb/rest/minigamedata/replaceMiniGameData";
		public const string LoadMinigameMatchingData		= "https://game.server.example/GoldFishWeb/rest/minigamedata/loadMinigameMatchingData";
		public const string ReplaceDebugMiniGame			= "https://game.server.example/GoldFishWeb/rest/minigamedata/replaceDebugMiniGame";
		public const string UpdateName						= "https://game.server.example/GoldFishWeb/rest/minigamedata/updateName";
		public const string UpdateGreeting					= "https://game.server.example/GoldFishWeb/rest/minigamedata/updateGreeting";
		public const string UpdateIcon						= "https://game.server.example/GoldFishWeb/rest/minigamedata/updateIcon";

		public const string ReplaceMiniGameDataUserId				= "https://game.server.example/GoldFishWeb/rest/minigamedata/replaceMiniGameDataUserId";
		public const string LoadMinigameMatchingDataUserId			= "https://game.server.example/GoldFishWeb/rest/minigamedata/loadMinigameMatchingDataUserId";
		public const string LoadMinigameMatchingDataUserId2			= "https://game.server.example/GoldFishWeb/rest/minigamedata/loadMinigameMatchingDataUserId2";
		public const string ReplaceDebugMiniGameUserId				= "https://game.server.example/GoldFishWeb/rest/minigamedata/replaceDebugMiniGameUserId";
		public const string LoadRankingHighMiniGame					= "https://game.server.example/GoldFishWeb/rest/minigamedata/loadRankingHighMiniGame";
		public const string LoadRankingHighMiniGameGrade			= "https://game.server.example/GoldFishWeb/rest/minigamedata/loadRankingHighMiniGameGrade";

		/// <summary>
		/// Achievement and country code endpoints, both on the main application.
		/// </summary>
		public const string LoadAchieve						= "https://game.server.example/GoldFishWeb/rest/achieve/loadAchieve";

		public const string UpdateCountryCode				= "https://game.server.example/GoldFishWeb/rest/user/updateCountryCode";

		/// <summary>
		/// Present endpoints use the separate application whose base is Present below, not Main.
		/// </summary>
		public const string RequestPresentList				= "https://game.server.example/GoldFishPresentWeb/rest/user/requestPresentList";
		public const string RequestPresentHistory			= "https://game.server.example/GoldFishPresentWeb/rest/user/requestPresentHistory";
		public const string RequestPresentItem				= "https://game.server.example/GoldFishPresentWeb/rest/user/requestPresentItem";

		/// <summary>
		/// Takeover insert and load, both under the takeover segment.
		/// </summary>
		public const string InsertTakeover					= "https://game.server.example/GoldFishWeb/rest/takeover/insertTakeover";
		public const string LoadTakeover					= "https://game.server.example/GoldFishWeb/rest/takeover/loadTakeover";

		/// <summary>
		/// Roulette and incentive loads on the main application.
		/// </summary>
		public const string LoadRoulette					= "https://game.server.example/GoldFishWeb/rest/roulette/loadRoulette";
		public const string LoadIncentive					= "https://game.server.example/GoldFishWeb/rest/incentive/loadIncentive";

		/// <summary>
		/// Billing endpoints use plain HTTP on a different host with an explicit port, unlike the
		/// HTTPS game endpoints.
		/// </summary>
		public const string ReflectPurchase						= "http://billing.server.example:8080/GoldFishBillingWeb/rest/billing/reflectPurchase";
		public const string InsertPurchase						= "http://billing.server.example:8080/GoldFishBillingWeb/rest/billing/insertPurchase";
		public const string ReplacePurchase						= "http://billing.server.example:8080/GoldFishBillingWeb/rest/billing/replacePurchase";
		

		/// <summary>
		/// The web application name that appears as the first path segment of Main and of the game
		/// endpoints.
		/// </summary>
		public const string Application						= "GoldFishWeb";
		/// <summary>
		/// Base prefix that the main-application endpoints start with. The full constants above
		/// spell out the whole value instead of building on this one.
		/// </summary>
		public const string Main							= "https://game.server.example/GoldFishWeb/rest";
		/// <summary>
		/// Base prefix for the present application, shared by the three present constants.
		/// </summary>
		public const string Present							= "https://game.server.example/GoldFishPresentWeb/rest";
		
	}
}
