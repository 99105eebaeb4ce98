// The brick app's scenes, built as Unity would load them from scene files (Main, Title, Stage, Game).
using System.Collections.Generic;
using UnityEngine;

namespace Player.Scenes
{
	/// <summary>
	/// Builds the brick app's scenes in code. Register maps each scene name to a builder, and Title
	/// and Stage share the Stage builder, so loading either gives the stage select screen.
	/// </summary>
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
			// Boot must run before Platform.Persistent, which finds the MainManager with
			// FindObjectOfType and reads its gameObject; in the reverse order it would find
			// nothing.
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

		// Stage select: three stage tiles, the fade, and the item dialog shown before a stage.
		private static void Stage()
		{
			StageSelectManager manager = Kit.Obj<StageSelectManager>("StageSelectManager");
			Kit.Obj<ScreenFadeManager>("ScreenFadeManager");
			GameObject tiles = Kit.Obj("Stages");
			// Three tiles for i = 0, 1, 2, named Stage1 to Stage3, at x = -200, 0 and 200, all at
			// y 300.
			manager.Set("stageButtonList", Kit.List(3, i =>
			{
				StageSelectButton tile = Kit.Obj<StageSelectButton>("Stage" + (i + 1), tiles, -200f + 200f * i, 300f);
				tile.numberUILabel = Kit.Label("Number", tile.gameObject).Off();
				// The tile's noLifeDialog goes to Host.LeaveEmpty instead of getting an object;
				// the brick app builds no life dialog, unlike the bubble app.
				Host.LeaveEmpty(tile, "noLifeDialog");
				return tile;
			}));
			GameObject dialog = Kit.Obj("ItemStartDialog");
			// The dialog's itemStartDialog field points back at its own GameObject, and gameScene
			// is false in this stage-select copy; the Game scene has its own item labels under
			// GameItemSelect.
			dialog.AddComponent<ItemStartDialog>().Set("gameScene", false).Set("itemStartDialog", dialog)
				.Set("penetrationNumUILabel", Kit.Label("PenetrationNum", dialog)).Set("barrierNumUILabel", Kit.Label("BarrierNum", dialog))
				.Set("shotNumUILabel", Kit.Label("ShotNum", dialog)).Set("movesPlusNumUILabel", Kit.Label("MovesPlusNum", dialog))
				.Set("shopDialog", Kit.Obj("ShopDialog", dialog).Off());
			Aspect();
			Platform.ScreenShot();
		}

		// The Cross plugin's letterbox on the main camera (9:16).
		private static void Aspect()
		{
			// An existing main camera is reused, so the letterbox goes on it; a camera of size 5
			// is made only when the scene has none.
			Camera cam = Camera.main;
			if (cam == null) cam = Kit.Camera("Main Camera", 5f);
			cam.gameObject.AddComponent<AdjustAspect>().target = cam;
		}

		// The field (walls, floor, item barrier), the paddle with the ball on it, the bricks and an enemy.
		private static void Game()
		{
			Camera cam = Kit.Camera("Main Camera", 5f);
			BrickManager bm = Kit.Obj<BrickManager>("BrickManager");
			GameObject field = Kit.Obj("Field");
			// Side walls 0.5 wide centred at x = ±2.75 leave a play area from -2.5 to 2.5, and the
			// top wall at y 4.25 and the floor at -4.25 close it.
			Kit.Obj("Wall Left", field, -2.75f).Box(0.5f, 10f);
			Kit.Obj("Wall Right", field, 2.75f).Box(0.5f, 10f);
			Kit.Obj("Wall Top", field, 0f, 4.25f).Box(6f, 0.5f);
			Tagged(Kit.Obj("Floor", field, 0f, -4.25f), "Floor").Box(6f, 0.5f, true);
			GameObject barrier = Tagged(Kit.Obj("ItemBarrier", field, 0f, -3.6f), "ItemBarrier");
			barrier.Box(6f, 0.1f);

			MovingBar bar = Kit.Obj<MovingBar>("MovingBar", field, 0f, -3f);
			Tagged(bar.gameObject, "MovingBar").Box(0.7f, 0.14f);
			bar.Set("brickManager", bm).Set("animator", bar.gameObject.AddComponent<Animator>());
			GameObject holder = Kit.Obj("BallHolder", bar.gameObject, 0f, 0.2f);
			ShootBall ball = Kit.Obj<ShootBall>("ShootBall", holder);
			// The ball is on layer 8; the IgnoreLayerCollision calls below stop layer 8 from
			// colliding with itself and with layer 9, the enemy's sensors.
			Tagged(ball.gameObject, "ShootBall").layer = 8;
			ball.sphereCollider = ball.gameObject.AddComponent<SphereCollider>();
			ball.sphereCollider.radius = 0.1f;
			ball.rigidBody = ball.gameObject.AddComponent<Rigidbody>();
			ball.rigidBody.useGravity = false;
			ball.movingBar = bar;
			ball.myParent = field;
			ball.Set("brickManager", bm);
			ball.effectDropItemFlashAnim = Kit.Obj<Animator>("FlashEffect", ball.gameObject);
			ball.effectDropItemFlashAnim.enabled = false;
			Host.LeaveEmpty(ball, "bubbleManager");
			Physics.IgnoreLayerCollision(8, 8);
			Physics.IgnoreLayerCollision(8, 9);

			GameObject bricks = Kit.Obj("Bricks", field);
			for (int i = 0; i < 9; i++)
			{
				// Nine one-hit bricks in a 3 x 3 grid, where i % 3 picks the column and i / 3 the
				// row, so Brick6 (i = 5) lands at x 0.4, y 2.4; a width of 0.38 on a 0.4 pitch
				// leaves a 0.02 gap.
				global::Brick brick = Block("Brick" + (i + 1), bricks, bm, -0.4f + 0.4f * (i % 3), 2.8f - 0.4f * (i / 3), 0.38f, 1);
				brick.brickType = global::Brick.BrickType.Normal;
			}
			Block("Endurance", bricks, bm, 0f, 1.6f, 0.38f, 2).brickType = global::Brick.BrickType.Endurance;
			// StageNum is read when the scene is built, so it must be set before Game loads; stage
			// 3 gives the boss.
			Enemy(bricks, bm, StageSelectManager.StageNum == 3);

			GameObject drop = Tagged(Kit.Obj("DropItem", field), "DropItem");
			drop.Box(0.3f, 0.3f, true);
			drop.AddComponent<Rigidbody>().isKinematic = true;
			drop.AddComponent<DropItem>().Set("uiSprite", Kit.Sprite("Sprite", drop));
			GameObject shot = Tagged(Kit.Obj("DropItemShot", field), "ShootBall");
			shot.Box(0.1f, 0.2f, true);
			shot.AddComponent<Rigidbody>().isKinematic = true;
			shot.AddComponent<DropItemShot>();
			GameObject ui = Kit.Obj("UI");
			// clearStar1 to clearStar3 read clearDialog back with Get, so clearDialog has to be
			// set earlier in this chain; dropItemSpriteList holds 14 sprites named item_ plus the
			// DropItemType name for values 0 to 13.
			bm.Set("cam", cam).Set("brickParent", bricks.transform).Set("shootBall", ball).Set("dropItem", drop.Off().GetComponent<DropItem>())
				.Set("dropItemShot", shot.Off().GetComponent<DropItemShot>())
				.Set("dropItemSpriteList", Kit.List(14, i => Kit.Art("item_" + (DropItem.DropItemType)i)))
				.Set("clearDialog", Kit.Obj("ClearDialog", ui).Off()).Set("gameOverDialog", Kit.Obj("GameOverDialog", ui).Off())
				.Set("clearStar1", Kit.Obj("Star1", bm.Get("clearDialog") as GameObject)).Set("clearStar2", Kit.Obj("Star2", bm.Get("clearDialog") as GameObject))
				.Set("clearStar3", Kit.Obj("Star3", bm.Get("clearDialog") as GameObject))
				.Set("debugMenu", Kit.Obj("DebugMenu", ui).Off());
			bm.movingBar = bar;
			bm.bossStartCameraAnim = cam.gameObject.AddComponent<Animator>();
			bm.itemBarrier = barrier;
			Kit.Obj<DebugButton>("DebugButton", ui);
			GameObject items = Kit.Obj("GameItemSelect", ui);
			items.AddComponent<GameItemSelect>().Set("penetrationNumUILabel", Kit.Label("PenetrationNum", items))
				.Set("barrierNumUILabel", Kit.Label("BarrierNum", items)).Set("shotNumUILabel", Kit.Label("ShotNum", items))
				.Set("shopDialog", Kit.Obj("ShopDialog", items).Off());
		}

		/// <summary>
		/// Sets the tag and returns the same object so that calls can chain.
		/// </summary>
		private static GameObject Tagged(GameObject go, string tag) { go.tag = tag; return go; }

		// A breakable block of the stage (tag Brick, solid box) with HP hit points.
		private static global::Brick Block(string name, GameObject parent, BrickManager bm, float x, float y, float w, int hp)
		{
			global::Brick brick = Kit.Obj<global::Brick>(name, parent, x, y);
			brick.boxCollider = Tagged(brick.gameObject, "Brick").Box(w, 0.3f);
			// The sprite name comes from the block name in lower case; for example, Endurance
			// gives brick_endurance.
			brick.uiSprite = Kit.Sprite("Sprite", brick.gameObject, "brick_" + name.ToLowerInvariant());
			brick.Set("brickManager", bm);
			brick.breakFlg = true;
			brick.hitPoint = brick.maxHitPoint = hp;
			return brick;
		}

		// A walking enemy: kinematic body, stop/walk/painful/death motions, four sensors that turn it at obstacles, HP gauge.
		// On the last stage it is the boss, the dinosaur: it drops in, rushes at the paddle and roars (a Roar template under it).
		private static void Enemy(GameObject bricks, BrickManager bm, bool boss)
		{
			// The boss is 0.6 wide with 10 hit points at x 0, and the plain enemy is 0.4 wide with
			// 3 hit points at x 1.4, both at y 1.0.
			global::Brick enemy = Block(boss ? "Boss" : "Enemy", bricks, bm, boss ? 0f : 1.4f, 1.0f, boss ? 0.6f : 0.4f, boss ? 10 : 3);
			enemy.enemyType = boss ? global::Brick.EnemyType.Boss_A_Dinosaur : global::Brick.EnemyType.Normal;
			enemy.enemyFlg = true;
			enemy.bossFlg = boss;
			enemy.gameObject.AddComponent<Rigidbody>().isKinematic = true;
			// One sprite per motion, 8 for the boss and 4 for the enemy, each named by its
			// BossMotionType1 value and all passed through Off; the line after the roar makes
			// motion 0 the one shown.
			enemy.motionList = Kit.List(boss ? 8 : 4, i => Kit.Sprite(((global::Brick.BossMotionType1)i).ToString(), enemy.gameObject, (boss ? "boss_" : "enemy_") + (global::Brick.BossMotionType1)i).gameObject.Off());
			if (boss)
			{
				Roar roar = Kit.Obj<Roar>("Roar", enemy.gameObject, 0f, -0.3f);
				roar.gameObject.Box(0.2f, 0.2f, true);
				roar.gameObject.AddComponent<Rigidbody>().isKinematic = true;
				Kit.Sprite("Sprite", roar.gameObject, "boss_roar");
				enemy.Set("roar", roar.Off());
			}
			enemy.motionList[0].SetActive(true);
			// Sensor offsets by vec: 1 is above at (0, 0.25), 2 is right, 3 is below and 4 is
			// left; each sensor stores its vec and its enemy.
			float[,] sides = { { 0f, 0.25f }, { 0.25f, 0f }, { 0f, -0.25f }, { -0.25f, 0f } };
			for (int v = 1; v <= 4; v++)
			{
				BrickChild sensor = Kit.Obj<BrickChild>("Sensor" + v, enemy.gameObject, sides[v - 1, 0], sides[v - 1, 1]);
				Tagged(sensor.gameObject, "BrickChild").layer = 9;
				sensor.gameObject.Box(0.1f, 0.1f, true);
				sensor.brick = enemy;
				sensor.Set("vec", v);
			}
			enemy.Set("hpGaugeUISprite", Kit.Sprite("Gauge", Kit.Obj("HpGauge", enemy.gameObject, 0f, 0.3f).Off(), "enemy_gauge"));
		}
	}
}
