/*
 * Plays the goldfish pond scene through messages to its manager object, taps and presses, then
 * checks fish growth, catching, the dog and cat, the decoration shop and what the save holds. Pond
 * starts the app and returns the GoldFishManager. Fish finds fish n among all objects, so a
 * caught, inactive fish is still found. GrownFish hatches and grows every fish for the catch and
 * save tests. Restart reuses the same data folder, so values read before it show whether they were
 * saved.
 */
using System.Linq;
using Player.Scenes;
using UnityEngine;
using Xunit;

namespace Tests
{
	// The goldfish pond (scene Game): fish, food, catching, the dog, the cat, the decoration shop and the save.
	public class PondTests : GameTest
	{
		/// <summary>
		/// Name of the object that receives the manager's button messages.
		/// </summary>
		private const string Manager = "3 GoldFish Manager";

		private GoldFishManager Pond() { Start("goldfish"); Host.Frames(2); return Object.FindObjectOfType<GoldFishManager>(); }

		/// <summary>
		/// First throws if no fish has that number.
		/// </summary>
		private static Fish Fish(int n) { return Host.AllObjects.First(g => g.name == "Fish " + n).GetComponent<Fish>(); }

		// The tutorial's first step hatches every egg and gives a haste item; the item grows them all at once.
		private static void GrownFish() { Host.Send(Manager, "TutorialEnd", null); Host.Send(Manager, "ConsumeItemUse", "1"); Host.Frames(2); }

		[Fact]
		public void EggsHatchAndGrowWhileThereIsFood()
		{
			Pond();
			Host.Send(Manager, "EggGenerateButton", null);
			Host.Send(Manager, "FishFoodSetButton", "1");
			Host.Frame();
			Assert.Equal("egg", Fish(1).uiSprite.spriteName);
			// Within 21 s all 15 fish grow from egg to growth 1 and show a fish0_ sprite.
			Host.Wait(21f);
			Assert.All(Enumerable.Range(1, 15), n => Assert.Equal(1, Fish(n).fishGrowth));
			Assert.StartsWith("fish0_", Fish(1).uiSprite.spriteName);
		}

		[Fact]
		public void TutorialStepsAfterTheNameGiveTheFirstEggsAndAHasteItemThenClose()
		{
			Pond();
			GameObject.Find("Dog Name Input").GetComponent<UIInput>().value = "Pochi";
			Host.Send("Dog Name Page", "DogNameSetButton", null);
			Host.Frame();
			// Click returns whether the button was found, so each step's button must exist.
			foreach (string step in new[] { "TutorialEnd", "TutorialMedicine", "TutorialFinish" }) { Assert.True(Host.Click(step + " Button")); Host.Frame(); }
			Assert.Equal("egg", Fish(1).uiSprite.spriteName);
			Assert.Equal(1, UserSave.StatusConsumeItemHasteGrowthHave);
			Assert.Null(GameObject.Find("Tutorial"));
			Assert.False(GoldFishManager.TutorialFlg);
		}

		[Fact]
		public void CaughtFishPaysItsPriceOnTheCoinLabel()
		{
			Pond();
			GrownFish();
			// Price comes from the master data for fish 1's kind; since coins then equal the
			// price, the pond starts with 0 coins.
			int price = MasterSave.LoadSelectFishMst(Fish(1).kindNumber).coin;
			Assert.True(Host.Press("Fish 1"));
			Host.Wait(1f);
			Assert.False(Fish(1).gameObject.activeSelf);
			Assert.Equal(price, UserSave.StatusCoin);
			Assert.Equal(price.ToString(), GameObject.Find("Coin Label").GetComponent<UILabel>().text);
		}

		[Fact]
		public void DogIsPettedAndEatsTheFoodPutInItsBowl()
		{
			Pond();
			Host.Press("Dog");
			// One press pets once; a tap at the bowl adds one food with se_esa, and within 8 s it
			// is eaten (0 left) with se_taberu.
			Assert.Equal(1, UserSave.DogStroke);
			Host.Tap(160f, 818f);
			Assert.Equal(1, UserSave.NewUser2List[0].dog_food);
			Assert.Contains("[audio] play se_esa", Output.ToString());
			Host.Wait(8f);
			Assert.Equal(0, UserSave.NewUser2List[0].dog_food);
			Assert.Contains("[audio] play se_taberu", Output.ToString());
		}

		[Fact]
		public void CatComesAfterItsTimerAndMakesAFishSickWhenTheDogIsNeglected()
		{
			Pond();
			GameObject.Find("Dog Name Input").GetComponent<UIInput>().value = "Pochi";
			Host.Send("Dog Name Page", "DogNameSetButton", null);
			// Dog love is zeroed before the restart so the neglected dog lets the cat act.
			UserSave.DogLove = 0f;
			Restart("goldfish");
			Host.Frames(2);
			Host.Send(Manager, "EggGenerateButton", null);
			Host.Send(Manager, "FishFoodSetButton", "1");
			// The cat is absent at 299 s, present by 301 s and gone by 307 s, leaving exactly one
			// fish at growth 4.
			Host.Wait(299f);
			Assert.Null(GameObject.Find("Cat"));
			Host.Wait(2f);
			Assert.NotNull(GameObject.Find("Cat"));
			Host.Wait(6f);
			Assert.Null(GameObject.Find("Cat"));
			Assert.Single(Enumerable.Range(1, 15), n => Fish(n).fishGrowth == 4);
		}

		[Fact]
		public void DecorationIsBoughtSetAndRemovedInTheShop()
		{
			Pond();
			// 500 coins buy the first item exactly, leaving 0; Set shows the decoration and sets
			// item 900's param to 1, Remove clears both.
			UserSave.StatusCoin = 500;
			Assert.True(Host.Click("Decoration Shop Button"));
			Host.Frame();
			Host.Send("Decoration Shop Item(Clone)", "BuyButton", null);
			Assert.Equal(0, UserSave.StatusCoin);
			Host.Send("Decoration Shop Item(Clone)", "SetButton", null);
			Assert.True(GameObject.Find("Decoration(Clone)").activeSelf);
			Assert.Equal(1, UserSave.UserItemsList.Single(i => i.item_id == 900).item_param01);
			Host.Send("Decoration Shop Item(Clone)", "RemoveButton", null);
			Assert.Null(GameObject.Find("Decoration(Clone)"));
			Assert.Equal(0, UserSave.UserItemsList.Single(i => i.item_id == 900).item_param01);
		}

		[Fact]
		public void EachShopRowsButtonsReachTheirOwnRow()
		{
			Pond();
			UserSave.StatusCoin = 1000;
			Host.Click("Decoration Shop Button");
			Host.Frame();
			// The second row's own buttons, clicked by OnClick, must act on item 901: 1000 coins
			// go to 0 and 901 is set.
			Transform row = Host.AllObjects.Where(g => g.name == "Decoration Shop Item(Clone)").ElementAt(1).transform;
			row.Find("Buy Button").gameObject.SendMessage("OnClick");
			Host.Frame();
			row.Find("Set Button").gameObject.SendMessage("OnClick");
			Assert.Equal(0, UserSave.StatusCoin);
			Assert.Equal(1, UserSave.UserItemsList.Single(i => i.item_id == 901).item_param01);
		}

		[Fact]
		public void FishAndCoinsAreAsSavedAfterQuitAndANewStart()
		{
			Pond();
			GrownFish();
			Host.Press("Fish 1");
			int coins = UserSave.StatusCoin, kind = Fish(2).kindNumber;
			Restart("goldfish");
			Host.Frames(2);
			Assert.Equal(coins, UserSave.StatusCoin);
			Assert.Equal(coins.ToString(), GameObject.Find("Coin Label").GetComponent<UILabel>().text);
			Assert.False(Fish(1).gameObject.activeSelf);
			// GrownFish left fish 2 at growth 3; that and its kind must come back from the save.
			Assert.Equal(3, Fish(2).fishGrowth);
			Assert.Equal(kind, Fish(2).kindNumber);
		}

		[Fact]
		public void ThreeMoreFishGetNewNumbersAndKeepTheirOwnSaves()
		{
			GoldFishManager manager = Pond();
			manager.GetGift((int)GoldFishManager.PresetType.Item, (int)GoldFishManager.ElementType.FishPlus, 1);
			Host.Frame();
			// The FishPlus gift adds fish numbered 16, 17 and 18.
			Assert.Equal(new[] { 16, 17, 18 }, Host.AllObjects.Select(g => g.GetComponent<Fish>()).Where(f => f != null && f.fishNumber > 15).Select(f => f.fishNumber).OrderBy(n => n));
			Host.Send(Manager, "EggGenerateButton", null);
			int kind = Fish(18).kindNumber;
			Restart("goldfish");
			Host.Frames(2);
			Assert.Equal(kind, Fish(18).kindNumber);
			// Fish 18 got an egg of its own; its kind and growth 0 survive the restart.
			Assert.Equal(0, Fish(18).fishGrowth);
		}

		[Fact]
		public void GrowthNoticeOnlyWhileAFishIsStillGrowing()
		{
			Pond();
			Host.Send(Manager, "FishFoodSetButton", "1");
			Host.Send(Manager, "TutorialEnd", null);
			Host.Frame();
			// The notice is on while fish still grow and off once the haste item grows them all.
			Assert.True(GoldFishManager.GrowthNoticeFlg);
			Host.Send(Manager, "ConsumeItemUse", "1");
			Host.Frames(2);
			Assert.False(GoldFishManager.GrowthNoticeFlg);
		}

		// A player who started an hour ago: a pause and resume take off only the paused time, not the hour again.
		[Fact]
		public void AResumeTakesOffOnlyThePausedTime()
		{
			Pond();
			Host.Send(Manager, "FishFoodSetButton", "1");
			// The last login is set an hour back; after a pause and resume the food gauge must
			// stay between 3590 and 3600.
			UserSave.LastLoginTime = System.DateTime.Now.AddHours(-1).ToString("yyyyMMddHHmmss");
			Host.Pause(true);
			Host.Pause(false);
			Host.Frames(2);
			Assert.InRange(UserSave.StatusFishFoodGauge, 3590f, 3600f);
		}

		[Fact]
		public void BoneTimerLabelKeepsItsHours()
		{
			GoldFishManager manager = Pond();
			manager.GetGift((int)GoldFishManager.PresetType.Item, (int)GoldFishManager.ElementType.ItemDogsBone, 1);
			Host.Send(Manager, "ConsumeItemUse", "4");
			Host.Frame();
			// Just after the bone is used the label reads 71:59:, so hours above 24 are kept
			// rather than turned into days.
			Assert.StartsWith("71:59:", ((UILabel)manager.Get("dogBonedHeaderUILabel")).text);
		}
	}
}
