using System;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class AquariumTests : GameTest
	{
		// A new player whose pond has sent N caught special fish (kind 200, "赤") to the tank, as
		// GoldFishManager.SpecialFishSetJudge writes them, then the Aquarium scene. (Until the pond scene is in
		// this branch; then: catch the special fish there and send "3 GoldFish Manager" AquariumButton.)
		private AquariumManager Aquarium(int fish = 1, int asset1 = 0, int asset2 = 0)
		{
			Start("goldfish");
			Host.Frames(2);
			for (int i = 0; i < fish; i++)
			{
				UserSave.UserNewFishPictureList[0].aquarium_count += 1;
				UserSave.SaveNewFishPicture(UserSave.UserNewFishPictureList[0]);
				UserSave.oRMAccess.UpdateAquariumFish(200, 0, 0, DateTime.Now, 3600, 3600, 0, i + 1, "1", 4, 1000, 1000, 0, 0, 0, 0, 5, i + 1);
			}
			UserSave.UserAquariumFishList = UserSave.oRMAccess.GetAquariumFish();
			Application.LoadLevel("Aquarium");
			Host.Frames(2);
			AquariumManager am = UnityEngine.Object.FindObjectOfType<AquariumManager>();
			am.GetGift(1, (int)AquariumManager.ElementType.Asset1, asset1);
			am.GetGift(1, (int)AquariumManager.ElementType.Asset2, asset2);
			return am;
		}

		private static string Text(string name) { return Host.Find(name).GetComponent<UILabel>().text; }

		private static void OpenFish(int n)
		{
			Host.Click("Status Button");
			Host.Frame();
			Host.Click("Status Fish " + n);
			Host.Frame();
		}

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

		[Fact]
		public void AquariumShowsTheSentFishAndGoesBackToThePond()
		{
			Aquarium();
			Assert.Contains("[scene] Aquarium", Output.ToString());
			Assert.Equal("fish1_3", Host.Find("Fish 1").GetComponent<AquariumFish>().uiSprite.spriteName);
			Assert.Null(Host.Find("Fish 2"));
			Host.Send("Aquarium Manager", "GameButton", null);
			Host.Wait(1.2f);
			Assert.Equal("Game", Application.loadedLevelName);
		}

		[Fact]
		public void FeedingUpToTheThresholdRaisesTheRank()
		{
			Aquarium(asset2: 10);
			OpenFish(1);
			Host.Click("Food Dialog Button");
			for (int i = 0; i < 5; i++) Host.Send("Status Dialog", "FoodButton", 0);
			Host.Frames(30);
			Assert.Equal(0, UserSave.NewUser2List[0].status_asset2);
			Assert.Equal(3, Host.Find("Fish 1").GetComponent<AquariumFish>().rank);
			Assert.NotNull(Host.Find("UI Root/Status Dialog/Rank B"));
		}
	}
}
