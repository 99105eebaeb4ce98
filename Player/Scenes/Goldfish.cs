// The goldfish app's scenes, built as Unity would load them from scene files (Main, Title, Game, Aquarium).
using System.Collections.Generic;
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

		private static void Game()
		{
			Pond();
		}

		// The pond: camera, UI root, GoldFishManager with its fish, dog, cat, decorations, shop, labels and helpers.
		// NGUI's UI root scales its pixels to the camera (2/1136 a pixel), so screen point = local point + (320, 568).
		private static void Pond()
		{
			Camera cam = Kit.Camera("Main Camera", 1f);
			UIRoot root = Kit.Obj<UIRoot>("UI Root");
			root.transform.localScale = Vector3.one * (2f / 1136f);
			GameObject ui = root.gameObject;
			GoldFishManager manager = Kit.Obj<GoldFishManager>("3 GoldFish Manager", ui);
			GameObject pond = Kit.Obj("Pond", ui, 0f, -200f);
			GameObject yard = Kit.Obj("Yard", ui, 0f, 250f);

			Fish fish = Kit.Obj<Fish>("Fish", pond).Off();
			fish.uiSprite = fish.gameObject.AddComponent<UISprite>();
			fish.Set("goldFishManager", manager).Set("boxCollider", fish.gameObject.Box(80f, 60f));
			for (int i = 1; i <= 4; i++)
			{
				PondWall wall = Kit.Obj<PondWall>("Pond Wall " + i, pond, i == 2 ? 180f : i == 4 ? -180f : 0f, i == 1 ? 125f : i == 3 ? -125f : 0f).Set("vec", i);
				wall.gameObject.Box(i % 2 == 1 ? 400f : 20f, i % 2 == 1 ? 20f : 260f, true);
				wall.gameObject.AddComponent<Rigidbody>().isKinematic = true;
			}
			UILabel coin = Kit.Label("Coin Label", ui, "0", 200f, 520f);
			UISprite dummy = Kit.Sprite("Catch Dummy Fish", pond).Off<UISprite>();
			dummy.gameObject.AddComponent<CatchDummyFish>().Set("targetObject", coin.gameObject);

			Dog dog = Kit.Obj<Dog>("Dog", yard);
			dog.gameObject.Box(120f, 100f);
			dog.motionList = Kit.List(11, i => Kit.Sprite("Dog Motion " + i, dog.gameObject, "dog_" + i).gameObject.Off());
			dog.motionSpriteList = dog.motionList.ConvertAll(m => m.GetComponent<UISprite>());
			GameObject food = Kit.Obj("Dog Food", yard, -160f, 0f);
			food.transform.localPosition = new Vector3(-160f, 0f, -5f);
			food.Box(80f, 60f);
			Kit.Obj("DogDush Button", yard).Box(640f, 300f).transform.localPosition = new Vector3(0f, 0f, 20f);
			Cat cat = Kit.Obj<Cat>("Cat", ui).Set("goldFishManager", manager);
			cat.motionList = Kit.List(7, i => Kit.Sprite("Cat Motion " + i, cat.gameObject, "cat_" + i).gameObject.Off());
			cat.motionSpriteList = cat.motionList.ConvertAll(m => m.GetComponent<UISprite>());
			dog.Set("goldFishManager", manager).Set("cat", cat).Set("foodGameObject", food);
			GameObject gauge = Kit.Obj("Dog Love Gauge", ui);

			DecorationItem decoration = Kit.Obj<DecorationItem>("Decoration", pond).Off<DecorationItem>().Set("goldFishManager", manager);
			decoration.uiSprite = decoration.gameObject.AddComponent<UISprite>();
			decoration.gameObject.Box(80f, 80f);
			ExDecorationItem exDecoration = Kit.Obj<ExDecorationItem>("Ex Decoration", pond).Off<ExDecorationItem>().Set("goldFishManager", manager);
			exDecoration.uiSprite = exDecoration.gameObject.AddComponent<UISprite>();
			exDecoration.gameObject.Box(80f, 80f);

			TutorialManager tutorial = Kit.Obj<TutorialManager>("Tutorial", ui).Off<TutorialManager>();
			ConfigManager naming = Kit.Obj<ConfigManager>("Dog Name Page", tutorial.gameObject);
			UIInput input = Kit.Obj<UIInput>("Dog Name Input", naming.gameObject);
			input.label = Kit.Label("Dog Name Input Label", input.gameObject);
			naming.Set("uiInput", input).Set("uiInputUILabel", Kit.Label("Dog Name Label", naming.gameObject));

			manager.cam = cam;
			manager.Set("uiRoot", root).Set("fishOriginal", fish).Set("coinUILabel", coin).Set("catchDummyFish", dummy)
				.Set("fishEggButton", Kit.Obj("Egg Button", ui).Off())
				.Set("dog", dog).Set("cat", cat).Set("dogLoveGaugeUISprite", Kit.Sprite("Dog Love", gauge))
				.Set("dogFoodUISprite", Kit.Sprite("Dog Food Sprite", food))
				.Set("dogFoodSpriteList", Kit.List(3, i => Kit.Art("dog_food_" + i)))
				.Set("decorationItemOriginal", decoration).Set("exDecorationItemOriginal", exDecoration)
				.Set("tutorialManager", tutorial);

			Shops(ui, manager, dog);

			FishHelpManager help = Kit.Obj<FishHelpManager>("Fish Help", ui).Off<FishHelpManager>();
			help.Set("pageObjectList", Kit.List(3, i => Kit.Obj("Help Page " + (i + 1), help.gameObject)))
				.Set("nextButton", Kit.Sprite("Next Button", help.gameObject)).Set("backButton", Kit.Sprite("Back Button", help.gameObject));
			Kit.Obj<LoadingManager>("Loading", ui).Set("fadeAllUISprite", Kit.Sprite("Fade All", ui).Off<UISprite>());
			Kit.Obj<ScreenFadeManager>("Screen Fade", ui).Set("fadeUISprite", Kit.Sprite("Fade", ui).Off<UISprite>());
			Kit.Obj<AudioManager>("AudioManager").Set("audioSourceList", Kit.List(10, i =>
			{
				AudioSource source = Kit.Obj<AudioSource>(((Audio)i).ToString());
				source.clip = new AudioClip { name = ((Audio)i).ToString() };
				source.playOnAwake = false;
				return source;
			}));
			if (Object.FindObjectOfType<ServerKeyGet>() == null) Kit.Obj<ServerKeyGet>("ServerKeyGet");
		}

		// The shops: house, water filter and pump (categories 6, 7, 8), decorations and EX decorations (9, 30) with
		// their tabs, each a list cloned from its item template; a button opens each dialog.
		private static void Shops(GameObject ui, GoldFishManager manager, Dog dog)
		{
			GameObject items = Kit.Obj("Placement Shop", ui).Off();
			items.AddComponent<DialogOpenClose>();
			Kit.Label("Placement Coin", items).gameObject.AddComponent<HaveCoinUILabelSet>();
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
			decorations.AddComponent<DecorationShopChange>()
				.Set("noDecorationPlacement", ShopList(decorations, manager, dog, 9, "Decoration"))
				.Set("exDecorationPlacement", ShopList(decorations, manager, dog, 30, "Ex Decoration"))
				.Set("noTabUISprite", Kit.Sprite("Decoration Tab", decorations)).Set("exTabUISprite", Kit.Sprite("Ex Decoration Tab", decorations));
			ShopButton(ui, manager, "Decoration Shop Button", decorations);
		}

		private static GameObject ShopList(GameObject dialog, GoldFishManager manager, Dog dog, int category, string name)
		{
			GameObject panel = Kit.Obj(name + " Placement", dialog);
			PlacementShopItemManager list = panel.AddComponent<PlacementShopItemManager>();
			list.categoryType = category;
			PlacementShopItem item = Kit.Obj<PlacementShopItem>(name + " Shop Item", panel, 0f, 200f).Set("placementShopItemManager", list);
			GameObject go = item.gameObject;
			item.myItems = Kit.Obj("My Items", go);
			item.buttonBuy = Kit.Obj("Buy Button", go);
			item.buttonSet = Kit.Obj("Set Button", go);
			item.buttonRemove = Kit.Obj("Remove Button", go);
			item.coinUILabel = Kit.Label("Price", Kit.Obj("Price Frame", go));
			item.keyUILabel = Kit.Label("Key", Kit.Obj("Key Frame", go));
			item.lockGameObject = Kit.Obj("Lock", go);
			item.useCheck = Kit.Obj("Use Check", go);
			item.pictureUISprite = Kit.Sprite("Picture", go);
			item.nameUILabel = Kit.Label("Name", go);
			item.setUILabel = Kit.Obj("Set Label", go);
			list.Set("goldFishManager", manager).Set("placementShopItem", item).Set("dog", dog);
			if (category == 6) list.Set("dogMotionSpriteList", Kit.List(18, i => Kit.Art("dog1_" + (i + 1))));
			return panel;
		}

		private static void ShopButton(GameObject ui, GoldFishManager manager, string name, GameObject dialog)
		{
			Kit.Obj<TouchMessage>(name, ui).sendObjects = new System.Collections.Generic.List<TouchMessage.SendObject>
			{
				new TouchMessage.SendObject(dialog, "Open", null),
				new TouchMessage.SendObject(manager.gameObject, "ShopDialogButton", null),
			};
		}

		private static void Aquarium()
		{
			Camera cam = Kit.Camera("Main Camera", 1f);
			GameObject ui = Kit.Obj<UIRoot>("UI Root").gameObject;
			AquariumManager am = Kit.Obj<AquariumManager>("Aquarium Manager", ui);
			Kit.Obj<ScreenFadeManager>("Screen Fade", ui);
			Kit.Obj<LoadingManager>("Loading", ui);
			ExAchieveManager ex = Kit.Obj<ExAchieveManager>("Ex Achieve", ui).Off();

			// the tank: the fish template (clones "Fish N") and the decoration template
			GameObject tank = Kit.Obj("Tank", ui);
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

			GameObject status = Panel("Status", ui);
			GameObject stall = Panel("Stall", ui);
			GameObject book = Panel("Picture Book", ui);
			AquariumStatus(status, am);
			AquariumStall(stall);
			AquariumBook(book);

			TutorialAquarium tutorial = Kit.Obj<TutorialAquarium>("Tutorial", ui);
			tutorial.Set("tutorialObjectList", Kit.List(14, i => Kit.Obj("Tutorial Step " + (i + 1), tutorial.gameObject).Off()));
		}

		// A closed dialog NAME (DialogOpenClose) under PARENT with its open and close buttons (TouchMessage).
		private static GameObject Panel(string name, GameObject parent)
		{
			GameObject panel = Kit.Obj(name, parent).Off();
			panel.AddComponent<DialogOpenClose>();
			Button(name + " Button", parent, panel, "Open");
			Button(name + " Close", panel, panel, "Tap");
			return panel;
		}

		// A button NAME that sends METHOD to TARGET (and METHOD2 to TARGET2), as the scene's TouchMessage buttons do.
		private static GameObject Button(string name, GameObject parent, GameObject target, string method, GameObject target2 = null, string method2 = null)
		{
			TouchMessage button = Kit.Obj<TouchMessage>(name, parent);
			button.sendObjects = new List<TouchMessage.SendObject> { new TouchMessage.SendObject(target, method, null) };
			if (target2 != null) button.sendObjects.Add(new TouchMessage.SendObject(target2, method2, null));
			return button.gameObject;
		}

		private static List<GameObject> Ranks(GameObject parent)
		{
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

			StatusDialogNormanl dialog = Kit.Obj<StatusDialogNormanl>("Status Dialog", status.transform.parent.gameObject).Off();
			GameObject d = dialog.gameObject;
			GameObject sell = Panel("Sell Confirm", d), bye1 = Panel("Goodbye Confirm", d), food = Panel("Food Dialog", d);
			d.transform.Find("Food Dialog Button").GetComponent<TouchMessage>().sendObjects.Add(new TouchMessage.SendObject(d, "FoodDialogSet", null));
			d.AddComponent<DialogOpenClose>();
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

			GameObject bye = Kit.Obj("Goodbye Dialog", status).Off();
			bye.AddComponent<DialogOpenClose>();
			Button("Goodbye OK", bye, d, "GoodbyeButton2", bye, "Tap");
			Button("Goodbye Check Button", status, status, "GoodByeCheckButton");
			GameObject open = Button("Goodbye Dialog Open", status, status, "GoodByeDialogSetButton").Off();
			sm.Set("aquariumManager", am).Set("statusFish", card).Set("statusDialogNormal", dialog)
				.Set("goodByeDialog", bye).Set("goodByeDialogOpenButton", open).Set("goodByeSumCoinUILabel", Kit.Label("Sum", bye))
				.Set("goodByeFishNumUILabel", Kit.Label("Count", bye)).Set("aquariumMaxReleaseLabel", Kit.Label("Tank", status))
				.Set("aquariumReleasePriceLabel", Kit.Label("Tank Price", status))
				.Set("goodByeFishList", Kit.List(6, i =>
				{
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
			Button("GetButton", r, r, "GetButton");

			sell.Set("sellFish", card).Set("sellDialogNormal", normal).Set("sellDialogResult", result)
				.Set("sellMaxReleaseLabel", Kit.Label("Stall", stall));
		}

		// The picture book: PictureBookManager and its PictureBook template (fish cells).
		private static void AquariumBook(GameObject book)
		{
			PictureBookManager pm = book.AddComponent<PictureBookManager>();
			UIScrollView scroll = Kit.Obj<UIScrollView>("Book Scroll", book);
			scroll.gameObject.AddComponent<UIPanel>();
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
