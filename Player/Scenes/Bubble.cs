// The bubble app's scenes, built as Unity would load them from scene files (Main, Title, Stage, Game).
using UnityEngine;

namespace Player.Scenes
{
	/// <summary>
	/// Builds the bubble app's scenes in code under the same four scene names as the brick app;
	/// Title and Stage again share the Stage builder.
	/// </summary>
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
			// Boot has to come before Platform.Persistent, which looks up the MainManager that
			// Boot makes.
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
			GameObject ui = Kit.Obj("UI Root");
			Kit.Obj<ScreenFadeManager>("Screen Fade", ui).Set("fadeUISprite", Kit.Sprite("Fade", ui).Off());
			Kit.Obj<VideoTimer>("Video Timer");
			StageSelectManager manager = Kit.Obj<StageSelectManager>("Stage Select Manager", ui);
			UILabel number = Kit.Label("Number", ui).Off();
			// Five buttons, Stage 1 to Stage 5, at x 0 and y -200, -100, 0, 100 and 200; all share
			// the one Number label made above.
			manager.Set("stageButtonList", Kit.List(5, i => Kit.Obj<StageSelectButton>("Stage " + (i + 1), ui, 0f, -200f + 100f * i).Set("numberUILabel", number)));
			Kit.Obj<ItemManager>("Item Manager", ui).Set("dummyMoneyText", Kit.Obj<UnityEngine.UI.Text>("Coin", ui));
			GameObject noLife = Lives(ui, manager, null);
			((System.Collections.Generic.List<StageSelectButton>)manager.Get("stageButtonList")).ForEach(b => b.Set("noLifeDialog", noLife));
			Achievements(ui);
			Review(ui);
			Platform.Movie<UnityAdsStageButton>();
		}

		// The achievements dialog: AchieveManager makes its rows from the Achieve template when it opens.
		private static void Achievements(GameObject ui)
		{
			GameObject dialog = Kit.Obj("Achieve Dialog", ui).Off();
			// The button opens and closes the dialog through DialogOpenClose.Tap, which is added
			// to the dialog itself; the dialog starts Off.
			Kit.Obj<UIButton>("Achieve Button", ui).onClick.Add(new EventDelegate(dialog.AddComponent<DialogOpenClose>(), "Tap"));
			AchieveManager manager = dialog.AddComponent<AchieveManager>();
			manager.Set("getDialog", Kit.Obj("Achieve Get Dialog", ui).Off()).Set("achieveGetSpriteList", Kit.List(7, i => Kit.Art("achieve_get" + i)));
			// getDialog is read back from the manager, so it must be set on the line above first;
			// the seven get sprites are achieve_get0 to achieve_get6.
			manager.Set("getNumUILabel", Kit.Label("Num", (GameObject)manager.Get("getDialog")));
			Achieve row = Kit.Obj<Achieve>("Achieve", dialog, 0f, 300f).Set("achieveManager", manager).Off();
			UISprite get = Kit.Sprite("Get Button", row.gameObject);
			// getButtonobject and getButtonUISprite both point at the same Get Button sprite, one
			// as its GameObject and one as the sprite.
			row.Set("achieveTitleUILabel", Kit.Label("Title", row.gameObject)).Set("achieveTitleNumUILabel", Kit.Label("Count", row.gameObject))
				.Set("getButtonobject", get.gameObject).Set("getButtonUISprite", get).Set("getButtonSpriteOn", Kit.Art("btn_get_on"))
				.Set("getButtonSpriteOff", Kit.Art("btn_get_off")).Set("gotButtonObject", Kit.Obj("Got", row.gameObject));
			manager.Set("achieve", row);
		}

		// The review request (ReviewDialog through the device's alert dialog) and its button.
		private static void Review(GameObject ui)
		{
			ReviewDialog review = Kit.Obj<ReviewDialog>("Review Dialog", ui);
			// Builds the alert parameters for one language; OK, Later and No call Positive,
			// Neutral and Negative on the review object.
			System.Func<string, string, Cross.Android.AlertDialog.Paramater> dialog = (title, message) => new Cross.Android.AlertDialog.Paramater(
				Cross.Android.R.drawable.ic_dialog_alert, title, message,
				new Cross.Android.AlertDialog.Paramater.Button("OK", review.gameObject, "Positive", ""),
				new Cross.Android.AlertDialog.Paramater.Button("Later", review.gameObject, "Neutral", ""),
				new Cross.Android.AlertDialog.Paramater.Button("No", review.gameObject, "Negative", ""));
			Kit.Obj<UIButton>("Review Button", ui).onClick.Add(new EventDelegate(review, "Show"));
			review.Set("japanese", dialog("レビュー", "レビューをお願いします")).Set("english", dialog("Review", "Please rate this app"));
		}

		// The heart HUD and the dialog that repairs lives (scenes Stage and Game).
		private static GameObject Lives(GameObject ui, StageSelectManager stage, BubbleManager game)
		{
			Kit.Obj<LifeManager>("Life Manager");
			Kit.Obj<LifeTextSet>("Life", ui).Set("lifeNumText", Kit.Obj<UnityEngine.UI.Text>("Life Num", ui)).Set("lifeText", Kit.Obj<UnityEngine.UI.Text>("Life Time", ui));
			GameObject dialog = Kit.Obj("No Life Dialog", ui).Off();
			// Either stage or game is null, depending on the caller: Stage passes its
			// StageSelectManager and Game its BubbleManager, and only Game also gets the dialog
			// stored in noLifeDialog.
			dialog.AddComponent<LifeRepairManager>().Set("noLifeDialog", dialog).Set("stageSelectManager", stage).Set("bubbleManager", game)
				.Set("dummyLifeText", Kit.Obj<UnityEngine.UI.Text>("Life", Kit.Obj("Life Keep", ui).Off())).Set("offSprite", Kit.Art("video_off")).Set("onSprite", Kit.Art("video_on"));
			if (game != null) game.noLifeDialog = dialog;
			return dialog;
		}

		// The play screen: UI Root scaled so that the bubbles' spacing (41 x 36) is 0.4 world units; the launcher at
		// the bottom, the hex grid from the top; side walls at x = +-2.2 (in the code).
		private static void Game()
		{
			Camera cam = Kit.Camera("Main Camera", 5f);
			UIRoot root = Kit.Obj<UIRoot>("UI Root");
			GameObject ui = root.gameObject;
			// For example, the 500-unit top wall comes out about 4.88 world units wide (500 x 0.4
			// / 41).
			ui.transform.localScale = Vector3.one * (0.4f / 41f);
			Kit.Obj<ScreenFadeManager>("Screen Fade", ui).Set("fadeUISprite", Kit.Sprite("Fade", ui).Off());
			BubbleManager bm = Kit.Obj<BubbleManager>("Bubble Manager");
			bm.cam = cam;
			bm.uiRoot = root;
			// Turns off collisions between layer 5, which the bubble template and the shot below
			// use, and layer 8.
			Physics.IgnoreLayerCollision(5, 8);
			bm.moveParent = Kit.Obj("Move Parent", ui);
			GameObject board = Kit.Obj("Bubbles", bm.moveParent);
			// The template's x of -205 is five 41-unit spacings left of centre, and its y of 328
			// is one 36-unit row below the top wall at 364.
			GameObject bubble = Kit.Obj("Bubble", board, -205f, 328f).Off();
			bubble.layer = 5;
			bm.bubble = bubble.AddComponent<global::Bubble>();
			bm.bubble.uiSprite = bubble.AddComponent<UISprite>();
			bm.bubble.sphereCollider = bubble.AddComponent<SphereCollider>();
			// The board bubble's collider radius is 25, against the shot's 15.
			bm.bubble.sphereCollider.radius = 25f;
			bm.bubble.animator = bubble.AddComponent<Animator>();
			bm.bubble.bubbleManager = bm;
			// Box gives a 500 x 36 area, and its depth is then replaced with 100.
			Kit.Obj("Wall Top", board, 0f, 364f).Box(500f, 36f).size = new Vector3(500f, 36f, 100f);
			GameObject launcher = Kit.Obj("Launcher", ui, 0f, -300f);
			GameObject shot = Kit.Obj("Shoot Bubble", launcher).Off();
			shot.layer = 5;
			bm.shootBubble = shot.AddComponent<ShootBall>();
			bm.shootBubble.uiSprite = shot.AddComponent<UISprite>();
			bm.shootBubble.rigidBody = shot.AddComponent<Rigidbody>();
			bm.shootBubble.rigidBody.useGravity = false;
			bm.shootBubble.sphereCollider = shot.AddComponent<SphereCollider>();
			bm.shootBubble.sphereCollider.radius = 15f;
			bm.shootBubble.bubbleManager = bm;
			bm.injectionObject = Kit.Obj("Injection Button", Kit.Obj("Injection", ui, 0f, 50f));
			bm.injectionObject.Box(500f, 700f, true);
			bm.eraseOriginal = Kit.Obj<EraseBubble>("Erase Bubble", board).Off();
			// Finish Bubble and Finish Effect are two separate objects made by the same helper,
			// both at the launcher's height of y -300.
			bm.finishBubble = Finish("Finish Bubble", ui);
			bm.finishEffect = Finish("Finish Effect", ui);
			bm.shootLineParent = Kit.Obj("Shoot Line", launcher);
			bm.shootLineUISprite = Kit.Sprite("Shoot Line Dot", bm.shootLineParent).Off();
			// The ShootLine script on the dot gets that same dot sprite as its uiSprite.
			bm.shootLineUISprite.gameObject.AddComponent<ShootLine>().uiSprite = bm.shootLineUISprite;
			bm.dummyShootBubble = Kit.Obj("Dummy Shoot Bubble", ui);
			bm.noneMoveObjectParent = Kit.Obj("None Move", ui);
			// Three item slots at x -150, 0 and 150, in the order penetration, colour change,
			// almighty: backs at y -450 and refill price labels at y -510.
			Kit.Obj("Item Back 1 Pe", ui, -150f, -450f).Box(80f, 80f);
			Kit.Obj("Item Back 2 CC", ui, 0f, -450f).Box(80f, 80f);
			Kit.Obj("Item Back 3 Al", ui, 150f, -450f).Box(80f, 80f);
			bm.itemPenetrationPriceUILabel = Kit.Label("Price", Kit.Obj("Item Refill 1 Pe", ui, -150f, -510f));
			bm.itemColorChangePriceUILabel = Kit.Label("Price", Kit.Obj("Item Refill 2 CC", ui, 0f, -510f));
			bm.itemAlmightyPriceUILabel = Kit.Label("Price", Kit.Obj("Item Refill 3 Al", ui, 150f, -510f));
			bm.dummyLifeUILabel = Kit.Label("Life", Kit.Obj("Life Keep", ui).Off());
			bm.shootChangeDummy2_1 = Kit.Sprite("Change 2_1", Kit.Obj("Shoot Change", launcher).Off());
			bm.scoreUILabel = Kit.Label("Score", ui, "0", 0f, 500f);
			bm.movesUILabel = Kit.Label("Moves", ui, "", 200f, 500f);
			bm.clearNumUILabel = Kit.Label("Target", ui, "", -200f, 500f);
			GameObject fx = Kit.Obj("Effects", ui);
			// Makes c objects under Effects, named n plus an index from 0 and all passed through
			// Off; for example, gos("Erase Effect ", 13) gives Erase Effect 0 to Erase Effect 12.
			System.Func<string, int, System.Collections.Generic.List<GameObject>> gos = (n, c) => Kit.List(c, i => Kit.Obj(n + i, fx).Off());
			bm.eraseEffectList = gos("Erase Effect ", 13);
			bm.logoEffectList = gos("Logo ", 9);
			bm.tutorialFirstList = gos("Tutorial ", 19);
			bm.tutorialSecondList = gos("Tutorial Second ", 5);
			bm.normalEffectList = gos("Effect ", 5);
			bm.shootBubbleEffectList = gos("Shoot Effect ", 5);
			bm.eraseEffectClearColorList = gos("Erase Clear Color ", 5);
			// These fields are set by name, each with one object named after the field plus 0,
			// such as characterMotionWaitList0.
			foreach (string f in new[] { "characterMotionWaitList", "characterMotionGradList", "characterMotionChargeList", "characterMotionSetList", "characterMotionReturnList", "characterMotionClearList" })
				bm.Set(f, gos(f, 1));
			// Each clear drop list gets three objects.
			foreach (string f in new[] { "clearDropEffectList", "clearDropEraseList", "clearDropGameObjectList" })
				bm.Set(f, gos(f, 3));
			// The bubble sprites are bubble0 to bubble29, and the five clear colour sprites are
			// baby0 to baby4.
			bm.bubbleSpriteList = Kit.List(30, i => Kit.Art("bubble" + i));
			bm.bubbleSpriteClearColorList = Kit.List(5, i => Kit.Art("baby" + i));
			bm.shootBubbleSubUISprite = Kit.Sprite("Next Bubble", launcher, "", -80f, -20f);
			Results(ui, bm);
			// Lives is called with a null StageSelectManager here, so it stores its dialog on
			// bm.noLifeDialog.
			Lives(ui, null, bm);
			Platform.Movie<UnityAdsNextButton>();
		}

		// The result dialogs: clear, continue, game over (their buttons call the manager's *Button methods).
		private static void Results(GameObject ui, BubbleManager bm)
		{
			// Every result dialog and all three stars start Off, and the labels are children of
			// their dialogs.
			bm.clearDialog = Kit.Obj("Clear Dialog", ui).Off();
			bm.clearStar1 = Kit.Obj("Star 1", bm.clearDialog).Off();
			bm.clearStar2 = Kit.Obj("Star 2", bm.clearDialog).Off();
			bm.clearStar3 = Kit.Obj("Star 3", bm.clearDialog).Off();
			bm.clearScoreUILabel = Kit.Label("Score", bm.clearDialog);
			bm.clearBestScoreUILabel = Kit.Label("Best Score", bm.clearDialog);
			bm.continueDialog = Kit.Obj("Continue Dialog", ui).Off();
			bm.continuePriceUILabel = Kit.Label("Price", bm.continueDialog);
			bm.gameOverDialog = Kit.Obj("Game Over Dialog", ui).Off();
			bm.gameOverConditionUILabel = Kit.Label("Condition", bm.gameOverDialog);
			bm.gameOverConditionNumUILabel = Kit.Label("Condition Num", bm.gameOverDialog);
		}

		private static FinishBubble Finish(string name, GameObject ui)
		{
			// Each finish object gets its own UISprite and Rigidbody, and no collider is added.
			FinishBubble finish = Kit.Obj<FinishBubble>(name, ui, 0f, -300f).Off();
			finish.uiSprite = finish.gameObject.AddComponent<UISprite>();
			finish.rigidBody = finish.gameObject.AddComponent<Rigidbody>();
			return finish;
		}
	}
}
