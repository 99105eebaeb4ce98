/*
 * Drives the brick breaker app from its stage select into the Game scene with simulated taps,
 * clicks and messages, then checks the game's own managers, bricks and balls. Most tests reach the
 * stage through Play, then fire the ball with a tap whose x also sets where the paddle goes.
 * WaitFor polls outcomes that need play time in half-second steps. The Bm, Ball and Bricks
 * properties look their objects up again on every read, so each read sees the scene loaded at that
 * moment. Tests that wait long switch the debug barrier on first; the floor test leaves it off so
 * the ball can be lost.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class BrickTests : GameTest
	{
		private BrickManager Bm { get { return Object.FindObjectOfType<BrickManager>(); } }
		/// <summary>
		/// Passing true includes inactive children, so the ball is still found after clear or game
		/// over deactivates it. First throws if Field holds no ShootBall.
		/// </summary>
		private ShootBall Ball { get { return GameObject.Find("Field").GetComponentsInChildren<ShootBall>(true).First(); } }
		/// <summary>
		/// Inactive bricks are included, so broken bricks that were hidden stay in the array.
		/// </summary>
		private global::Brick[] Bricks { get { return GameObject.Find("Bricks").GetComponentsInChildren<global::Brick>(true); } }

		// The stage select screen, then stage 1 chosen as a player does (touch down and up on its tile).
		private void Play(params string[] itemButtons)
		{
			Start("brick");
			Host.Frames(2);
			// Each name is a message to the item dialog, sent in the order given, before the stage
			// is chosen; a use button then a buy button holds the item for the stage.
			foreach (string button in itemButtons) Host.Send("ItemStartDialog", button, null);
			Host.Tap(320, 568);
			Host.Click("Stage1");
			Host.Send("Stage1", "OnUp", null);
			Host.Wait(0.5f);
			Assert.Equal("Game", Application.loadedLevelName);
		}

		private bool WaitFor(System.Func<bool> done, float seconds)
		{
			// Waits 0.5 s while the condition is false: seconds 20 allows at most 40 waits (t = 0,
			// 0.5 … 19.5). The last done() call decides, so a condition met during the final wait
			// still passes.
			for (float t = 0; t < seconds && !done(); t += 0.5f) Host.Wait(0.5f);
			return done();
		}

		[Fact]
		public void TouchMovesThePaddleAndReleaseShootsTheBall()
		{
			Play();
			// Before any tap the ball has not been shot; the one tap both draws the paddle and
			// fires.
			Assert.False(Bm.shootFlg);
			Host.Tap(400, 300);
			Assert.True(Bm.shootFlg);
			// A tap at screen x 400 must leave the paddle right of world x 0.5.
			Assert.True(Bm.movingBar.transform.position.x > 0.5f);
			Assert.Equal("Field", Ball.transform.parent.name);
			float y = Ball.transform.position.y;
			Host.Wait(0.5f);
			// The ball rising more than one unit in half a second shows it was launched upward.
			Assert.True(Ball.transform.position.y > y + 1f);
		}

		[Fact]
		public void BricksLoseHitPointsAndBreakAndTheStageIsCleared()
		{
			Play();
			Host.Send("DebugButton", "DebuBarrierButton", null);
			Host.Tap(320, 300);
			// Three stages in order: some brick damaged below its maximum, then some brick broken
			// (noneFlg set and its object inactive), then the clear dialog within 240 s.
			Assert.True(WaitFor(() => Bricks.Any(b => b.hitPoint < b.maxHitPoint), 20));
			Assert.True(WaitFor(() => Bricks.Any(b => b.noneFlg && !b.gameObject.activeSelf), 20));
			Assert.True(WaitFor(() => GameObject.Find("ClearDialog") != null, 240));
			Assert.All(Bricks, b => Assert.True(b.noneFlg));
			// Level 1 and at least one star saved for stage 1 show the clear was recorded.
			Assert.Equal(1, StageSelectManager.Level);
			Assert.True(StageSelectManager.StarLoad(1) >= 1);
			Assert.NotNull(GameObject.Find("Star1"));
			Assert.False(Ball.gameObject.activeSelf);
		}

		[Fact]
		public void ADroppedItemIsCaughtByThePaddleAndTakesEffect()
		{
			// Seeded: with seed 6 the first drop (Giant) comes well before the stage is cleared, in every run.
			Random.InitState(6);
			Play();
			Host.Send("DebugButton", "DebuBarrierButton", null);
			Host.Tap(320, 300);
			DropItem item = null;
			// Only spawned copies, named "DropItem(Clone)", count; the lambda stores the found
			// drop in item for the later steps.
			Assert.True(WaitFor(() => (item = Object.FindObjectsOfType<DropItem>().FirstOrDefault(d => d.name == "DropItem(Clone)")) != null, 90));
			DropItem.DropItemType type = item.itemType;
			int coin = ItemManager.Coin;
			// The paddle is drawn to the drop's screen x so it falls onto the paddle; Unity's
			// overloaded == then reports the destroyed item as null.
			Host.Tap(Camera.main.WorldToScreenPoint(item.transform.position).x, 300);
			Assert.True(WaitFor(() => item == null, 10));
			Host.Wait(0.5f);
			ShootBall[] balls = Object.FindObjectsOfType<ShootBall>();
			float bar = Bm.movingBar.transform.localScale.x;
			// Each type maps to its own visible effect: Division must leave three balls, Giant a
			// ball scale of exactly 2, Extend a paddle wider than 1. A type not listed is expected
			// to add one coin to the count taken before the catch.
			bool effect = type switch
			{
				DropItem.DropItemType.SpeedUp => balls[0].dropItemSpeedUp > 1f,
				DropItem.DropItemType.SpeedDown => balls[0].dropItemSpeedUp < 1f,
				DropItem.DropItemType.Division => balls.Length == 3,
				DropItem.DropItemType.Penetration => balls[0].penetrateFlg && Bricks.Where(b => !b.noneFlg).All(b => b.boxCollider.isTrigger),
				DropItem.DropItemType.Giant => balls[0].transform.localScale.x == 2f,
				DropItem.DropItemType.Flashing => balls[0].effectDropItemFlashAnim.enabled,
				DropItem.DropItemType.PowerUp => Bm.dropShootBallAtk == 2,
				DropItem.DropItemType.PowerDown => Bm.dropShootBallAtk == 0,
				DropItem.DropItemType.Shot => Object.FindObjectsOfType<DropItemShot>().Length > 0,
				DropItem.DropItemType.Magnet => Bm.dropMagnetFlg,
				DropItem.DropItemType.Extend => bar > 1f,
				DropItem.DropItemType.Shrink => bar < 1f,
				DropItem.DropItemType.Barrier => Bm.itemBarrier.activeSelf,
				_ => ItemManager.Coin == coin + 1,
			};
			Assert.True(effect, type + " took no effect");
		}

		[Fact]
		public void AnItemBoughtBeforeTheStageIsUsedAtTheShot()
		{
			Play("PenetrationUseButton", "PenetrationBuyButton");
			// The use-then-buy sequence leaves 4990 coins and one Penetration held before the
			// shot.
			Assert.Equal(4990, ItemManager.Coin);
			Assert.Equal(1, BrickManager.ItemPenetrationHave);
			Host.Tap(320, 300);
			// The shot spends the held item, turning the ball penetrating and every brick collider
			// into a trigger.
			Assert.Equal(0, BrickManager.ItemPenetrationHave);
			Assert.True(Ball.penetrateFlg);
			Assert.All(Bricks, b => Assert.True(b.boxCollider.isTrigger));
		}

		[Fact]
		public void TheStageIsLostWhenTheBallFallsToTheFloor()
		{
			Play();
			Host.Tap(40, 300);
			Assert.True(WaitFor(() => GameObject.Find("GameOverDialog") != null, 60));
			Assert.False(Ball.gameObject.activeSelf);
			// Level stays 0: a lost stage records no clear.
			Assert.Equal(0, StageSelectManager.Level);
		}

		[Fact]
		public void DebugButtonsSetTheBallSpeeds()
		{
			Play();
			Host.Send("DebugButton", "DebuMenuButton", null);
			Host.Send("DebugButton", "DebugNowSpeedUp", null);
			// Five steps down on the maximum speed; the asserts expect 1.3 after them.
			for (int i = 0; i < 5; i++) Host.Send("DebugButton", "DebugMaxSpeedDown", null);
			Host.Send("DebugButton", "DebuBarrierButton", null);
			Host.Tap(320, 300);
			Assert.NotNull(GameObject.Find("DebugMenu"));
			// One NowSpeedUp press is expected to launch the ball at 3 × 1.17 = 3.51, compared to
			// two decimals.
			Assert.Equal(3f * 1.17f, Ball.rigidBody.velocity.magnitude, 2);
			Assert.Equal(1.3f, BrickManager.DebugMaxSpeed, 3);
			// The ball's ballSpeed2 must in time reach exactly the debug maximum.
			Assert.True(WaitFor(() => Ball.ballSpeed2 == BrickManager.DebugMaxSpeed, 60));
		}

		[Fact]
		public void TheLastStagesBossDropsInRoarsAtThePaddleAndDiesOfHits()
		{
			// Seeded: the boss's walk, rush and roars are random draws; stages 1 and 2 stand cleared.
			Random.InitState(1);
			Start("brick");
			// Set after Start, because Start restores the statics, and before the frames that
			// build the stage select.
			StageSelectManager.Level = 2;
			Host.Frames(2);
			Host.Tap(320, 568);
			Host.Click("Stage3");
			Host.Send("Stage3", "OnUp", null);
			Host.Wait(0.5f);
			// Single throws unless exactly one brick is the boss.
			global::Brick boss = Bricks.Single(b => b.bossFlg);
			Assert.True(WaitFor(() => boss.transform.Find("effectApper").gameObject.activeSelf, 2));
			Host.Send("DebugButton", "DebuBarrierButton", null);
			Host.Tap(320, 300);
			Roar roar = null;
			// A Roar must appear within 30 s and be gone within 5 s, leaving the paddle shrunk
			// below scale 1 with its smallEffect shown.
			Assert.True(WaitFor(() => (roar = Object.FindObjectsOfType<Roar>().FirstOrDefault()) != null, 30));
			Assert.True(WaitFor(() => roar == null, 5));
			Assert.True(Bm.movingBar.transform.Find("smallEffect").gameObject.activeSelf);
			Assert.True(Bm.movingBar.transform.localScale.x < 1f);
			// Up to 300 s for the boss to be broken, after which a spawned Death copy must exist.
			Assert.True(WaitFor(() => boss.noneFlg, 300));
			Assert.NotNull(GameObject.Find("Death(Clone)"));
		}

		// Mended slips: cancelling the dialog refunded coins for an item owned but not bought then;
		// a shot from the Shot item hitting a bumper threw, for a shot has no ShootBall.
		[Fact]
		public void CancelGivesNoCoinsForAnItemNotPaidFor()
		{
			Start("brick");
			Host.Frames(2);
			Host.Send("ItemStartDialog", "PenetrationUseButton", null);
			Host.Send("ItemStartDialog", "PenetrationBuyButton", null);
			// Use, buy, then cancel: coins stay at 4990 and one item stays held, but penetration
			// is not switched on and the dialog is gone.
			Host.Send("ItemStartDialog", "CancelButton", null);
			Assert.Equal(4990, ItemManager.Coin);
			Assert.Equal(1, BrickManager.ItemPenetrationHave);
			Assert.False(BrickManager.ItemPenetrateOn);
			Assert.Null(GameObject.Find("ItemStartDialog"));
		}

		[Fact]
		public void AShotHittingABumperDamagesIt()
		{
			Play("ItemShotUseButton", "ShotBuyButton");
			// The tenth brick in child order is made a bumper before the shot.
			global::Brick bumper = Bricks[9];
			bumper.brickType = global::Brick.BrickType.Bumper;
			Host.Tap(320, 300);
			Assert.True(WaitFor(() => bumper.noneFlg, 5));
			// Besides breaking within 5 s, the run must log no "[exception]" line.
			Assert.DoesNotContain("[exception]", Output.ToString());
		}
	}
}
