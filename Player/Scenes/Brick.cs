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
			Boot();
			Platform.Persistent();
		}

		// The persistent boot manager (server login, language, purchase, ads).
		private static void Boot()
		{
			GameObject manager = Kit.Obj("MainManager");
			manager.AddComponent<MainManager>();
		}

		private static void Stage()
		{
			Aspect();
			Platform.ScreenShot();
		}

		// The Cross plugin's letterbox on the main camera (9:16).
		private static void Aspect()
		{
			Camera cam = Camera.main;
			if (cam == null) cam = Kit.Camera("Main Camera", 5f);
			cam.gameObject.AddComponent<AdjustAspect>().target = cam;
		}

		private static void Game() { }
	}
}
