// The goldfish app's scenes, built as Unity would load them from scene files (Main, Title, Game, Aquarium).
using System.Collections.Generic;
using UnityEngine;

namespace Player.Scenes
{
	public static class Goldfish
	{
		public static void Register()
		{
			// Only these four names can be loaded; Host.LoadScene("Main") in Boot.Start builds
			// MainScene first.
			Host.RegisterScene("Main", MainScene);
			// Title and Game are built by the same method, so both scenes get the same objects.
			Host.RegisterScene("Title", Game);
			Host.RegisterScene("Game", Game);
			Host.RegisterScene("Aquarium", Aquarium);
		}

		private static void MainScene()
		{
			// The global Main component comes first, before the save data, managers and platform
			// objects that follow it.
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
			// Ten sources, one per Audio enum value from 0 to 9, each named after its value, so a
			// sound's index in the list is its enum value.
			var sources = Kit.List(10, i => Kit.Obj<AudioSource>(((global::Audio)i).ToString(), manager.gameObject));
			// The sound-effect sources share the SE group and stay silent until played.
			sources.ForEach(s => { s.playOnAwake = false; s.outputAudioMixerGroup = se; });
			AudioSource bgm = Kit.Obj<AudioSource>("bgm", manager.gameObject);
			bgm.clip = new AudioClip { name = "bgm" };
			bgm.loop = true;
			bgm.outputAudioMixerGroup = bgmGroup;
			// bgm is appended after the ten effect sources, at index 10.
			sources.Add(bgm);
			manager.Set("audioSourceList", sources).Set("mixerSeGroup", se).Set("mixerBgmGroup", bgmGroup);
		}

		// The save data: master data (copied afresh) and the player's database, kept across scenes.
		private static void SaveData()
		{
			// The master-data object carries its own DBManagerBasicMst and ORMAccessMst, whose
			// dbManager points at the goldfish_mst database.
			GameObject mst = Kit.Obj("DBManagerBasicMst");
			mst.AddComponent<DBManagerBasicMst>();
			SimpleSQL.SimpleSQLManager mstDb = mst.AddComponent<SimpleSQL.SimpleSQLManager>();
			mstDb.databaseFile = "goldfish_mst";
			mstDb.overwriteIfExists = true;
			mst.AddComponent<ORMAccessMst>().dbManager = mstDb;
			GameObject user = Kit.Obj("DBManagerBasic");
			// The player's database file is "goldfish", and overwriteIfExists is left unset for
			// it.
			SimpleSQL.SimpleSQLManager userDb = user.AddComponent<SimpleSQL.SimpleSQLManager>();
			userDb.databaseFile = "goldfish";
			user.AddComponent<ORMAccess>().dbManager = userDb;
		}

		// The persistent boot manager (server login, language, purchase, ads), the session timer and the server settings.
		private static void Boot()
		{
			// All three boot components share the MainManager object.
			GameObject manager = Kit.Obj("MainManager");
			manager.AddComponent<MainManager>();
			manager.AddComponent<LoginTimer>();
			manager.AddComponent<ServerKeyGet>();
		}

		private static void Game()
		{
			// Pond must run first: Ui finds its "Fish Help" object, and MetaScreens looks up its
			// GoldFishManager, Dog and tutorial button.
			Pond();
			Options();
			UpdatePrompt();
			Ui();
			Platform.Offerwall();
			Platform.Interstitial();
			MetaScreens();
		}

		// The options dialog (ConfigManager): dog name, user key, sound and the five notification toggles.
		private static void Options()
		{
			Kit.Obj<ConfigManager>("Config", Kit.UI()); // always active: applies the saved sound switch at load
			// A second ConfigManager, on the dialog and switched off until OptionButton sends it
			// Open; Off<ConfigManager>() hands back the component.
			ConfigManager config = Kit.Obj<ConfigManager>("ConfigDialog", Kit.UI()).Off<ConfigManager>();
			GameObject dialog = config.gameObject;
			dialog.AddComponent<DialogOpenClose>();
			MessageButton("OptionButton", Kit.UI(), dialog, "Open");
			MessageButton("OptionCloseButton", dialog, dialog, "Tap");
			config.Set("uiInput", Kit.Obj<UIInput>("DogNameInput", dialog));
			config.Set("uiInputUILabel", Kit.Label("DogNameUILabel", dialog));
			// DogNameSetButton sends "DogNameSetButton" to the dialog, and its NameButtonEffect
			// child starts inactive.
			config.Set("nameButtonEffect", Kit.Obj("NameButtonEffect", MessageButton("DogNameSetButton", dialog, config.gameObject, "DogNameSetButton")).Off());
			config.Set("generateIdUILabel", Kit.Label("GenerateIdUILabel", dialog));
			config.Set("soundUISprite", MessageButton("SoundButton", dialog, config.gameObject, "ConfigButtonSoundChange").AddComponent<UISprite>());
			config.Set("onSprite", Kit.Art("config_sound_on")).Set("offSprite", Kit.Art("config_sound_off"));
			// notices and methods pair up by index: each of the five toggle buttons is named after
			// its method and sends that method, and its notice mark is a child that starts off.
			string[] notices = { "fishFoodNotice", "fishDogLoveNotice", "fishFishGrowthNotice", "aquariumFishNotice", "aquariumSellNotice" };
			string[] methods = { "ConfigButtonPushNotice", "ConfigButtonDogLovePushNotice", "ConfigButtonFishGrowthPushNotice", "ConfigButtonAquariumFishPushNotice", "ConfigButtonAquariumSellPushNotice" };
			for (int i = 0; i < notices.Length; i++)
				config.Set(notices[i], Kit.Obj(notices[i], MessageButton(methods[i], dialog, config.gameObject, methods[i])).Off());
		}

		// The update prompt (MarketInduction), shown when the server's settings ask for a newer version.
		private static void UpdatePrompt()
		{
			MarketInduction market = Kit.Obj<MarketInduction>("MarketInduction", Kit.UI());
			// The dialog starts closed under MarketInduction, and dialogObject refers to it.
			GameObject dialog = Kit.Obj("MarketDialog", market.gameObject).Off();
			dialog.AddComponent<DialogOpenClose>();
			MessageButton("MarketYesButton", dialog, market.gameObject, "YesButton");
			// The No button is the one stored as closeButton; the Yes button is only wired to send
			// YesButton.
			market.Set("dialogObject", dialog).Set("closeButton", MessageButton("MarketNoButton", dialog, market.gameObject, "NoButton"));
		}

		// An NGUI button whose click sends METHOD to TARGET (the project's TouchMessage).
		private static GameObject MessageButton(string name, GameObject parent, GameObject target, string method)
		{
			TouchMessage touch = Kit.Obj<TouchMessage>(name, parent);
			// The send's third value is null here, while the four-argument Button below passes "".
			touch.sendObjects = new System.Collections.Generic.List<TouchMessage.SendObject> { new TouchMessage.SendObject(target, method, null) };
			return touch.gameObject;
		}

		// The small UI scripts of the title and pond screens: language, sound button, fade and reset, links, help, effects.
		private static void Ui()
		{
			GameObject ui = Kit.Obj("TitleUI", Kit.UI());
			// Pond, run just before in Game, already adds a ScreenFadeManager under "Screen Fade",
			// so this fallback object is made only when FindObjectOfType finds none.
			if (Object.FindObjectOfType<ScreenFadeManager>() == null)
				Kit.Obj<ScreenFadeManager>("ScreenFadeManager").Set("fadeUISprite", Kit.Sprite("Fade", ui, "white").Off());

			// Positions are local to TitleUI, e.g. (200, 400) for the language button, with a
			// 100×50 box for clicks.
			UISprite lang = Kit.Sprite("LanguageButton", ui, "", 200f, 400f);
			lang.gameObject.Box(100f, 50f);
			// LocalizeData swaps the button between the jp and us sprites; a click sends
			// ChangeLanguageButton to the button itself and plays SeAllButton.
			lang.gameObject.AddComponent<LocalizeData>().Set("localizeUISprite", lang).Set("spriteJp", Kit.Art("btn_language_jp")).Set("spriteUs", Kit.Art("btn_language_us"));
			Touch(lang.gameObject, lang.gameObject, "ChangeLanguageButton");
			lang.gameObject.AddComponent<AudioPlayer>().Set("audio", global::Audio.SeAllButton);
			UILabel label = Kit.Label("LanguageLabel", ui, "", 0f, 400f);
			// The label shows 日本語 or English and resizes to 120×40 or 160×40 to match.
			label.gameObject.AddComponent<LocalizeText>().Set("targetUILabel", label).Set("jpString", "日本語").Set("usString", "English");
			label.gameObject.AddComponent<LocalizeUILabelWidget>().Set("uiLabel", label).Set("jpSize", new Cross.Point { x = 120, y = 40 }).Set("usSize", new Cross.Point { x = 160, y = 40 });
			UISprite logo = Kit.Sprite("TitleLogo", ui, "", 0f, 200f);
			logo.gameObject.AddComponent<LocalizeUISprite>().Set("targetUISprite", logo).Set("jpSprite", Kit.Art("title_logo_jp")).Set("usSprite", Kit.Art("title_logo_us"));
			// A uGUI Text whose UGUILocalization holds both language strings, next to the NGUI
			// labels above.
			Kit.Obj<UnityEngine.UI.Text>("DeviceLanguageText", ui, 0f, 150f).gameObject.AddComponent<UGUILocalization>().Set("jp", "金魚すくい").Set("us", "Gold Fish");

			Kit.Obj<ResetButton>("ResetButton", ui, -200f, 400f).gameObject.Box(100f, 50f);
			// The review button opens the goldfish market page through its own Open method.
			OpenUrl review = Kit.Obj<OpenUrl>("ReviewButton", ui, -200f, -400f).Set("url", "market://details?id=com.obveza.goldfish");
			Touch(review.gameObject, review.gameObject, "Open");
			// Find expects the "Fish Help" object that Pond builds under Kit.UI(); if it is
			// absent, .gameObject on the null result throws and the rest of the scene is not
			// built.
			Touch(Kit.Obj("HelpButton", ui, 200f, -400f), Kit.UI().transform.Find("Fish Help").gameObject, "Open");
			ObjectSetActive picture = Kit.Sprite("Picture", ui, "picture", 0f, -200f).gameObject.AddComponent<ObjectSetActive>().Set("active", false);
			Host.LeaveEmpty(picture, "target");
			// PlatFomeHidden gets both store badges as children: GooglePlay as androi_obj and
			// AppStore as iOS_obj.
			PlatFomeHidden store = Kit.Obj<PlatFomeHidden>("StoreBadge", ui, 0f, -450f);
			store.androi_obj = Kit.Sprite("GooglePlay", store.gameObject, "google_play").gameObject;
			store.iOS_obj = Kit.Sprite("AppStore", store.gameObject, "app_store").gameObject;

			// The egg effect starts inactive; EggButton sends it AnimationNext.
			GameObject egg = Kit.Sprite("NewEggEffect", ui).gameObject.Off();
			Animator anim = egg.AddComponent<Animator>();
			anim.runtimeAnimatorController = new RuntimeAnimatorController { name = "new_egg" };
			// Two frames, new_egg_0 and new_egg_1, as Kit.List counts from 0 (compare Ranks'
			// "SABC"[i] with four items).
			egg.AddComponent<AnimationChangeSprite>().Set("spriteList", Kit.List(2, i => Kit.Art("new_egg_" + i)));
			// The same Animator is shared by SeAnimationEnd, as firstTutaAnim, and by
			// AnimationActiveFalseToObject.
			egg.AddComponent<SeAnimationEnd>().Set("audio", global::Audio.se_new_egg).Set("firstTutaAnim", anim);
			egg.AddComponent<AnimationActiveFalseToObject>().anim = anim;
			egg.AddComponent<Renderer>();
			egg.AddComponent<DisableMaterials>();
			Touch(Kit.Obj("EggButton", ui, -200f, 0f), egg, "AnimationNext");
			UnityEngine.UI.Image drip = Kit.Obj<UnityEngine.UI.Image>("Drip", ui, 250f, 300f);
			// Three drip frames, drip_0 to drip_2, with timings of 0.5 and 1, plus an inactive
			// Drop sprite as the template it generates from.
			drip.gameObject.AddComponent<ImageChangeCustom>().Set("image", drip).Set("motionList", Kit.List(3, i => Kit.Art("drip_" + i)))
				.Set("generateObject", Kit.Sprite("Drop", ui, "drop").gameObject.Off()).Set("firstTime", 0.5f).Set("finalTime", 1f);
			UnityEngine.UI.Image bubbles = Kit.Obj<UnityEngine.UI.Image>("Bubbles", ui, -250f, 300f);
			bubbles.gameObject.AddComponent<ImageChangeCustomB>().Set("image", bubbles).Set("motionList", Kit.List(2, i => Kit.Art("bubble_" + i)));
		}

		// The project's NGUI button (TouchMessage) on BUTTON: a click sends METHOD to TARGET.
		private static void Touch(GameObject button, GameObject target, string method)
		{
			// Unlike MessageButton, this puts the TouchMessage on an object that already exists
			// rather than creating one.
			button.AddComponent<TouchMessage>().sendObjects = new System.Collections.Generic.List<TouchMessage.SendObject> { new TouchMessage.SendObject(target, method, null) };
		}

		// The pond: camera, UI root, GoldFishManager with its fish, dog, cat, decorations, shop, labels and helpers.
		// NGUI's UI root scales its pixels to the camera (2/1136 a pixel), so screen point = local point + (320, 568).
		private static void Pond()
		{
			Camera cam = Kit.Camera("Main Camera", 1f);
			UIRoot root = Kit.Obj<UIRoot>("UI Root");
			// Example: the coin label at local (200, 520) lands on screen at (520, 1088), which is
			// where a tap command would hit it.
			root.transform.localScale = Vector3.one * (2f / 1136f);
			GameObject ui = root.gameObject;
			// The name starts with "3 " and holds spaces, so a send command must quote it, as the
			// example in Program.Split does.
			GoldFishManager manager = Kit.Obj<GoldFishManager>("3 GoldFish Manager", ui);
			GameObject pond = Kit.Obj("Pond", ui, 0f, -200f);
			GameObject yard = Kit.Obj("Yard", ui, 0f, 250f);

			// The fish template is inactive, with an 80×60 collider and a reference back to the
			// manager.
			Fish fish = Kit.Obj<Fish>("Fish", pond).Off();
			fish.uiSprite = fish.gameObject.AddComponent<UISprite>();
			fish.Set("goldFishManager", manager).Set("boxCollider", fish.gameObject.Box(80f, 60f));
			for (int i = 1; i <= 4; i++)
			{
				// Walls 1 to 4 sit at (0, 125), (180, 0), (0, -125) and (-180, 0) inside the pond,
				// and each one's vec is its number.
				PondWall wall = Kit.Obj<PondWall>("Pond Wall " + i, pond, i == 2 ? 180f : i == 4 ? -180f : 0f, i == 1 ? 125f : i == 3 ? -125f : 0f).Set("vec", i);
				// Odd walls run across at 400×20; even walls run up and down at 20×260.
				wall.gameObject.Box(i % 2 == 1 ? 400f : 20f, i % 2 == 1 ? 20f : 260f, true);
				// Kinematic bodies keep the walls in place while their colliders still take part
				// in collisions.
				wall.gameObject.AddComponent<Rigidbody>().isKinematic = true;
			}
			UILabel coin = Kit.Label("Coin Label", ui, "0", 200f, 520f);
			// The catch dummy starts hidden and targets the coin label's object.
			UISprite dummy = Kit.Sprite("Catch Dummy Fish", pond).Off<UISprite>();
			dummy.gameObject.AddComponent<CatchDummyFish>().Set("targetObject", coin.gameObject);

			Dog dog = Kit.Obj<Dog>("Dog", yard);
			dog.gameObject.Box(120f, 100f);
			// Eleven dog frames, dog_0 to dog_10, all inactive; motionSpriteList holds each
			// frame's UISprite in the same order.
			dog.motionList = Kit.List(11, i => Kit.Sprite("Dog Motion " + i, dog.gameObject, "dog_" + i).gameObject.Off());
			dog.motionSpriteList = dog.motionList.ConvertAll(m => m.GetComponent<UISprite>());
			GameObject food = Kit.Obj("Dog Food", yard, -160f, 0f);
			// The food is set back to z -5 after creation, apart in depth from the 640×300 button
			// at z 20 that covers the yard.
			food.transform.localPosition = new Vector3(-160f, 0f, -5f);
			food.Box(80f, 60f);
			Kit.Obj("DogDush Button", yard).Box(640f, 300f).transform.localPosition = new Vector3(0f, 0f, 20f);
			Cat cat = Kit.Obj<Cat>("Cat", ui).Set("goldFishManager", manager);
			cat.motionList = Kit.List(7, i => Kit.Sprite("Cat Motion " + i, cat.gameObject, "cat_" + i).gameObject.Off());
			cat.motionSpriteList = cat.motionList.ConvertAll(m => m.GetComponent<UISprite>());
			// The dog is wired only now, once the cat it refers to exists.
			dog.Set("goldFishManager", manager).Set("cat", cat).Set("foodGameObject", food);
			GameObject gauge = Kit.Obj("Dog Love Gauge", ui);

			DecorationItem decoration = Kit.Obj<DecorationItem>("Decoration", pond).Off<DecorationItem>().Set("goldFishManager", manager);
			decoration.uiSprite = decoration.gameObject.AddComponent<UISprite>();
			decoration.gameObject.Box(80f, 80f);
			ExDecorationItem exDecoration = Kit.Obj<ExDecorationItem>("Ex Decoration", pond).Off<ExDecorationItem>().Set("goldFishManager", manager);
			exDecoration.uiSprite = exDecoration.gameObject.AddComponent<UISprite>();
			exDecoration.gameObject.Box(80f, 80f);

			// The tutorial starts off; its first step is a naming page with its own ConfigManager
			// and input, followed by three pages that each start off.
			TutorialManager tutorial = Kit.Obj<TutorialManager>("Tutorial", ui).Off<TutorialManager>();
			ConfigManager naming = Kit.Obj<ConfigManager>("Dog Name Page", tutorial.gameObject);
			UIInput input = Kit.Obj<UIInput>("Dog Name Input", naming.gameObject);
			input.label = Kit.Label("Dog Name Input Label", input.gameObject);
			naming.Set("uiInput", input).Set("uiInputUILabel", Kit.Label("Dog Name Label", naming.gameObject));
			var steps = new List<GameObject> { naming.gameObject };
			foreach (string step in new[] { "TutorialEnd", "TutorialMedicine", "TutorialFinish" })
			{
				GameObject page = Kit.Obj(step + " Page", tutorial.gameObject).Off();
				// With six arguments this resolves to the second Button overload: a click sends
				// the step name to the manager, then NextButton to the tutorial.
				Button(step + " Button", page, manager.gameObject, step, tutorial.gameObject, "NextButton");
				steps.Add(page);
			}
			// The list order decides the step order: naming, then End, Medicine and Finish.
			tutorial.Set("tutorialObjectList", steps);

			// the food dialog: its buttons give food 1, 2, 3
			GameObject foodDialog = Kit.Obj("Fish Food Dialog", ui).Off();
			// The food dialog starts off and opens only through "Fish Food Button".
			foodDialog.AddComponent<DialogOpenClose>();
			// Each UIButton calls FishFoodSetButton with its own number, 1 to 3.
			for (int i = 1; i <= 3; i++)
				Kit.Obj<UIButton>("Food " + i, foodDialog).onClick.Add(new EventDelegate(manager, "FishFoodSetButton", i));
			MessageButton("Fish Food Button", ui, foodDialog, "Open");

			// cam is a public field; the other members go through Set, as the chain below shows.
			manager.cam = cam;
			manager.Set("uiRoot", root).Set("fishOriginal", fish).Set("coinUILabel", coin).Set("catchDummyFish", dummy)
				.Set("fishEggButton", MessageButton("Egg Button", ui, manager.gameObject, "EggGenerateButton").Off()).Set("fishFoodDialog", foodDialog)
				.Set("dog", dog).Set("cat", cat).Set("dogLoveGaugeUISprite", Kit.Sprite("Dog Love", gauge))
				.Set("dogFoodUISprite", Kit.Sprite("Dog Food Sprite", food))
				.Set("dogFoodSpriteList", Kit.List(3, i => Kit.Art("dog_food_" + i)))
				.Set("decorationItemOriginal", decoration).Set("exDecorationItemOriginal", exDecoration)
				.Set("tutorialManager", tutorial);

			// The shops need the manager and dog that already exist at this point.
			Shops(ui, manager, dog);

			FishHelpManager help = Kit.Obj<FishHelpManager>("Fish Help", ui).Off<FishHelpManager>();
			UISprite next = Kit.Sprite("Next Button", help.gameObject), back = Kit.Sprite("Back Button", help.gameObject);
			Touch(next.gameObject, help.gameObject, "NextButton");
			Touch(back.gameObject, help.gameObject, "BackButton");
			// Three help pages named 1 to 3; Next and Back send NextButton and BackButton to the
			// help object.
			help.Set("pageObjectList", Kit.List(3, i => Kit.Obj("Help Page " + (i + 1), help.gameObject)))
				.Set("nextButton", next).Set("backButton", back);
			Kit.Obj<LoadingManager>("Loading", ui).Set("fadeAllUISprite", Kit.Sprite("Fade All", ui).Off<UISprite>());
			Kit.Obj<ScreenFadeManager>("Screen Fade", ui).Set("fadeUISprite", Kit.Sprite("Fade", ui).Off<UISprite>());
		}

		// The shops: house, water filter and pump (categories 6, 7, 8), decorations and EX decorations (9, 30) with
		// their tabs, each a list cloned from its item template; a button opens each dialog.
		private static void Shops(GameObject ui, GoldFishManager manager, Dog dog)
		{
			// The placement shop holds three lists, one each for house, filter and pump, plus its
			// own coin label.
			GameObject items = Kit.Obj("Placement Shop", ui).Off();
			items.AddComponent<DialogOpenClose>();
			UILabel placementCoin = Kit.Label("Placement Coin", items);
			placementCoin.gameObject.AddComponent<HaveCoinUILabelSet>().Set("uILabel", placementCoin);
			ShopList(items, manager, dog, 6, "House");
			ShopList(items, manager, dog, 7, "Filter");
			ShopList(items, manager, dog, 8, "Pump");
			ShopButton(ui, manager, "Placement Shop Button", items);

			GameObject decorations = Kit.Obj("Decoration Shop", ui).Off();
			decorations.AddComponent<DialogOpenClose>();
			UILabel coin = Kit.Label("Decoration Coin", decorations);
			coin.gameObject.AddComponent<HaveCoinUILabelSet>().Set("uILabel", coin);
			UILabel asset1 = Kit.Label("Asset1 Label", decorations);
			asset1.gameObject.AddComponent<HaveAsset1UILabelSet>().Set("uILabel", asset1);
			UILabel asset2 = Kit.Label("Asset2 Label", decorations);
			asset2.gameObject.AddComponent<HaveAsset2UILabelSet>().Set("uILabel", asset2);
			// DecorationShopChange switches between the plain list and the EX list through their
			// tab sprites.
			decorations.AddComponent<DecorationShopChange>()
				.Set("noDecorationPlacement", ShopList(decorations, manager, dog, 9, "Decoration"))
				.Set("exDecorationPlacement", ShopList(decorations, manager, dog, 30, "Ex Decoration"))
				.Set("noTabUISprite", Kit.Sprite("Decoration Tab", decorations)).Set("exTabUISprite", Kit.Sprite("Ex Decoration Tab", decorations));
			ShopButton(ui, manager, "Decoration Shop Button", decorations);
		}

		private static GameObject ShopList(GameObject dialog, GoldFishManager manager, Dog dog, int category, string name)
		{
			// ShopList returns the panel, so DecorationShopChange can take the lists directly.
			GameObject panel = Kit.Obj(name + " Placement", dialog);
			PlacementShopItemManager list = panel.AddComponent<PlacementShopItemManager>();
			list.categoryType = category;
			// The item template sits at (0, 200) in the panel; its Buy, Set and Remove buttons
			// send messages to the item itself.
			PlacementShopItem item = Kit.Obj<PlacementShopItem>(name + " Shop Item", panel, 0f, 200f).Set("placementShopItemManager", list);
			GameObject go = item.gameObject;
			item.myItems = Kit.Obj("My Items", go);
			item.buttonBuy = MessageButton("Buy Button", go, go, "BuyButton");
			item.buttonSet = MessageButton("Set Button", go, go, "SetButton");
			item.buttonRemove = MessageButton("Remove Button", go, go, "RemoveButton");
			item.coinUILabel = Kit.Label("Price", Kit.Obj("Price Frame", go));
			item.keyUILabel = Kit.Label("Key", Kit.Obj("Key Frame", go));
			item.lockGameObject = Kit.Obj("Lock", go);
			item.useCheck = Kit.Obj("Use Check", go);
			item.pictureUISprite = Kit.Sprite("Picture", go);
			item.nameUILabel = Kit.Label("Name", go);
			item.setUILabel = Kit.Obj("Set Label", go);
			list.Set("goldFishManager", manager).Set("placementShopItem", item).Set("dog", dog);
			// Only the house list (category 6) gets the 18 dog frames dog1_1 to dog1_18.
			if (category == 6) list.Set("dogMotionSpriteList", Kit.List(18, i => Kit.Art("dog1_" + (i + 1))));
			return panel;
		}

		private static void ShopButton(GameObject ui, GoldFishManager manager, string name, GameObject dialog)
		{
			// The sends go in list order: the dialog's Open first, then the manager's
			// ShopDialogButton.
			Kit.Obj<TouchMessage>(name, ui).sendObjects = new System.Collections.Generic.List<TouchMessage.SendObject>
			{
				new TouchMessage.SendObject(dialog, "Open", null),
				new TouchMessage.SendObject(manager.gameObject, "ShopDialogButton", null),
			};
		}

		// the pond's meta screens: achievements, roulette, diamond shop, login bonus, ranking, contact, review, notifications
		private static void MetaScreens()
		{
			GameObject ui = Kit.Obj("Meta UI", Kit.UI());
			// When Pond has run, this finds its manager; if not, Achievements stops after building
			// its dialogs.
			GoldFishManager gm = Object.FindObjectOfType<GoldFishManager>();
			Achievements(ui, gm);
			Roulette(ui);
			DiamondShop(ui);
			LoginBonus(ui);
			Ranking(ui);
			Kit.Obj<Cross.Android.Notification>("Notification", ui);
			Kit.Obj<NotificationController>("Notification Controller", ui);
			Kit.Obj<Cross.Android.AlertDialog>("Alert Dialog", ui);
			Contact(ui);
		}

		// the project's button (TouchMessage): shows TARGET and sends it METHOD
		private static GameObject Button(string name, GameObject parent, GameObject target, string method)
		{
			TouchMessage t = Kit.Obj<TouchMessage>(name, parent);
			t.gameObject.Box(100f, 60f);
			t.playSound = false;
			t.sendObjects = new System.Collections.Generic.List<TouchMessage.SendObject> { new TouchMessage.SendObject(target, method, "") };
			return t.gameObject;
		}

		private static FishAchieve AchieveRow(GameObject parent)
		{
			// A single row template placed under the dialog's "List" object.
			FishAchieve row = Kit.Obj<FishAchieve>("Achieve Item", parent);
			row.Set("trophyImage", Kit.Sprite("Trophy", row.gameObject)).Set("titleUILabel", Kit.Label("Title", row.gameObject))
				.Set("numUILabel", Kit.Label("Num", row.gameObject)).Set("giftUISprite", Kit.Sprite("Gift", row.gameObject))
				.Set("giftNumUILabel", Kit.Label("Gift Num", row.gameObject)).Set("releaseGameObject", Kit.Obj("Clear", row.gameObject));
			return row;
		}

		private static void AchieveDialog(MonoBehaviour manager, GameObject ui, string name, string[] gifts)
		{
			GameObject get = Kit.Obj(name + " Get Dialog", ui).Off();
			// The number of gift sprites follows the names passed in: 7 for plain achievements and
			// 15 for EX.
			manager.Set("fishAchieve", AchieveRow(Kit.Obj("List", manager.gameObject)))
				.Set("giftSpriteList", Kit.List(gifts.Length, i => Kit.Art(gifts[i])))
				.Set("achieveGetDialog", get).Set("achieveGetTitleUILabel", Kit.Label("Title", get))
				.Set("achieveGetItemUISprite", Kit.Sprite("Gift", get)).Set("achieveGetNumUILabel", Kit.Label("Num", get));
			// DialogOpenClose goes on the manager's own object, so the button's Open reaches it
			// there.
			manager.gameObject.AddComponent<DialogOpenClose>();
			Button(name + " Button", ui, manager.gameObject, "Open");
		}

		private static void Achievements(GameObject ui, GoldFishManager gm)
		{
			FishAchieveManager fish = Kit.Obj<FishAchieveManager>("Achieve Dialog", ui).Off();
			AchieveDialog(fish, ui, "Achieve", new[] { "coin_image", "item_1", "item_2", "item_3", "item_4", "sheep", "diamond_1" });
			ExAchieveManager ex = Kit.Obj<ExAchieveManager>("Ex Achieve Dialog", ui).Off();
			AchieveDialog(ex, ui, "Ex Achieve", new[] { "coin_image", "item_1", "item_2", "item_3", "item_4", "sheep", "item_5", "item_6",
				"assets_2", "assets_1", "ex_deco_1", "ex_deco_2", "ex_deco_3", "ex_deco_4", "ex_deco_5" });
			// With no pond manager, the cross-links below are skipped and the dialogs stay
			// unwired.
			if (gm == null) return;
			fish.Set("goldFishManager", gm);
			gm.Set("fishAchieveManager", fish).Set("exAchieveManager", ex);
			Object.FindObjectOfType<Dog>().Set("fishAchieveManager", fish);
			// The true argument also reaches shop lists inside the closed shop dialogs.
			foreach (PlacementShopItemManager shop in Kit.UI().GetComponentsInChildren<PlacementShopItemManager>(true)) shop.Set("fishAchieveManager", fish);
		}

		private static void Roulette(GameObject ui)
		{
			RouletteManager r = Kit.Obj<RouletteManager>("Roulette Manager", ui);
			// The wheel starts off and is stored as activeFalseObject, while the filter and back
			// panels also start hidden.
			GameObject wheel = Kit.Obj("Roulette", ui).Off();
			r.activeFalseObject = wheel;
			r.fillterPanelObject = Kit.Obj("Roulette Filter", ui).Off();
			r.backFilter = Kit.Obj("Roulette Back", ui).Off();
			r.board = Kit.Obj("Board", wheel);
			// The prize cell template starts off under the board, which RouletteManager reads as
			// targetBase.
			RouletteTarget target = Kit.Obj<RouletteTarget>("Target", r.board).Off();
			target.itemObject = Kit.Obj("Item", target.gameObject);
			target.itemSprite = Kit.Sprite("Item Sprite", target.itemObject);
			target.itemNum = Kit.Label("Item Num", target.itemObject);
			target.frameSprite = Kit.Obj<UI2DSprite>("Frame", target.gameObject);
			r.targetBase = target;
			r.finger = Kit.Sprite("Finger", wheel, "finger", 0f, 220f);
			GameObject start = Kit.Obj("Roulette Start Button", wheel);
			// The start button keeps its 100×100 box as startButtonCollider; the spin button made
			// as its child sends CatStart.
			r.startButtonCollider = start.Box(100f, 100f);
			r.baloon = Kit.Obj("Baloon", wheel);
			r.getItemWindow = Kit.Obj("Roulette Get Window", wheel);
			r.getItemSprite = Kit.Sprite("Prize Sprite", r.getItemWindow);
			r.getItemNumLabel = Kit.Label("Prize Label", r.getItemWindow);
			GameObject buttonParent = Kit.Obj("Roulette Button Parent", ui);
			r.rouletteButtonObject = Kit.Obj("Roulette Button", buttonParent);
			Button("Roulette Video Button", r.rouletteButtonObject, r.gameObject, "VideoShow");
			Button("Roulette Spin Button", start, r.gameObject, "CatStart");
			r.Set("rouletteButtonParent", buttonParent).Set("videoDialog", Kit.Obj("Roulette Video Dialog", ui).Off())
				.Set("videoRestNumUILabel", Kit.Label("Roulette Rest", r.rouletteButtonObject))
				.Set("videoShowMessageUILabel", Kit.Label("Roulette Message", r.rouletteButtonObject));
		}

		private static void DiamondShop(GameObject ui)
		{
			GameObject shop = Kit.Obj("Diamond Shop", ui).Off();
			shop.AddComponent<DialogOpenClose>();
			DiamondShopManager m = shop.AddComponent<DiamondShopManager>();
			Kit.Obj<DiamondTextSet>("Diamond Num", shop).Set("uILabel", Kit.Label("Diamonds", shop));
			Kit.Obj<HaveCoinUILabelSet>("Coin Num", shop).Set("uILabel", Kit.Label("Coins", shop));
			// The confirmation dialog sits beside the shop under ui rather than inside it.
			DiamondUseDialog use = Kit.Obj<DiamondUseDialog>("Diamond Use Dialog", ui).Off();
			use.gameObject.AddComponent<DialogOpenClose>();
			use.Set("useUILabel", Kit.Label("Use", use.gameObject)).Set("getUILabel", Kit.Label("Get", use.gameObject))
				.Set("getItemUISprite", Kit.Sprite("Get Item", use.gameObject))
				.Set("spriteList", Kit.List(20, i => Kit.Art(((DiamondShopManager.DetailType)i).ToString())));
			Button("Diamond Shop Button", ui, shop, "Open");
			// Yes sends UseConfirmButton to the shop object, where DiamondShopManager sits.
			Button("Diamond Use Yes", use.gameObject, shop, "UseConfirmButton");
			m.Set("diamondUseDialog", use).Set("diamondNotEnumDialog", Kit.Obj("Diamond Not Enough Dialog", ui).Off())
				.Set("successDialog", Kit.Obj("Diamond Success Dialog", ui).Off());
			for (int i = 0; i < 20; i++)
			{
				DiamondShopManager.DetailType dt = (DiamondShopManager.DetailType)i;
				// One button for each detail type, spaced 100 apart downward: type 3, for example,
				// sits at y -300.
				Kit.Obj<DiamondUseButton>("Diamond " + dt, shop, 0f, -100f * i).Set("diamondShopManager", m).detailType = dt;
			}
		}

		private static void LoginBonus(GameObject ui)
		{
			LoginBonusManager m = Kit.Obj<LoginBonusManager>("Login Bonus Manager", ui);
			GameObject dialog = Kit.Obj("Login Bonus Dialog", ui).Off();
			var icons = new LoginBonusIcon[7];
			var parents = new GameObject[7];
			for (int i = 0; i < 7; i++)
			{
				// Days 1 to 7 sit at x -240, -160 and so on up to 240, 80 apart.
				parents[i] = Kit.Obj("Day " + (i + 1), dialog, -240f + 80f * i);
				icons[i] = Kit.Obj<LoginBonusIcon>("Egg", parents[i]);
				icons[i].egg1 = Kit.Obj("egg1", icons[i].gameObject);
				// Each icon starts on egg1, with egg2 and egg3 off.
				icons[i].egg2 = Kit.Obj("egg2", icons[i].gameObject).Off();
				icons[i].egg3 = Kit.Obj("egg3", icons[i].gameObject).Off();
				// This adds to the manager's existing label and sprite lists rather than replacing
				// them.
				m.numUILabelList.Add(Kit.Label("Num", parents[i]));
				m.giftUISpriteList.Add(Kit.Sprite("Gift", parents[i]));
			}
			// Six gift sprites named after GiftType values 0 to 5.
			m.giftSpriteList = Kit.List(6, i => Kit.Art(((LoginBonusManager.GiftType)i).ToString()));
			m.Set("LoginBonusDialog", dialog).Set("bonusCoin", icons).Set("coinParent", parents)
				.Set("totalUILabel", Kit.Label("Total", dialog)).Set("continuousUILabel", Kit.Label("Continuous", dialog))
				.Set("coinGetUILabel", Kit.Label("Get", dialog));
			Button("Debug Login Button", ui, m.gameObject, "DebugLogin");
			// The path names the finish button built in Pond; the added send runs after that
			// button's two sends, so TutorialLogin follows NextButton.
			Kit.UI().transform.Find("Tutorial/TutorialFinish Page/TutorialFinish Button").GetComponent<TouchMessage>().sendObjects.Add(new TouchMessage.SendObject(m.gameObject, "TutorialLogin", null));
		}

		private static void Ranking(GameObject ui)
		{
			GameObject dialog = Kit.Obj("Ranking Dialog", ui).Off();
			dialog.AddComponent<DialogOpenClose>();
			RankingManager m = dialog.AddComponent<RankingManager>();
			GameObject list = Kit.Obj("Ranking List", dialog);
			Button("Ranking Button", ui, dialog, "Open");
			// Each tab button sends its own name to the dialog that holds RankingManager.
			foreach (string b in new[] { "FishButton", "DogButton", "DailyButton", "WeekButton", "TotalButton" })
				Button("Ranking " + b, dialog, dialog, b);
			// A single row template under the scroll list, with its labels on the Row child.
			RankingItem item = Kit.Obj<RankingItem>("Ranking Item", list);
			item.itemChild = Kit.Obj("Row", item.gameObject);
			item.Set("numberUILabel", Kit.Label("Rank", item.itemChild)).Set("scoreUILabel", Kit.Label("Score", item.itemChild))
				.Set("nameUILabel", Kit.Label("Name", item.itemChild)).Set("countryUILabel", Kit.Label("Country", item.itemChild));
			m.Set("uIScrollView", list.AddComponent<UIScrollView>()).Set("rankingItem", item)
				.Set("nowLoadingUILabel", Kit.Label("Now Loading", dialog, "Now Loading"))
				.Set("userYourNameUILabel", Kit.Label("Your Name", dialog)).Set("userYourNumberUILabel", Kit.Label("Your Rank", dialog))
				.Set("userYourCountryUILabel", Kit.Label("Your Country", dialog)).Set("userScoreUILabel", Kit.Label("Your Score", dialog));
		}

		private static void Contact(GameObject ui)
		{
			GameObject dialog = Kit.Obj("Contact Dialog", ui).Off();
			dialog.AddComponent<DialogOpenClose>();
			ContactManager m = dialog.AddComponent<ContactManager>();
			UIInput input = Kit.Obj<UIInput>("Input_Gmail", dialog);
			input.label = Kit.Label("Label_Gmail", input.gameObject);
			m.Set("popupList", Kit.Obj<UIPopupList>("Popup_List", dialog)).Set("gmailInput", input).Set("gmailLabel", input.label)
				.Set("popupLabel", Kit.Label("Label_Popup", dialog)).Set("desLabel", Kit.Label("Label_Des", dialog))
				.Set("errorLabel", Kit.Label("Label_Error", dialog)).Set("yesCollider", Button("Button_Yes", dialog, dialog, "OpenMailer").GetComponent<BoxCollider>());
			Button("Contact Button", ui, dialog, "Open");
		}

		/// <summary>
		/// The aquarium scene builds its own camera and UI root and does not reuse any pond
		/// objects.
		/// </summary>
		private static void Aquarium()
		{
			Camera cam = Kit.Camera("Main Camera", 1f);
			GameObject ui = Kit.Obj<UIRoot>("UI Root").gameObject;
			AquariumManager am = Kit.Obj<AquariumManager>("Aquarium Manager", ui);
			Kit.Obj<ScreenFadeManager>("Screen Fade", ui);
			Kit.Obj<LoadingManager>("Loading", ui);
			ExAchieveManager ex = Kit.Obj<ExAchieveManager>("Ex Achieve Dialog", ui).Off();
			// The EX achievement gifts here match the 15 used in the pond.
			AchieveDialog(ex, ui, "Ex Achieve", new[] { "coin_image", "item_1", "item_2", "item_3", "item_4", "sheep", "item_5", "item_6",
				"assets_2", "assets_1", "ex_deco_1", "ex_deco_2", "ex_deco_3", "ex_deco_4", "ex_deco_5" });

			// the tank: the fish template (clones "Fish N") and the decoration template
			GameObject tank = Kit.Obj("Tank", ui);
			// The fish template is inactive; its sprite sits under a Scale child, and the sell
			// mark starts hidden.
			AquariumFish fish = Kit.Obj<AquariumFish>("Fish", tank).Off();
			fish.scaleParent = Kit.Obj("Scale", fish.gameObject);
			fish.uiSprite = Kit.Sprite("Sprite", fish.scaleParent);
			fish.sellParent = Kit.Obj("Sell Mark", fish.gameObject).Off();
			fish.Set("aquariumManager", am);
			ItemAquarium deco = Kit.Obj<ItemAquarium>("Decoration", tank).Off();
			deco.uiSprite = Kit.Sprite("Sprite", deco.gameObject);
			deco.Set("aquariumManager", am);
			am.Set("aquariumFish", fish).Set("decorationItemOriginal", deco).Set("exAchieveManager", ex).Set("cam", cam)
				.Set("notEnoughAsset1Dialog", Kit.Obj<DialogOpenClose>("Not Enough Asset1", ui).Off())
				.Set("notEnoughAsset2Dialog", Kit.Obj<DialogOpenClose>("Not Enough Asset2", ui).Off());

			// what the player has
			UILabel coin = Kit.Label("Coin", ui);
			coin.gameObject.AddComponent<HaveCoinUILabelSet>().Set("uILabel", coin);
			UILabel asset1 = Kit.Label("Asset1", ui);
			asset1.gameObject.AddComponent<HaveAsset1UILabelSet>().Set("uILabel", asset1);
			UILabel asset2 = Kit.Label("Asset2", ui);
			asset2.gameObject.AddComponent<HaveAsset2UILabelSet>().Set("uILabel", asset2);

			// Each Panel starts closed, has an open button on ui and a close button inside it.
			GameObject status = Panel("Status", ui);
			GameObject stall = Panel("Stall", ui);
			GameObject book = Panel("Picture Book", ui);
			AquariumStatus(status, am);
			AquariumStall(stall);
			AquariumBook(book);

			TutorialAquarium tutorial = Kit.Obj<TutorialAquarium>("Tutorial", ui);
			// Fourteen tutorial steps, numbered 1 to 14, each inactive.
			tutorial.Set("tutorialObjectList", Kit.List(14, i => Kit.Obj("Tutorial Step " + (i + 1), tutorial.gameObject).Off()));
		}

		// A closed dialog NAME (DialogOpenClose) under PARENT with its open and close buttons (TouchMessage).
		private static GameObject Panel(string name, GameObject parent)
		{
			GameObject panel = Kit.Obj(name, parent).Off();
			panel.AddComponent<DialogOpenClose>();
			// Both calls pass four arguments, so they use the Button that adds a 100×60 box and
			// mutes the click.
			Button(name + " Button", parent, panel, "Open");
			Button(name + " Close", panel, panel, "Tap");
			return panel;
		}

		// A button NAME that sends METHOD to TARGET (and METHOD2 to TARGET2), as the scene's TouchMessage buttons do.
		private static GameObject Button(string name, GameObject parent, GameObject target, string method, GameObject target2 = null, string method2 = null)
		{
			TouchMessage button = Kit.Obj<TouchMessage>(name, parent);
			button.sendObjects = new List<TouchMessage.SendObject> { new TouchMessage.SendObject(target, method, null) };
			// The second send is added only when target2 is given, and runs after the first.
			if (target2 != null) button.sendObjects.Add(new TouchMessage.SendObject(target2, method2, null));
			return button.gameObject;
		}

		private static List<GameObject> Ranks(GameObject parent)
		{
			// Four inactive markers per call: Rank S, Rank A, Rank B and Rank C.
			return Kit.List(4, i => Kit.Obj("Rank " + "SABC"[i], parent).Off());
		}

		// The status list (StatusManager, its StatusFish template), the fish dialog and the goodbye dialog.
		private static void AquariumStatus(GameObject status, AquariumManager am)
		{
			StatusManager sm = status.AddComponent<StatusManager>();
			StatusFish card = Kit.Obj<StatusFish>("Status Fish", status).Off();
			card.uiSprite = Kit.Sprite("Sprite", card.gameObject);
			card.nameUILabel = Kit.Label("Name", card.gameObject);
			card.Set("aquariumManager", am).Set("statuslManager", sm).Set("rankObjectList", Ranks(card.gameObject));

			// The fish dialog is placed under the status panel's parent, beside it rather than
			// inside it.
			StatusDialogNormanl dialog = Kit.Obj<StatusDialogNormanl>("Status Dialog", status.transform.parent.gameObject).Off();
			GameObject d = dialog.gameObject;
			GameObject sell = Panel("Sell Confirm", d), bye1 = Panel("Goodbye Confirm", d), food = Panel("Food Dialog", d);
			// Panel created "Food Dialog Button" under d, and its Open send is followed by
			// FoodDialogSet to the status dialog.
			d.transform.Find("Food Dialog Button").GetComponent<TouchMessage>().sendObjects.Add(new TouchMessage.SendObject(d, "FoodDialogSet", null));
			d.AddComponent<DialogOpenClose>();
			// Closing sends Tap to the dialog, then StatusDialogCloseButton to the status panel.
			Button("Status Dialog Close", d, d, "Tap", status, "StatusDialogCloseButton");
			Button("Send Sell", sell, d, "SendSellButton");
			Button("Goodbye", bye1, d, "GoodbyeButton");
			dialog.Set("statusManager", sm).Set("aquariumManager", am)
				.Set("fishNameUILabel", Kit.Label("Name", d)).Set("growthGaugeUILabel", Kit.Label("Growth", d))
				.Set("foodGaugeUILabel", Kit.Label("Food", d)).Set("goodbyeGiftUILabel", Kit.Label("Goodbye Price", bye1))
				.Set("sellButton", d.transform.Find("Sell Confirm Button").gameObject).Set("sellMaxMessage", Kit.Obj("Stall Full", d).Off())
				.Set("foodPriceList", Kit.List(2, i => Kit.Label("Food Price " + (i + 1), food)))
				.Set("sellDialog", sell).Set("goodbyeDialog", bye1).Set("rankObjectList", Ranks(d))
				.Set("rankObject2List", Ranks(sell)).Set("rankObject3List", Ranks(bye1))
				.Set("rankObject4List", Ranks(food)).Set("rankObject5List", Ranks(food));

			// The goodbye dialog stays inside the status panel; its OK button sends GoodbyeButton2
			// to the fish dialog, then Tap to close itself.
			GameObject bye = Kit.Obj("Goodbye Dialog", status).Off();
			bye.AddComponent<DialogOpenClose>();
			Button("Goodbye OK", bye, d, "GoodbyeButton2", bye, "Tap");
			Button("Goodbye Check Button", status, status, "GoodByeCheckButton");
			// The button that opens the goodbye dialog starts hidden.
			GameObject open = Button("Goodbye Dialog Open", status, status, "GoodByeDialogSetButton").Off();
			sm.Set("aquariumManager", am).Set("statusFish", card).Set("statusDialogNormal", dialog)
				.Set("goodByeDialog", bye).Set("goodByeDialogOpenButton", open).Set("goodByeSumCoinUILabel", Kit.Label("Sum", bye))
				.Set("goodByeFishNumUILabel", Kit.Label("Count", bye)).Set("aquariumMaxReleaseLabel", Kit.Label("Tank", status))
				.Set("aquariumReleasePriceLabel", Kit.Label("Tank Price", status))
				.Set("goodByeFishList", Kit.List(6, i =>
				{
					// Six goodbye fish templates, numbered 1 to 6, each inactive.
					GoodByeFish g = Kit.Obj<GoodByeFish>("Goodbye Fish " + (i + 1), bye).Off();
					g.uiSprite = Kit.Sprite("Sprite", g.gameObject);
					return g;
				}));
		}

		// The stall: SellManager, its SellFish template (clones "Sell Fish N") and the two sell dialogs.
		private static void AquariumStall(GameObject stall)
		{
			SellManager sell = stall.AddComponent<SellManager>();
			SellFish card = Kit.Obj<SellFish>("Sell Fish", stall).Off();
			card.uiSprite = Kit.Sprite("Sprite", card.gameObject);
			card.nameUILabel = Kit.Label("Name", card.gameObject);
			card.newIcon = Kit.Obj("New", card.gameObject).Off();
			card.Set("sellManager", sell);

			GameObject ui = stall.transform.parent.gameObject;
			// Both sell dialogs sit beside the stall under its parent and start off.
			SellDialogNormal normal = Kit.Obj<SellDialogNormal>("Sell Dialog", ui).Off();
			GameObject n = normal.gameObject;
			normal.Set("sellManager", sell).Set("fishUISprite", Kit.Sprite("Sprite", n)).Set("fishNameUILabel", Kit.Label("Name", n))
				.Set("timeGaugeUISprite", Kit.Sprite("Gauge", n)).Set("timeGaugeUILabel", Kit.Label("Time", n))
				.Set("shortTicketUILabel", Kit.Label("Ticket Price", n)).Set("shortAssetUILabel", Kit.Label("Asset Price", n));
			n.AddComponent<DialogOpenClose>();
			Button("Sell Dialog Close", n, n, "Tap");
			Button("ShortTicketButton", n, n, "ShortTicketButton");
			Button("ShortAssetButton", n, n, "ShortAssetButton");

			SellDialogResult result = Kit.Obj<SellDialogResult>("Sell Result", ui).Off();
			GameObject r = result.gameObject;
			result.Set("sellManager", sell).Set("fishUISprite", Kit.Sprite("Sprite", r)).Set("fishNameUILabel", Kit.Label("Name", r))
				.Set("coinUILabel", Kit.Label("Coin", r)).Set("assetUILabel", Kit.Label("Asset1", r)).Set("asset2UILabel", Kit.Label("Asset2", r));
			// The result's GetButton message goes to the result dialog itself.
			Button("GetButton", r, r, "GetButton");

			sell.Set("sellFish", card).Set("sellDialogNormal", normal).Set("sellDialogResult", result)
				.Set("sellMaxReleaseLabel", Kit.Label("Stall", stall));
		}

		// The picture book: PictureBookManager and its PictureBook template (fish cells).
		private static void AquariumBook(GameObject book)
		{
			PictureBookManager pm = book.AddComponent<PictureBookManager>();
			UIScrollView scroll = Kit.Obj<UIScrollView>("Book Scroll", book);
			// The scroll view gets its own UIPanel.
			scroll.gameObject.AddComponent<UIPanel>();
			// The book cell template is inactive and refers back to PictureBookManager.
			PictureBook cell = Kit.Obj<PictureBook>("Book Fish", scroll.gameObject).Off();
			cell.uiSprite = Kit.Sprite("Sprite", cell.gameObject);
			cell.nameUILabel = Kit.Label("Name", cell.gameObject);
			cell.numberUILabel = Kit.Label("Number", cell.gameObject);
			cell.Set("pictureBookManager", pm);
			GameObject detail = Kit.Obj("Book Detail", book).Off();
			pm.Set("uIScrollView", scroll).Set("pictureBook", cell).Set("detailDialog", detail).Set("detailNameUILabel", Kit.Label("Name", detail))
				.Set("detailGetUILabel", Kit.Label("Caught", detail)).Set("detailAquariumUILabel", Kit.Label("Aquarium", detail));
		}
	}
}
