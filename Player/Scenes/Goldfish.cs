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
			MetaScreens();
		}

		private static void Aquarium() { }

		// the pond's meta screens: achievements, roulette, diamond shop, login bonus, ranking, contact, review, notifications
		private static void MetaScreens()
		{
			GameObject ui = Kit.Obj("Meta UI");
			GoldFishManager gm = Object.FindObjectOfType<GoldFishManager>();
			Achievements(ui, gm);
			Roulette(ui);
			DiamondShop(ui);
			LoginBonus(ui);
			Ranking(ui);
			Kit.Obj<LoginTimer>("Login Timer", ui);
			Kit.Obj<Cross.Android.Notification>("Notification", ui);
			Kit.Obj<NotificationController>("Notification Controller", ui);
			Kit.Obj<Cross.Android.AlertDialog>("Alert Dialog", ui);
			Review(ui);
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
			FishAchieve row = Kit.Obj<FishAchieve>("Achieve Item", parent);
			row.Set("trophyImage", Kit.Sprite("Trophy", row.gameObject)).Set("titleUILabel", Kit.Label("Title", row.gameObject))
				.Set("numUILabel", Kit.Label("Num", row.gameObject)).Set("giftUISprite", Kit.Sprite("Gift", row.gameObject))
				.Set("giftNumUILabel", Kit.Label("Gift Num", row.gameObject)).Set("releaseGameObject", Kit.Obj("Clear", row.gameObject));
			return row;
		}

		private static void AchieveDialog(MonoBehaviour manager, GameObject ui, string name, string[] gifts)
		{
			GameObject get = Kit.Obj(name + " Get Dialog", ui).Off();
			manager.Set("fishAchieve", AchieveRow(Kit.Obj("List", manager.gameObject)))
				.Set("giftSpriteList", Kit.List(gifts.Length, i => Kit.Art(gifts[i])))
				.Set("achieveGetDialog", get).Set("achieveGetTitleUILabel", Kit.Label("Title", get))
				.Set("achieveGetItemUISprite", Kit.Sprite("Gift", get)).Set("achieveGetNumUILabel", Kit.Label("Num", get));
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
			if (gm == null) return;
			fish.Set("goldFishManager", gm);
			gm.Set("fishAchieveManager", fish).Set("exAchieveManager", ex);
		}

		private static void Roulette(GameObject ui)
		{
			RouletteManager r = Kit.Obj<RouletteManager>("Roulette Manager", ui);
			GameObject wheel = Kit.Obj("Roulette", ui).Off();
			r.activeFalseObject = wheel;
			r.fillterPanelObject = Kit.Obj("Roulette Filter", ui).Off();
			r.backFilter = Kit.Obj("Roulette Back", ui).Off();
			r.board = Kit.Obj("Board", wheel);
			RouletteTarget target = Kit.Obj<RouletteTarget>("Target", r.board).Off();
			target.itemObject = Kit.Obj("Item", target.gameObject);
			target.itemSprite = Kit.Sprite("Item Sprite", target.itemObject);
			target.itemNum = Kit.Label("Item Num", target.itemObject);
			target.frameSprite = Kit.Obj<UI2DSprite>("Frame", target.gameObject);
			r.targetBase = target;
			r.finger = Kit.Sprite("Finger", wheel, "finger", 0f, 220f);
			GameObject start = Kit.Obj("Roulette Start Button", wheel);
			r.startButtonCollider = start.Box(100f, 100f);
			r.baloon = Kit.Obj("Baloon", wheel);
			r.getItemWindow = Kit.Obj("Roulette Get Window", wheel);
			r.getItemSprite = Kit.Sprite("Prize Sprite", r.getItemWindow);
			r.getItemNumLabel = Kit.Label("Prize Label", r.getItemWindow);
			r.rouletteButtonObject = Kit.Obj("Roulette Button", ui);
			Button("Roulette Video Button", r.rouletteButtonObject, r.gameObject, "VideoShow");
			Button("Roulette Spin Button", start, r.gameObject, "CatStart");
			r.Set("rouletteButtonParent", r.rouletteButtonObject).Set("videoDialog", Kit.Obj("Roulette Video Dialog", ui).Off())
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
			DiamondUseDialog use = Kit.Obj<DiamondUseDialog>("Diamond Use Dialog", ui).Off();
			use.gameObject.AddComponent<DialogOpenClose>();
			use.Set("useUILabel", Kit.Label("Use", use.gameObject)).Set("getUILabel", Kit.Label("Get", use.gameObject))
				.Set("getItemUISprite", Kit.Sprite("Get Item", use.gameObject))
				.Set("spriteList", Kit.List(20, i => Kit.Art(((DiamondShopManager.DetailType)i).ToString())));
			Button("Diamond Shop Button", ui, shop, "Open");
			Button("Diamond Use Yes", use.gameObject, shop, "UseConfirmButton");
			m.Set("diamondUseDialog", use).Set("diamondNotEnumDialog", Kit.Obj("Diamond Not Enough Dialog", ui).Off())
				.Set("successDialog", Kit.Obj("Diamond Success Dialog", ui).Off());
			for (int i = 0; i < 20; i++)
			{
				DiamondShopManager.DetailType dt = (DiamondShopManager.DetailType)i;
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
				parents[i] = Kit.Obj("Day " + (i + 1), dialog, -240f + 80f * i);
				icons[i] = Kit.Obj<LoginBonusIcon>("Egg", parents[i]);
				icons[i].egg1 = Kit.Obj("egg1", icons[i].gameObject);
				icons[i].egg2 = Kit.Obj("egg2", icons[i].gameObject).Off();
				icons[i].egg3 = Kit.Obj("egg3", icons[i].gameObject).Off();
				m.numUILabelList.Add(Kit.Label("Num", parents[i]));
				m.giftUISpriteList.Add(Kit.Sprite("Gift", parents[i]));
			}
			m.giftSpriteList = Kit.List(6, i => Kit.Art(((LoginBonusManager.GiftType)i).ToString()));
			m.Set("LoginBonusDialog", dialog).Set("bonusCoin", icons).Set("coinParent", parents)
				.Set("totalUILabel", Kit.Label("Total", dialog)).Set("continuousUILabel", Kit.Label("Continuous", dialog))
				.Set("coinGetUILabel", Kit.Label("Get", dialog));
			Button("Debug Login Button", ui, m.gameObject, "DebugLogin");
		}

		private static void Ranking(GameObject ui)
		{
			GameObject dialog = Kit.Obj("Ranking Dialog", ui).Off();
			dialog.AddComponent<DialogOpenClose>();
			RankingManager m = dialog.AddComponent<RankingManager>();
			GameObject list = Kit.Obj("Ranking List", dialog);
			Button("Ranking Button", ui, dialog, "Open");
			foreach (string b in new[] { "FishButton", "DogButton", "DailyButton", "WeekButton", "TotalButton" })
				Button("Ranking " + b, dialog, dialog, b);
			RankingItem item = Kit.Obj<RankingItem>("Ranking Item", list);
			item.itemChild = Kit.Obj("Row", item.gameObject);
			item.Set("numberUILabel", Kit.Label("Rank", item.itemChild)).Set("scoreUILabel", Kit.Label("Score", item.itemChild))
				.Set("nameUILabel", Kit.Label("Name", item.itemChild)).Set("countryUILabel", Kit.Label("Country", item.itemChild));
			m.Set("uIScrollView", list.AddComponent<UIScrollView>()).Set("rankingItem", item)
				.Set("nowLoadingUILabel", Kit.Label("Now Loading", dialog, "Now Loading"))
				.Set("userYourNameUILabel", Kit.Label("Your Name", dialog)).Set("userYourNumberUILabel", Kit.Label("Your Rank", dialog))
				.Set("userYourCountryUILabel", Kit.Label("Your Country", dialog)).Set("userScoreUILabel", Kit.Label("Your Score", dialog));
		}

		private static void Review(GameObject ui)
		{
			ReviewDialog review = Kit.Obj<ReviewDialog>("Review Dialog", ui);
			System.Func<string, string, Cross.Android.AlertDialog.Paramater> dialog = (title, message) => new Cross.Android.AlertDialog.Paramater(
				Cross.Android.R.drawable.ic_dialog_alert, title, message,
				new Cross.Android.AlertDialog.Paramater.Button("OK", review.gameObject, "Positive", ""),
				new Cross.Android.AlertDialog.Paramater.Button("Later", review.gameObject, "Neutral", ""),
				new Cross.Android.AlertDialog.Paramater.Button("No", review.gameObject, "Negative", ""));
			Button("Review Button", ui, review.gameObject, "Show");
			review.Set("japanese", dialog("レビュー", "レビューをお願いします")).Set("english", dialog("Review", "Please rate this app"));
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
	}
}
