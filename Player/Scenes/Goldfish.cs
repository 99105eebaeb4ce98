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
			SaveData();
			Boot();
		}

		// The save data: master data (copied afresh) and the player's database, kept across scenes.
		private static void SaveData()
		{
			GameObject mst = Kit.Obj("DBManagerBasicMst");
			mst.AddComponent<DBManagerBasicMst>();
			SimpleSQL.SimpleSQLManager mstDb = mst.AddComponent<SimpleSQL.SimpleSQLManager>();
			mstDb.databaseFile = "goldfish_mst";
			mstDb.overwriteIfExists = true;
			mst.AddComponent<ORMAccessMst>().dbManager = mstDb;
			GameObject user = Kit.Obj("DBManagerBasic");
			SimpleSQL.SimpleSQLManager userDb = user.AddComponent<SimpleSQL.SimpleSQLManager>();
			userDb.databaseFile = "goldfish";
			user.AddComponent<ORMAccess>().dbManager = userDb;
		}

		// The persistent boot manager (server login, language, purchase, ads), the session timer and the server settings.
		private static void Boot()
		{
			GameObject manager = Kit.Obj("MainManager");
			manager.AddComponent<MainManager>();
			manager.AddComponent<LoginTimer>();
			manager.AddComponent<ServerKeyGet>();
		}

		private static void Game()
		{
			Options();
			UpdatePrompt();
		}

		// The options dialog (ConfigManager): dog name, user key, sound and the five notification toggles.
		private static void Options()
		{
			GameObject dialog = Kit.Obj("ConfigDialog").Off();
			dialog.AddComponent<DialogOpenClose>();
			ConfigManager config = dialog.AddComponent<ConfigManager>();
			MessageButton("OptionButton", null, dialog, "Open");
			MessageButton("OptionCloseButton", dialog, dialog, "Tap");
			config.Set("uiInput", Kit.Obj<UIInput>("DogNameInput", dialog));
			config.Set("uiInputUILabel", Kit.Label("DogNameUILabel", dialog));
			config.Set("nameButtonEffect", Kit.Obj("NameButtonEffect", MessageButton("DogNameSetButton", dialog, dialog, "DogNameSetButton")).Off());
			config.Set("generateIdUILabel", Kit.Label("GenerateIdUILabel", dialog));
			config.Set("soundUISprite", MessageButton("SoundButton", dialog, dialog, "ConfigButtonSoundChange").AddComponent<UISprite>());
			config.Set("onSprite", Kit.Art("config_sound_on")).Set("offSprite", Kit.Art("config_sound_off"));
			string[] notices = { "fishFoodNotice", "fishDogLoveNotice", "fishFishGrowthNotice", "aquariumFishNotice", "aquariumSellNotice" };
			string[] methods = { "ConfigButtonPushNotice", "ConfigButtonDogLovePushNotice", "ConfigButtonFishGrowthPushNotice", "ConfigButtonAquariumFishPushNotice", "ConfigButtonAquariumSellPushNotice" };
			for (int i = 0; i < notices.Length; i++)
				config.Set(notices[i], Kit.Obj(notices[i], MessageButton(methods[i], dialog, dialog, methods[i])).Off());
		}

		// The update prompt (MarketInduction), shown when the server's settings ask for a newer version.
		private static void UpdatePrompt()
		{
			MarketInduction market = Kit.Obj<MarketInduction>("MarketInduction");
			GameObject dialog = Kit.Obj("MarketDialog", market.gameObject).Off();
			dialog.AddComponent<DialogOpenClose>();
			MessageButton("MarketYesButton", dialog, market.gameObject, "YesButton");
			market.Set("dialogObject", dialog).Set("closeButton", MessageButton("MarketNoButton", dialog, market.gameObject, "NoButton"));
		}

		// An NGUI button whose click sends METHOD to TARGET (the project's TouchMessage).
		private static GameObject MessageButton(string name, GameObject parent, GameObject target, string method)
		{
			TouchMessage touch = Kit.Obj<TouchMessage>(name, parent);
			touch.sendObjects = new System.Collections.Generic.List<TouchMessage.SendObject> { new TouchMessage.SendObject(target, method, null) };
			return touch.gameObject;
		}

		private static void Aquarium() { }
	}
}
