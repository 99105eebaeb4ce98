// The brick app's scenes, built as Unity would load them from scene files (Main, Title, Stage, Game).
using UnityEngine;

namespace Player.Scenes
{
	public static class Brick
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
			Platform.Persistent();
		}

		private static void Stage()
		{
			Platform.ScreenShot();
		}

		private static void Game() { }
	}
}
