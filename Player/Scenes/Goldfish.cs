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

		private static void Game() { }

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
			card.soldAnimator = Kit.Obj<Animator>("Sold", card.gameObject);
			card.Set("sellManager", sell);

			GameObject ui = stall.transform.parent.gameObject;
			SellDialogNormal normal = Kit.Obj<SellDialogNormal>("Sell Dialog", ui).Off();
			GameObject n = normal.gameObject;
			normal.Set("sellManager", sell).Set("fishUISprite", Kit.Sprite("Sprite", n)).Set("fishNameUILabel", Kit.Label("Name", n))
				.Set("timeGaugeUISprite", Kit.Sprite("Gauge", n)).Set("timeGaugeUILabel", Kit.Label("Time", n))
				.Set("shortTicketUILabel", Kit.Label("Ticket Price", n)).Set("shortAssetUILabel", Kit.Label("Asset Price", n));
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
			PictureBook cell = Kit.Obj<PictureBook>("Book Fish", book).Off();
			cell.uiSprite = Kit.Sprite("Sprite", cell.gameObject);
			cell.nameUILabel = Kit.Label("Name", cell.gameObject);
			cell.numberUILabel = Kit.Label("Number", cell.gameObject);
			cell.Set("pictureBookManager", pm);
			GameObject detail = Kit.Obj("Book Detail", book).Off();
			pm.Set("pictureBook", cell).Set("detailDialog", detail).Set("detailNameUILabel", Kit.Label("Name", detail))
				.Set("detailGetUILabel", Kit.Label("Caught", detail)).Set("detailAquariumUILabel", Kit.Label("Aquarium", detail));
		}

		// The save data: the master database and the player's database, kept over scene loads.
		private static void SaveData()
		{
			GameObject mst = Kit.Obj("DBManagerBasicMst");
			mst.AddComponent<DBManagerBasicMst>();
			SimpleSQL.SimpleSQLManager mstDb = mst.AddComponent<SimpleSQL.SimpleSQLManager>();
			mstDb.databaseFile = "goldfish_mst";
			mstDb.overwriteIfExists = true;
			mst.AddComponent<ORMAccessMst>().dbManager = mstDb;
			GameObject user = Kit.Obj("DBManagerBasic");
			SimpleSQL.SimpleSQLManager db = user.AddComponent<SimpleSQL.SimpleSQLManager>();
			db.databaseFile = "goldfish";
			user.AddComponent<ORMAccess>().dbManager = db;
		}
	}
}
