// The bubble shooter (app bubble): a stage chosen in Stage and played in Game by taps, items, clear, game over, lives.
using System.Collections.Generic;
using System.Linq;
using Player.Scenes;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class BubbleTests : GameTest
	{
		BubbleManager Bm { get { return Object.FindObjectOfType<BubbleManager>(); } }
		/// <summary>
		/// Reads the manager's bubbleList by name through Get, a list of rows; broken bubbles keep
		/// their slot with noneFlg set, so only those without it are counted.
		/// </summary>
		int Bubbles { get { return ((List<List<global::Bubble>>)Bm.Get("bubbleList")).SelectMany(r => r).Count(b => !b.noneFlg); } }
		string Label(string name) { return GameObject.Find(name).GetComponent<UILabel>().text; }

		// Stage 1's map (BubbleMap.txt): row r of the grid at screen y 932 - 40r; with seed 1 the shots come red, blue, red, green.
		void Play(int stage)
		{
			// Seeding before Start makes the colour order named above repeat in every run.
			Random.InitState(1);
			Start("bubble");
			Host.Frames(3);
			Host.Tap(320, 568);
			Host.Send("Stage " + stage, "OnDown", null);
			Host.Send("Stage " + stage, "OnUp", null);
			Host.Wait(6);
		}

		/// <summary>
		/// Each shot is a tap at the aim point, then 2 s for the bubble to fly and settle.
		/// </summary>
		void Shoot(float x, float y) { Host.Tap(x, y); Host.Wait(2); }

		// Stage 1 cleared by four shots (seed 1), then the clear's result.
		void ClearStage1()
		{
			Play(1);
			// Four shots along screen y 812 at rising x, matching seed 1's colours.
			foreach (float x in new[] { 184f, 252f, 343f, 434f }) Shoot(x, 812);
			Host.Wait(10);
		}

		/// <summary>
		/// Twenty 50 ms real sleeps, each followed by a frame (about 1 s), give the test server's
		/// HTTP replies time to arrive and be handled.
		/// </summary>
		void Http() { for (int i = 0; i < 20; i++) { System.Threading.Thread.Sleep(50); Host.Frame(); } }

		[Fact]
		public void AStageChosenInStageShowsItsMapInGame()
		{
			Play(2);
			// Choosing stage 2 first leaves the Title scene loaded; stage 1 then loads Game.
			Assert.Equal("Title", Application.loadedLevelName);
			Host.Send("Stage 1", "OnDown", null);
			Host.Send("Stage 1", "OnUp", null);
			Host.Wait(6);
			Assert.Equal("Game", Application.loadedLevelName);
			// Stage 1 opens with 32 bubbles, 0 of 2 targets and 20 moves.
			Assert.Equal(32, Bubbles);
			Assert.Equal("0/2", Label("Target"));
			Assert.Equal("20", Label("Moves"));
		}

		[Fact]
		public void AShotPopsItsColourGroupAndWhatHangsFreeDrops()
		{
			Play(1);
			Shoot(184, 812);
			Assert.Equal("1/2", Label("Target"));
			// 32 + 1 − 7 − 2 = 24: the shot adds one bubble, its colour group of 7 pops and 2 left
			// hanging drop.
			Assert.Equal(32 + 1 - 7 - 2, Bubbles);
			Host.Wait(3);
			Assert.Equal("900", Label("Score"));
		}

		[Fact]
		public void AnItemIsBoughtWithCoinsAndUsedOnTheNextShot()
		{
			Play(1);
			Host.Tap(154, 69);
			Assert.True(GameObject.Find("itemPenetrationDialog").activeSelf);
			Host.Send("Bubble Manager", "ItemBuyPenetrate", null);
			Assert.Equal(5000 - BubbleManager.ItemPenetrationPrice, ItemManager.Coin);
			// After buying, the last ShootBall beside the shooter has type 10.
			Assert.Equal(10, Bm.shootBubble.transform.parent.GetComponentsInChildren<ShootBall>().Last().Type);
			Host.Frame();
			Assert.NotNull(GameObject.Find("Item Back 1 Pe"));
			Shoot(320, 700);
			Assert.Equal(0, BubbleManager.ItemPenetrationHave);
			Http();
			Assert.Contains(GameServer.Server.History("insertCommonHistory"), r => r["int01"] == "1");
		}

		[Fact]
		public void ClearingAStageKeepsStarsAndBestScoreAndPostsTheResult()
		{
			ClearStage1();
			Http();
			Assert.True(GameObject.Find("Star 3").activeSelf);
			Assert.Equal(3, StageSelectManager.StarLoad(1));
			Assert.Equal(1, StageSelectManager.Level);
			// The best score stored under BestScoreSave1 must equal the score shown.
			Assert.Equal(Label("Score"), PlayerPrefs.GetInt("BestScoreSave1").ToString());
			Assert.Contains(GameServer.Server.History("insertCommonHistory"), r => r["int01"] == "1" && r["int05"] == "1");
		}

		[Fact]
		public void GameOverOffersAContinueForCoinsThenARetryForALife()
		{
			Play(1);
			// Twenty shots at x 560 spend all 20 moves without a clear, which opens the continue
			// dialog.
			for (int i = 0; i < 20; i++) Shoot(560, 700);
			Host.Wait(3);
			Assert.True(GameObject.Find("Continue Dialog").activeSelf);
			Host.Send("Bubble Manager", "ContinueYesButton", null);
			Assert.Equal(5000 - BubbleManager.ContinuePrice, ItemManager.Coin);
			for (int i = 0; i < 5; i++) Shoot(560, 700);
			Host.Wait(3);
			Host.Send("Bubble Manager", "ContinueNoButton", null);
			Host.Wait(3);
			Assert.True(GameObject.Find("Game Over Dialog").activeSelf);
			Host.Send("Bubble Manager", "RetryButton", null);
			Host.Wait(3);
			// Entering the stage left 4 lives; the retry uses one, leaving 3, and the map is
			// rebuilt to 32.
			Assert.Equal(3, LifeManager.Life);
			Assert.Equal(32, Bubbles);
		}

		[Fact]
		public void WithNoLifeLeftRetryOpensTheRepairDialogFiveLivesForCoinsOrOneForAVideo()
		{
			Play(1);
			// Four retries take the 4 lives left after entering the stage down to 0.
			for (int i = 0; i < 4; i++) { Host.Send("Bubble Manager", "RetryButton", null); Host.Wait(3); }
			Assert.Equal(0, LifeManager.Life);
			Host.Send("Bubble Manager", "RetryButton", null);
			Host.Send("No Life Dialog", "LifeRecoverButton", null);
			Host.Frames(3);
			// The video recovery gives one life, which is back to 0 after the wait.
			Assert.Equal(1, LifeManager.Life);
			Assert.Contains("[ad]", Output.ToString());
			Host.Wait(6);
			Assert.Equal(0, LifeManager.Life);
			Host.Send("Bubble Manager", "RetryButton", null);
			Host.Send("No Life Dialog", "YesButton", null);
			// Paying RepairPrice sets 5 lives, and one of them is used after the wait.
			Assert.Equal(5, LifeManager.Life);
			Assert.Equal(5000 - BubbleManager.RepairPrice, ItemManager.Coin);
			Host.Wait(6);
			Assert.Equal(4, LifeManager.Life);
		}

		[Fact]
		public void AStageStartUsesALifeAndWithNoneLeftOpensTheRepairDialog()
		{
			Play(1);
			Assert.Equal(4, LifeManager.Life);
			for (int i = 0; i < 4; i++) { Host.Send("Bubble Manager", "RetryButton", null); Host.Wait(3); }
			Host.Send("Bubble Manager", "StageButton", null);
			Host.Wait(2);
			Host.Send("Stage 1", "OnDown", null);
			Host.Send("Stage 1", "OnUp", null);
			Host.Wait(2);
			// With no life left the Stage scene stays and the no-life dialog opens.
			Assert.Equal("Stage", Application.loadedLevelName);
			Assert.True(GameObject.Find("No Life Dialog").activeSelf);
		}

		// Row 1 of Achieve.txt: a stage played once pays 100 coins.
		[Fact]
		public void AnAchievementRewardIsClaimed()
		{
			ClearStage1();
			Host.Send("Bubble Manager", "StageButton", null);
			Host.Wait(2);
			Host.Click("Achieve Button");
			// Two claims on row 1 pay its 100 once: 5000 + 100 = 5100, and achievement 1's stored
			// state becomes 2.
			for (int i = 0; i < 2; i++) { Host.Frame(); Host.Send("Achieve 1", "AchieveGetButton", null); }
			Assert.Equal(5100, ItemManager.Coin);
			Assert.Equal(2, AchieveManager.AchieveGetLoad(1));
			Assert.Equal("x100", Label("Num"));
			Restart("bubble");
			Host.Frames(3);
			Host.Click("Achieve Button");
			Host.Frame();
			Host.Send("Achieve 1", "AchieveGetButton", null);
			Host.Send("Achieve 2", "AchieveGetButton", null);
			// After the restart on the same data, claiming rows 1 and 2 leaves coins at 5000 and
			// no penetration item held.
			Assert.Equal(5000, ItemManager.Coin);
			Assert.Equal(0, BubbleManager.ItemPenetrationHave);
		}

		[Fact]
		public void ReviewOpensTheBubbleShootersStorePage()
		{
			Start("bubble");
			Host.Frames(3);
			Host.Click("Review Button");
			// The native dialog call and, after Positive, the store page opened are both read from
			// the captured console output.
			Assert.Contains("[android] com.obveza.utility.Dialog.show(17301543,", Output.ToString());
			Host.Send("Review Dialog", "Positive", null);
			Assert.Contains("[open] market://details?id=com.obveza.circleshoot", Output.ToString());
			Assert.Equal(1, ReviewDialog.AppRateFlg);
		}
	}
}
