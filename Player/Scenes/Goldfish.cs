// The goldfish app's scenes, built as Unity would load them from scene files (Main, Title, Game, Aquarium).
using UnityEngine;

namespace Player.Scenes
{
	public static class Goldfish
	{
		public static void Register()
		{
			Host.RegisterScene("Main", MainScene);
			Host.RegisterScene("Title", Game);
			Host.RegisterScene("Game", Game);
			Host.RegisterScene("Aquarium", Aquarium);
		}

		private static void MainScene()
		{
			new GameObject("Main").AddComponent<global::Main>();
			Platform.Persistent();
			Platform.Billing();
		}

		private static void Game()
		{
			Platform.Offerwall();
			Platform.Interstitial();
		}

		private static void Aquarium() { }
	}
}
