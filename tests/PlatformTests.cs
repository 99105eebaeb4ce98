/*
 * Checks the platform layer the apps call into: the ad table and ad callbacks, rewarded video, the
 * offer wall, in-app purchases, the back key and screen shots. Each test starts an app, drives it
 * by clicks and messages, and reads the captured console output, the test server's history or the
 * save. Until steps frames with real 10 ms sleeps, up to 200 times, where a server reply must
 * first arrive. Diamonds reads the count held in the first NewUser2 save row.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using Cross.Android.Ad;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class PlatformTests : GameTest
	{
		// frames (with real time for the server's replies) until COND holds
		private static bool Until(Func<bool> cond)
		{
			// At most 200 frames and about 2 s of sleep; the final cond() decides the result.
			for (int i = 0; i < 200 && !cond(); i++) { Host.Frame(); Thread.Sleep(10); }
			return cond();
		}

		private static int Diamonds { get { return UserSave.NewUser2List[0].int02; } }

		[Fact]
		public void AdManagerLoadsItsTableFromTheServerOrElseFromItsCacheAndPicksByWeight()
		{
			Start("goldfish");
			Assert.True(Until(() => AdManager.AdTable != null));
			Assert.Equal(new[] { 0, 1, 2, 1000, 1001, 1002 }, AdManager.AdTable.list.Select(s => s.id));
			int network = -1;
			// Judge reports its chosen network through the callback; with 1 it must report network
			// 1.
			AdManager.Judge(1, (n, s) => network = n);
			Assert.Equal(1, network);

			Restart("goldfish");
			// Stopping the server after the restart leaves the table empty at first, then it loads
			// from the cache: IsConnect false, same six ids.
			GameServer.Server.Stop();
			Assert.Null(AdManager.AdTable);
			Assert.True(Until(() => AdManager.AdTable != null));
			Assert.False(AdManager.IsConnect);
			Assert.Equal(new[] { 0, 1, 2, 1000, 1001, 1002 }, AdManager.AdTable.list.Select(s => s.id));
		}

		[Fact]
		public void InterstitialButtonShowsMainManagersInterstitialAndTheBridgeCallbacksReachItById()
		{
			Start("goldfish");
			Host.Frames(5);
			Host.Click("BtInterstitial");
			Host.Frames(4);
			Assert.Contains("[ad] AdController Interstitial \"interstitial\"", Output.ToString());
			bool opened = false;
			AdManager.OpenEvent2 = () => opened = true;
			Host.Send("AdManager", "OnShowSuccess", "banner");
			// OnShowSuccess with the id "banner" must not fire OpenEvent2; only "interstitial"
			// does.
			Assert.False(opened);
			Host.Send("AdManager", "OnShowSuccess", "interstitial");
			Assert.True(opened);
		}

		[Fact]
		public void RewardedVideoButtonGivesALife()
		{
			Start("bubble");
			Host.Frames(3);
			LifeManager.UseLife();
			LifeManager.UseLife();
			Host.Click("UnityAdsEndButton");
			Host.Frames(4);
			Assert.Contains("[ad] AppLovin rewarded video", Output.ToString());
			// After two lives are used, the rewarded video gives one back, leaving 4.
			Assert.Equal(4, LifeManager.Life);
		}

		[Fact]
		public void OfferwallTurnsItsPointsIntoDiamonds()
		{
			Start("goldfish");
			Host.Frames(5);
			int before = Diamonds;
			Host.Click("TapjoyShowOfferButton");
			Host.Frames(8);
			Assert.Equal(before + 10, Diamonds);
		}

		[Fact]
		public void PurchaseFromTheShopIsRefusedAndGrantsNothing()
		{
			Start("goldfish");
			Host.Frames(5);
			int before = Diamonds;
			Host.Click("ShopButton");
			Host.Frames(2);
			Assert.True(GameObject.Find("BillingPanel").activeSelf);
			Host.Click("wanwansheep_diamond_1");
			Host.Frames(3);
			// Frames, a real 200 ms sleep and more frames give the declined purchase time to
			// report.
			Thread.Sleep(200);
			Host.Frames(3);
			Assert.Contains("[billing] purchase wanwansheep_diamond_1: PaymentDeclined", Output.ToString());
			Assert.Equal(before, Diamonds);
			// A declined purchase posts no history row of type 20.
			Assert.DoesNotContain(GameServer.Server.History("insertCommonHistory"), r => r["type"] == "20");
		}

		[Fact]
		public void PaidPurchaseGrantsItsDiamondsAndSendsItsHistoryRow()
		{
			Start("goldfish");
			Host.Frames(5);
			int before = Diamonds;
			Host.Click("ShopButton");
			Host.Frames(2);
			// Marks diamond_2 to be paid on its next purchase, so this buy succeeds.
			UnityEngine.Purchasing.UnityPurchasing.TestPayNextPurchase("wanwansheep_diamond_2");
			Host.Click("wanwansheep_diamond_2");
			Assert.True(Until(() => GameServer.Server.History("insertCommonHistory").Any(r => r["type"] == "20")));
			// The paid buy grants 46 diamonds; its row carries the product's enum value as int02
			// and 46 as int03.
			Assert.Equal(before + 46, Diamonds);
			var row = GameServer.Server.History("insertCommonHistory").Single(r => r["type"] == "20");
			Assert.Equal(((int)Cross.Android.BillingProductId.wanwansheep_diamond_2).ToString(), row["int02"]);
			Assert.Equal("46", row["int03"]);
		}

		[Fact]
		public void BackKeyOpensTheQuitDialogWhosePositiveButtonQuits()
		{
			Start("goldfish");
			Host.Frames(5);
			Input.PressKey(KeyCode.Escape);
			Host.Frames(2);
			Assert.Contains("Dialog.show(17301543, \"Check\", \"App Exit?\", \"Yes\", \"AndroidButtonDialogQuit\", \"Positive\"", Output.ToString());
			// The dialog alone does not quit; only its Positive message sets QuitRequested.
			Assert.False(Host.QuitRequested);
			Host.Send("AndroidButtonDialogQuit", "Positive", "");
			Assert.True(Host.QuitRequested);
		}

		[Fact]
		public void ScreenShotButtonSavesTheScreenAndSharesIt()
		{
			Start("brick");
			Host.Frames(3);
			Host.Click("ScreenShotButton");
			Host.Frames(6);
			// The saved path is taken from the "[screenshot]" output line; finally deletes the
			// file even when an assert fails.
			string path = Regex.Match(Output.ToString(), @"\[screenshot\] (.*\.png)").Groups[1].Value;
			try
			{
				Assert.True(File.Exists(path));
				// The file must sit in its folder under this test's data path, and the share line
				// must carry its full path.
				Assert.Equal(Path.Combine(DataPath, "BattleJelly"), Path.GetDirectoryName(path));
				Assert.Contains("#battlejelly_game |  | " + Path.GetFullPath(path), Output.ToString());
				Assert.True(GameObject.Find("ScreenShotTexture").activeSelf);
			}
			finally { File.Delete(path); }
		}
	}
}
