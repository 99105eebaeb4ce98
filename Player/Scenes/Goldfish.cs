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
			Audio();
			Platform.Persistent();
			Platform.Billing();
		}

		// The sound manager, kept across scenes: one source a sound in the order of the Audio enum, then the looping BGM.
		private static void Audio()
		{
			AudioManager manager = Kit.Obj<AudioManager>("AudioManager");
			var se = new UnityEngine.Audio.AudioMixerGroup { name = "SE" };
			var bgmGroup = new UnityEngine.Audio.AudioMixerGroup { name = "BGM" };
			var sources = Kit.List(10, i => Kit.Obj<AudioSource>(((global::Audio)i).ToString(), manager.gameObject));
			sources.ForEach(s => { s.playOnAwake = false; s.outputAudioMixerGroup = se; });
			AudioSource bgm = Kit.Obj<AudioSource>("bgm", manager.gameObject);
			bgm.clip = new AudioClip { name = "bgm" };
			bgm.loop = true;
			bgm.outputAudioMixerGroup = bgmGroup;
			sources.Add(bgm);
			manager.Set("audioSourceList", sources).Set("mixerSeGroup", se).Set("mixerBgmGroup", bgmGroup);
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
			Ui();
			Platform.Offerwall();
			Platform.Interstitial();
		}

		// The options dialog (ConfigManager): dog name, user key, sound and the five notification toggles.
		private static void Options()
		{
			GameObject dialog = Kit.Obj("ConfigDialog").Off();
			dialog.AddComponent<DialogOpenClose>();
			ConfigManager config = dialog.AddComponent<ConfigManager>();
			Button("OptionButton", null, dialog, "Open");
			Button("OptionCloseButton", dialog, dialog, "Tap");
			config.Set("uiInput", Kit.Obj<UIInput>("DogNameInput", dialog));
			config.Set("uiInputUILabel", Kit.Label("DogNameUILabel", dialog));
			config.Set("nameButtonEffect", Kit.Obj("NameButtonEffect", Button("DogNameSetButton", dialog, dialog, "DogNameSetButton")).Off());
			config.Set("generateIdUILabel", Kit.Label("GenerateIdUILabel", dialog));
			config.Set("soundUISprite", Button("SoundButton", dialog, dialog, "ConfigButtonSoundChange").AddComponent<UISprite>());
			config.Set("onSprite", Kit.Art("config_sound_on")).Set("offSprite", Kit.Art("config_sound_off"));
			string[] notices = { "fishFoodNotice", "fishDogLoveNotice", "fishFishGrowthNotice", "aquariumFishNotice", "aquariumSellNotice" };
			string[] methods = { "ConfigButtonPushNotice", "ConfigButtonDogLovePushNotice", "ConfigButtonFishGrowthPushNotice", "ConfigButtonAquariumFishPushNotice", "ConfigButtonAquariumSellPushNotice" };
			for (int i = 0; i < notices.Length; i++)
				config.Set(notices[i], Kit.Obj(notices[i], Button(methods[i], dialog, dialog, methods[i])).Off());
		}

		// The update prompt (MarketInduction), shown when the server's settings ask for a newer version.
		private static void UpdatePrompt()
		{
			MarketInduction market = Kit.Obj<MarketInduction>("MarketInduction");
			GameObject dialog = Kit.Obj("MarketDialog", market.gameObject).Off();
			dialog.AddComponent<DialogOpenClose>();
			Button("MarketYesButton", dialog, market.gameObject, "YesButton");
			market.Set("dialogObject", dialog).Set("closeButton", Button("MarketNoButton", dialog, market.gameObject, "NoButton"));
		}

		// An NGUI button whose click sends METHOD to TARGET (the project's TouchMessage).
		private static GameObject Button(string name, GameObject parent, GameObject target, string method)
		{
			TouchMessage touch = Kit.Obj<TouchMessage>(name, parent);
			touch.sendObjects = new System.Collections.Generic.List<TouchMessage.SendObject> { new TouchMessage.SendObject(target, method, null) };
			return touch.gameObject;
		}

		// The small UI scripts of the title and pond screens: language, sound button, fade and reset, links, help, effects.
		private static void Ui()
		{
			GameObject ui = Kit.Obj("TitleUI");
			if (Object.FindObjectOfType<ScreenFadeManager>() == null)
				Kit.Obj<ScreenFadeManager>("ScreenFadeManager").Set("fadeUISprite", Kit.Sprite("Fade", ui, "white").Off());

			UISprite lang = Kit.Sprite("LanguageButton", ui, "", 200f, 400f);
			lang.gameObject.Box(100f, 50f);
			lang.gameObject.AddComponent<LocalizeData>().Set("localizeUISprite", lang).Set("spriteJp", Kit.Art("btn_language_jp")).Set("spriteUs", Kit.Art("btn_language_us"));
			Touch(lang.gameObject, lang.gameObject, "ChangeLanguageButton");
			lang.gameObject.AddComponent<AudioPlayer>().Set("audio", global::Audio.SeAllButton);
			UILabel label = Kit.Label("LanguageLabel", ui, "", 0f, 400f);
			label.gameObject.AddComponent<LocalizeText>().Set("targetUILabel", label).Set("jpString", "日本語").Set("usString", "English");
			label.gameObject.AddComponent<LocalizeUILabelWidget>().Set("uiLabel", label).Set("jpSize", new Cross.Point { x = 120, y = 40 }).Set("usSize", new Cross.Point { x = 160, y = 40 });
			UISprite logo = Kit.Sprite("TitleLogo", ui, "", 0f, 200f);
			logo.gameObject.AddComponent<LocalizeUISprite>().Set("targetUISprite", logo).Set("jpSprite", Kit.Art("title_logo_jp")).Set("usSprite", Kit.Art("title_logo_us"));
			Kit.Obj<UnityEngine.UI.Text>("DeviceLanguageText", ui, 0f, 150f).gameObject.AddComponent<UGUILocalization>().Set("jp", "金魚すくい").Set("us", "Gold Fish");

			Kit.Obj<ResetButton>("ResetButton", ui, -200f, 400f).gameObject.Box(100f, 50f);
			OpenUrl review = Kit.Obj<OpenUrl>("ReviewButton", ui, -200f, -400f).Set("url", "market://details?id=com.obveza.goldfish");
			Touch(review.gameObject, review.gameObject, "Open");
			GameObject help = Kit.Obj<DialogOpenClose>("HelpDialog", ui).gameObject.Off();
			Kit.Label("HelpText", help, "Help");
			Touch(Kit.Obj("HelpButton", ui, 200f, -400f), help, "Open");
			Kit.Sprite("Picture", ui, "picture", 0f, -200f).gameObject.AddComponent<ObjectSetActive>().Set("active", false);
			PlatFomeHidden store = Kit.Obj<PlatFomeHidden>("StoreBadge", ui, 0f, -450f);
			store.androi_obj = Kit.Sprite("GooglePlay", store.gameObject, "google_play").gameObject;
			store.iOS_obj = Kit.Sprite("AppStore", store.gameObject, "app_store").gameObject;

			GameObject egg = Kit.Sprite("NewEggEffect", ui).gameObject.Off();
			Animator anim = egg.AddComponent<Animator>();
			anim.runtimeAnimatorController = new RuntimeAnimatorController { name = "new_egg" };
			egg.AddComponent<AnimationChangeSprite>().Set("spriteList", Kit.List(2, i => Kit.Art("new_egg_" + i)));
			egg.AddComponent<SeAnimationEnd>().Set("audio", global::Audio.se_new_egg).Set("firstTutaAnim", anim);
			egg.AddComponent<AnimationActiveFalseToObject>().anim = anim;
			egg.AddComponent<Renderer>();
			egg.AddComponent<DisableMaterials>();
			Touch(Kit.Obj("EggButton", ui, -200f, 0f), egg, "AnimationNext");
			UnityEngine.UI.Image drip = Kit.Obj<UnityEngine.UI.Image>("Drip", ui, 250f, 300f);
			drip.gameObject.AddComponent<ImageChangeCustom>().Set("image", drip).Set("motionList", Kit.List(3, i => Kit.Art("drip_" + i)))
				.Set("generateObject", Kit.Sprite("Drop", ui, "drop").gameObject.Off()).Set("firstTime", 0.5f).Set("finalTime", 1f);
			UnityEngine.UI.Image bubbles = Kit.Obj<UnityEngine.UI.Image>("Bubbles", ui, -250f, 300f);
			bubbles.gameObject.AddComponent<ImageChangeCustomB>().Set("image", bubbles).Set("motionList", Kit.List(2, i => Kit.Art("bubble_" + i)));
		}

		// The project's NGUI button (TouchMessage) on BUTTON: a click sends METHOD to TARGET.
		private static void Touch(GameObject button, GameObject target, string method)
		{
			button.AddComponent<TouchMessage>().sendObjects = new System.Collections.Generic.List<TouchMessage.SendObject> { new TouchMessage.SendObject(target, method, null) };
		}

		private static void Aquarium() { }
	}
}
