// The bubble app's scenes, built as Unity would load them from scene files (Main, Title, Stage, Game).
using UnityEngine;

namespace Player.Scenes
{
	public static class Bubble
	{
		public static void Register()
		{
			Host.RegisterScene("Main", MainScene);
			Host.RegisterScene("Title", Stage);
			Host.RegisterScene("Stage", Stage);
			Host.RegisterScene("Game", Game);
		}

		private static void MainScene()
		{
			new GameObject("Main").AddComponent<global::Main>();
			Boot();
			Platform.Persistent();
		}

		// The persistent boot manager (server login, language, purchase, ads), the session timer and the server settings (prices, ad mix).
		private static void Boot()
		{
			GameObject manager = Kit.Obj("MainManager");
			manager.AddComponent<MainManager>();
			manager.AddComponent<LoginTimer>();
			manager.AddComponent<ServerKeyGet>();
		}

		private static void Stage()
		{
			Platform.Movie<UnityAdsStageButton>();
		}

		private static void Game()
		{
			Platform.Movie<UnityAdsNextButton>();
		}
	}
}
