// The goldfish meta screens, driven from the start as a player does.
using UnityEngine;
using Xunit;

namespace Tests
{
	public class MetaTests : GameTest
	{
		/// <summary>
		/// Text of the UILabel on the named object.
		/// </summary>
		private static string Text(string name) { return Host.Find(name).GetComponent<UILabel>().text; }

		// A player past the first-run tutorial (the dog named), starting the game again.
		private void Goldfish()
		{
			Start("goldfish");
			Host.Frames(2);
			// The name is written into the input's value directly, then the set button's message
			// is sent.
			GameObject.Find("Dog Name Input").GetComponent<UIInput>().value = "Pochi";
			Host.Send("Dog Name Page", "DogNameSetButton", null);
			// The restart is the run the tests check; the 2 s wait lets its start-up finish.
			Restart("goldfish");
			Host.Wait(2f);
		}

		[Fact]
		public void PettingTheDogFiveTimesClearsItsAchievementAndPaysItsReward()
		{
			Goldfish();
			int coins = UserSave.StatusCoin;
			for (int i = 0; i < 5; i++) { Host.Press("Dog"); Host.Wait(1f); }
			// Five presses one second apart clear the achievement: 200 coins paid and its title
			// shown, and the achievement list then reads 5 of 10.
			Assert.Equal(coins + 200, UserSave.StatusCoin);
			Assert.Equal("Pet the guard dog 5 times!", Host.Find("Achieve Get Dialog").transform.Find("Title").GetComponent<UILabel>().text);
			Host.Click("Achieve Button");
			Host.Frame();
			Assert.Equal("5/10", Host.Find("Achieve Dialog").GetComponentInChildren<FishAchieve>().transform.Find("Num").GetComponent<UILabel>().text);
		}

		[Fact]
		public void TheExAchievementListShowsEveryQuest()
		{
			Goldfish();
			Host.Click("Ex Achieve Button");
			Host.Frame();
			// One FishAchieve row must be built for each quest in QUEST_List.
			Assert.Equal(ExAchieveManager.QUEST_List.Count, Host.Find("Ex Achieve Dialog").GetComponentsInChildren<FishAchieve>().Length);
			Assert.DoesNotContain("[exception]", Output.ToString());
		}

		[Fact]
		public void LoginBonusIsGrantedOnceADayAndAgainTheNextDay()
		{
			Goldfish();
			// The first login shows 5 diamonds held and egg2 on day 1.
			Assert.Equal(5, UserSave.NewUser2List[0].int02);
			Assert.True(Host.Find("Login Bonus Dialog").activeSelf);
			Assert.True(Host.Find("Day 1").transform.Find("Egg/egg2").gameObject.activeSelf);
			int coins = UserSave.StatusCoin;
			Host.Click("Debug Login Button");
			// The first debug login pays 200 coins and takes the total to 2; a second press
			// changes neither.
			Assert.Equal(coins + 200, UserSave.StatusCoin);
			Assert.Equal(2, LoginBonusManager.TotalLogin);
			Host.Click("Debug Login Button");
			Assert.Equal(coins + 200, UserSave.StatusCoin);
			Assert.Equal(2, LoginBonusManager.TotalLogin);
		}

		[Fact]
		public void DiamondsAreExchangedForCoinsAndRefusedWhenShort()
		{
			Goldfish();
			int coins = UserSave.StatusCoin;
			Host.Click("Diamond Shop Button");
			Host.Click("Diamond coins_lv1");
			// coins_lv1 costs 10 diamonds, so with 5 held the buy is refused.
			Assert.Equal("x10", Text("Use"));
			Host.Click("Diamond Use Yes");
			Assert.True(Host.Find("Diamond Not Enough Dialog").activeSelf);
			Assert.Equal(5, UserSave.NewUser2List[0].int02);
			Host.Click("TapjoyShowOfferButton");
			Host.Wait(0.5f);
			// The offer wall adds 10: 5 → 15.
			Assert.Equal(15, UserSave.NewUser2List[0].int02);
			Host.Click("Diamond Use Yes");
			Host.Wait(3f);
			Assert.Equal(5, UserSave.NewUser2List[0].int02);
			// The buy spends 10 (15 → 5) and pays 10000 coins; both labels update and the use
			// dialog closes.
			Assert.Equal(coins + 10000, UserSave.StatusCoin);
			Assert.Equal("5", Text("Diamonds"));
			Assert.Equal((coins + 10000).ToString(), Text("Coins"));
			Assert.Null(Host.Find("Diamond Use Dialog"));
		}

		[Fact]
		public void RouletteSpinEarnedByAVideoPaysItsPrize()
		{
			// Seeded: the network (Adfurikun by the server's percent, else AdMob) and the prize are drawn at random.
			Random.InitState(1);
			Goldfish();
			// Coins and the four consumable counts, read in the same order before and after the
			// spin.
			int[] before = { UserSave.StatusCoin, UserSave.StatusConsumeItemHasteGrowthHave, UserSave.StatusConsumeItemSuperGrowthHave, UserSave.StatusConsumeItemFeverGrowthHave, UserSave.StatusConsumeItemDogsBoneHave };
			Host.Send("Roulette Manager", "VideoShow", null);
			Host.Wait(4f);
			Assert.Contains("[ad] AdMob rewarded video", Output.ToString());
			// The board's children less one give 8 prize slots.
			Assert.Equal(8, Host.Find("Board").transform.childCount - 1);
			Assert.Null(Host.Find("Roulette Get Window"));
			Host.Click("Roulette Spin Button");
			Host.Wait(12f);
			int[] after = { UserSave.StatusCoin, UserSave.StatusConsumeItemHasteGrowthHave, UserSave.StatusConsumeItemSuperGrowthHave, UserSave.StatusConsumeItemFeverGrowthHave, UserSave.StatusConsumeItemDogsBoneHave };
			int paid = 0;
			for (int i = 0; i < 5; i++) paid += after[i] - before[i];
			// The prize label must equal the summed gain; 300 coins and no items would read x300.
			Assert.Equal("x" + paid, Text("Prize Label"));
			Assert.True(paid > 0);
		}

		[Fact]
		public void RouletteButtonStaysHiddenWhenTheServerHasNoRoulette()
		{
			Start("goldfish");
			UserSave.RouletteWatchLimit = 3;
			// With an empty roulette array on the server, the roulette button never appears.
			GameServer.Server.Data["roulette"] = new System.Text.Json.Nodes.JsonArray();
			Host.Wait(2f);
			Assert.Null(Host.Find("Roulette Button"));
		}

		[Fact]
		public void RankingUploadsTheCountsAndMarksOwnRank()
		{
			Goldfish();
			// A daily count of 7 is uploaded, giving own rank 1st and a score starting with 7; the
			// week tab's score starts with 0.
			RankingManager.RankingFishCatchDaily = 7;
			Host.Click("Ranking Button");
			Host.Wait(2f);
			Assert.Null(Host.Find("Now Loading"));
			Assert.Equal("1st", Text("Your Rank"));
			Assert.StartsWith("7", Text("Score"));
			Host.Click("Ranking WeekButton");
			Host.Wait(1f);
			Assert.StartsWith("0", Text("Score"));
		}

		[Fact]
		public void ContactOpensMailerNotificationsFollowPause()
		{
			Goldfish();
			Host.Click("Contact Button");
			Host.Click("Button_Yes");
			// With the address empty an error label shows and no mail link opens.
			Assert.True(Host.Find("Label_Error") != null);
			Assert.DoesNotContain("[open] mailto:", Output.ToString());
			Host.Send("Input_Gmail", "Insert", "me@x");
			Host.Click("Button_Yes");
			// After text is inserted, the mail link opens with its subject and the address
			// percent-encoded.
			Assert.Contains("[open] mailto:support@studio.example?subject=Gold%20Fish", Output.ToString());
			Assert.Contains("me%40gmail.com", Output.ToString());

			Host.Pause(true);
			// Pausing schedules notifications; the output is then cleared so only lines written
			// after the resume are checked.
			Assert.Contains("Notification.setNotificationSchedule(0,", Output.ToString());
			Output.GetStringBuilder().Clear();
			Host.Pause(false);
			Host.Frame();
			Assert.Contains("Notification.cancelNotificationAll()", Output.ToString());
			// After the resume all are cancelled, and no schedule call comes before the cancel
			// with id 9.
			Assert.DoesNotContain("setNotificationSchedule(", Output.ToString().Split("cancelNotificationSchedule(9)")[0]);
		}
	}
}
