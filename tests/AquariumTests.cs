/*
 * Drives the goldfish game through the Host, as a player would, to check the Aquarium: reaching it
 * from the pond, growth, feeding, shipping and selling, releasing, enlarging the tank, its
 * tutorial, the picture book and the stall. Most tests begin with the Aquarium helper, which boots
 * the game, writes tank fish straight into the save, travels there from the pond and grants gold
 * and silver fish. They then walk the status and sell dialogs by object name through OpenFish and
 * Ship. A click that opens UI is followed by a frame, and a scene change by 1.2 seconds of frames.
 */
using System;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class AquariumTests : GameTest
	{
		/// <summary>
		/// Name of the pond scene's object that takes the pond's button messages (AquariumButton,
		/// TutorialEnd and the like) sent through Host.Send.
		/// </summary>
		private const string Pond = "3 GoldFish Manager";

		// A player past the first-run tutorial whose pond has sent N special fish (kind 200, "赤") to the tank, written as
		// GoldFishManager.SpecialFishSetJudge writes them (the full pond path is in the first test), who then goes
		// to the Aquarium with the pond's AquariumButton and gets gold/silver fish as AquariumManager.GetGift gives them.
		private AquariumManager Aquarium(int fish = 1, int asset1 = 0, int asset2 = 0, bool tutorial = false, int grow = 3600)
		{
			Start("goldfish");
			// Two frames take the game from Main to Title, as BootTests checks, before the save is
			// touched.
			Host.Frames(2);
			TutorialAquarium.TutorialAruariumFlg = tutorial;
			GoldFishManager.TutorialFlg = false;
			for (int i = 0; i < fish; i++)
			{
				// Each fish raises the first picture-book entry's tank count and adds one tank
				// row, with i + 1 passed as its numbers, so the rows stay distinct.
				UserSave.UserNewFishPictureList[0].aquarium_count += 1;
				UserSave.SaveNewFishPicture(UserSave.UserNewFishPictureList[0]);
				UserSave.oRMAccess.UpdateAquariumFish(200, 0, 0, DateTime.Now, grow, 3600, 0, i + 1, "1", 4, 1000, 1000, 0, 0, 0, 0, 5, i + 1);
			}
			// The rows are read back into the in-memory list, so the Aquarium scene built next
			// sees them.
			UserSave.UserAquariumFishList = UserSave.oRMAccess.GetAquariumFish();
			Host.Send(Pond, "AquariumButton", null);
			// 1.2 seconds is 72 frames at the Host's sixty a second, long enough for the scene
			// change to finish.
			Host.Wait(1.2f);
			AquariumManager am = UnityEngine.Object.FindObjectOfType<AquariumManager>();
			// The grants come after arrival, so the counts are set on the Aquarium's manager. A
			// count of 0 is still sent.
			am.GetGift((int)AquariumManager.PresetType.Item, (int)AquariumManager.ElementType.Asset1, asset1);
			am.GetGift((int)AquariumManager.PresetType.Item, (int)AquariumManager.ElementType.Asset2, asset2);
			return am;
		}

		/// <summary>
		/// Host.Find returns null for a missing object, so a missing label fails the test with an
		/// exception rather than an assert.
		/// </summary>
		private static string Text(string name) { return Host.Find(name).GetComponent<UILabel>().text; }

		private static void OpenFish(int n)
		{
			Host.Click("Status Button");
			Host.Frame();
			Host.Click("Status Fish " + n);
			Host.Frame();
		}

		/// <summary>
		/// Opens the fish's status, switches the dialog to shipping with ShortAssetButton, picks
		/// the fish again, confirms, sends it and closes the dialog.
		/// </summary>
		private static void Ship(int n)
		{
			OpenFish(n);
			Host.Send("Status Dialog", "ShortAssetButton", null);
			Host.Click("Status Fish " + n);
			Host.Frame();
			Host.Click("Sell Confirm Button");
			Host.Click("Send Sell");
			Host.Click("Status Close");
			Host.Frame();
		}

		// A new player: after ten minutes' play the pond's aquarium tutorial makes a special fish; caught, it swims in the tank.
		[Fact]
		public void ANewPlayersSpecialFishFromThePondSwimsInTheAquarium()
		{
			Start("goldfish");
			// 601 seconds is 36060 frames, just past the ten minutes of play after which the
			// pond's aquarium tutorial begins.
			Host.Wait(601f);
			Host.Send(Pond, "TutorialEnd", null);
			Host.Send(Pond, "ConsumeItemUse", "1");
			Host.Frames(2);
			// Press only prints a line and returns false for a name with no active object, so
			// numbers with no fish swimming do not fail the test.
			for (int n = 1; n <= 15; n++) Host.Press("Fish " + n);
			Host.Send(Pond, "AquariumTutotorialButton1", null);
			Host.Send(Pond, "AquariumTutotorialButton2", null);
			Host.Frames(2);
			for (int n = 1; n <= 15; n++) Host.Press("Fish " + n);
			Host.Send(Pond, "AquariumButton", null);
			Host.Wait(1.2f);
			Assert.Equal("Aquarium", Application.loadedLevelName);
			Assert.Equal("fish1_3", Host.Find("Fish 1").GetComponent<AquariumFish>().uiSprite.spriteName);
			Assert.Null(Host.Find("Fish 2"));
			Assert.NotNull(Host.Find("Tutorial Step 2"));
			Host.Send("Aquarium Manager", "GameButton", null);
			Host.Wait(1.2f);
			Assert.Equal("Game", Application.loadedLevelName);
		}

		// Back at the pond, a tank fish's growth time runs down in play, and the finish icon shows when it is grown.
		[Fact]
		public void ATankFishGrowsWhileThePondIsPlayed()
		{
			Aquarium(grow: 10);
			Host.Send("Aquarium Manager", "GameButton", null);
			Host.Wait(1.2f);
			// Kit.Get reads the manager's aquariumFinishIcon field directly, as no scene object is
			// looked up by name here.
			GameObject icon = (GameObject)Player.Scenes.Kit.Get(UnityEngine.Object.FindObjectOfType<GoldFishManager>(), "aquariumFinishIcon");
			Assert.False(icon.activeSelf);
			// The fish was written with 10 seconds left to grow, so 12 seconds of pond play is
			// enough for the icon to show.
			Host.Wait(12f);
			Assert.True(icon.activeSelf);
		}

		[Fact]
		public void FeedingUpToTheThresholdRaisesTheRank()
		{
			Aquarium(asset1: 1, asset2: 10);
			OpenFish(1);
			Host.Click("Food Dialog Button");
			// Five feeds with food 0 are expected to use up all ten silver fish granted and leave
			// the fish at rank 3. One feed with food 1 then brings it to rank 1.
			for (int i = 0; i < 5; i++) Host.Send("Status Dialog", "FoodButton", 0);
			Host.Frames(30);
			Assert.Equal(0, UserSave.NewUser2List[0].status_asset2);
			Assert.Equal(3, Host.Find("Fish 1").GetComponent<AquariumFish>().rank);
			Assert.NotNull(Host.Find("UI Root/Status Dialog/Rank B"));
			Host.Send("Status Dialog", "FoodButton", 1);
			Assert.Equal(1, Host.Find("Fish 1").GetComponent<AquariumFish>().rank);
			Assert.DoesNotContain("[exception]", Output.ToString());
		}

		[Fact]
		public void AGrownFishIsShippedToTheStall()
		{
			Aquarium(asset1: 10);
			Ship(1);
			// Once shipped, the fish is no longer in the tank.
			Assert.False(GameObject.Find("UI Root/Tank/Fish 1") != null);
			Host.Click("Stall Button");
			Host.Frame();
			Assert.Equal(MasterSave.LoadSelectFishMst(200).name_us, Text("UI Root/Stall/Sell Fish 1/Name"));
			Assert.Equal(0, UserSave.UserAquariumSellList[0].status);
			Assert.Equal(1800, UserSave.UserAquariumSellList[0].time_to_sell_max);
		}

		[Fact]
		public void ASoldFishPaysWhatTheResultDialogShows()
		{
			Aquarium(asset1: 20);
			Ship(1);
			Host.Click("Stall Button");
			Host.Frame();
			Host.Click("Sell Fish 1");
			Host.Click("ShortAssetButton");
			Host.Wait(1.1f);
			Host.Click("Sell Fish 1");
			int coin = UserSave.StatusCoin, asset1 = UserSave.NewUser2List[0].status_asset1, asset2 = UserSave.NewUser2List[0].status_asset2;
			// Substring(1) drops the label's first character, a sign such as the x the other
			// labels show, so the rest parses as a number.
			int shownCoin = int.Parse(Text("UI Root/Sell Result/Coin").Substring(1)), shown1 = int.Parse(Text("UI Root/Sell Result/Asset1").Substring(1));
			int shown2 = int.Parse(Text("UI Root/Sell Result/Asset2").Substring(1));
			Host.Click("GetButton");
			Host.Wait(2f);
			// The shown coin is checked to fall between 100 and 200, and the totals on screen to
			// equal the values read before GetButton plus what was shown.
			Assert.InRange(shownCoin, 100, 200);
			Assert.Equal((coin + shownCoin).ToString(), Text("UI Root/Coin"));
			Assert.Equal((asset1 + shown1).ToString(), Text("UI Root/Asset1"));
			Assert.Equal((asset2 + shown2).ToString(), Text("UI Root/Asset2"));
			Assert.Equal(-1, UserSave.UserAquariumSellList[0].status);
			Assert.Null(Host.Find("Sell Result"));
			Assert.DoesNotContain("[exception]", Output.ToString());
		}

		[Fact]
		public void AReleasedFishPaysItsPriceAndTheBulkReleasePaysTheShownSum()
		{
			Aquarium(fish: 3);
			int coin = UserSave.StatusCoin;
			OpenFish(1);
			Host.Click("Goodbye Confirm Button");
			// One fish released pays 20. The two picked for bulk release show a sum of 40, so the
			// coin total rises by 60 and the ten-place tank is left empty.
			Assert.Equal("x20", Text("UI Root/Status Dialog/Goodbye Confirm/Goodbye Price"));
			Host.Click("Goodbye");
			Host.Frame();
			Assert.Equal(coin + 20, UserSave.StatusCoin);
			Host.Click("Goodbye Check Button");
			Host.Send("Status Fish 2", "GoodByeFishSetButton", null);
			Host.Send("Status Fish 3", "GoodByeFishSetButton", null);
			Host.Frame();
			Host.Click("Goodbye Dialog Open");
			Assert.Equal("x40", Text("UI Root/Status/Goodbye Dialog/Sum"));
			Host.Click("Goodbye OK");
			Host.Frame();
			Assert.Equal(coin + 60, UserSave.StatusCoin);
			Assert.Equal("0/10", Text("UI Root/Status/Tank"));
		}

		[Fact]
		public void TheTankIsEnlargedWithGoldFishAndRefusedWithTooFew()
		{
			Aquarium(asset1: 2);
			Host.Click("Status Button");
			Host.Frame();
			Host.Send("Status", "AquariumMaxBuyButton", null);
			Host.Frame();
			Assert.Equal(0, UserSave.NewUser2List[0].status_asset1);
			// Buying one extra place spends both gold fish granted (2 to 0) and makes the tank 1
			// of 11. The next place is priced at 3, which the now-empty stock cannot pay.
			Assert.Equal("1/11", Text("UI Root/Status/Tank"));
			Assert.NotNull(Host.Find("Status Fish 11"));
			Assert.Equal("x3", Text("UI Root/Status/Tank Price"));
			Host.Send("Status", "AquariumMaxBuyButton", null);
			Host.Frame();
			Assert.NotNull(Host.Find("Not Enough Asset1"));
			Assert.Equal(1, UserSave.NewUser2List[0].status_aquarium_max_buy);
		}

		[Fact]
		public void TheTutorialStepsWithItsButtonAndGivesSilverFishAtStepNine()
		{
			Aquarium(tutorial: true);
			Assert.NotNull(Host.Find("Tutorial Step 2"));
			// Eight NextButton presses move the tutorial from step 2 to step 10, past step nine,
			// where the silver fish gift is given.
			for (int i = 0; i < 8; i++) { Host.Send("Tutorial", "NextButton", null); Host.Frame(); }
			Assert.NotNull(Host.Find("Tutorial Step 10"));
			Assert.Null(Host.Find("Tutorial Step 2"));
			Assert.Equal(TutorialAquarium.GiftAsset2Num, UserSave.NewUser2List[0].status_asset2);
		}

		[Fact]
		public void ThePictureBookNamesTheSpeciesInTheTankOnly()
		{
			Aquarium();
			Host.Click("Picture Book Button");
			Host.Frame();
			PictureBook[] cells = UnityEngine.Object.FindObjectsOfType<PictureBook>();
			// One picture-book cell for each master fish and each extra fish. Only the species in
			// the tank shows its name; the others stay ???.
			Assert.Equal(MasterSave.MstFishList.Count + MasterSave.MstExFishList.Count, cells.Length);
			Assert.Single(cells, c => c.nameUILabel.text != "???");
			Assert.Contains(cells, c => c.nameUILabel.text == MasterSave.MstFishList[0].name_us && c.uiSprite.color == Color.white);
			Assert.DoesNotContain("[exception]", Output.ToString());
		}

		[Fact]
		public void TheStallShowsTheLatestShipmentFirst()
		{
			Aquarium(fish: 2, asset1: 20);
			Ship(1);
			Ship(2);
			Host.Click("Stall Button");
			Host.Frame();
			// The second shipment carries sell_count 2 and sits further left than the first.
			Assert.Equal(2, Host.Find("Sell Fish 2").GetComponent<SellFish>().tblAquariumSell.sell_count);
			Assert.True(Host.Find("Sell Fish 2").transform.localPosition.x < Host.Find("Sell Fish 1").transform.localPosition.x);
		}
	}
}
