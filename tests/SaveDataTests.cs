using System.IO;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class SaveDataTests : GameTest
	{
		// The dog name set on the options screen is in the database the first run created; the
		// sound and notification switches are kept too. The options show the name the tutorial set and the key as they open.
		[Fact]
		public void OptionsSetOnTheOptionsScreenAreShownAgainAfterARestart()
		{
			Start("goldfish");
			Host.Frames(3);
			// The first start creates the user database at this path under DataPath.
			Assert.True(File.Exists(Path.Combine(DataPath, "Android/data/com.obveza.goldfish/files/goldfish.db")));
			Host.Send("Dog Name Input", "Insert", "Taro");
			Host.Send("Dog Name Page", "DogNameSetButton", null);
			Host.Click("OptionButton");
			Assert.Equal("Taro", Host.Find("DogNameUILabel").GetComponent<UILabel>().text);
			// The options also show the generated id.
			Assert.Equal(Utility.GenerateId, Host.Find("GenerateIdUILabel").GetComponent<UILabel>().text);
			Host.Send("DogNameInput", "set_value", "Pochi");
			Host.Click("DogNameSetButton");
			Host.Click("SoundButton");
			Host.Click("ConfigButtonPushNotice");
			Restart("goldfish");
			Host.Frames(3);
			// The sound switch is applied at start, before the options are opened.
			Assert.Equal(0f, AudioListener.volume);
			Host.Click("OptionButton");
			Host.Frames(1);
			Assert.Equal("Pochi", Host.Find("DogNameUILabel").GetComponent<UILabel>().text);
			Assert.Equal("config_sound_off", Host.Find("SoundButton").GetComponent<UISprite>().spriteName);
			// The notice switch hides the food notice only; the dog love notice stays.
			Assert.Null(Host.Find("fishFoodNotice"));
			Assert.NotNull(Host.Find("fishDogLoveNotice"));
		}

		[Fact]
		public void CoinsDiamondsAndTheDogHouseInUseAreReadBackAfterARestart()
		{
			Start("goldfish");
			Host.Frames(3);
			// A new save uses house 0.
			Assert.Equal(0, UserSave.MyHouseType());
			UserSave.StatusCoin = 4321;
			UserSave.NewUser2List[0].int02 = 55;
			UserSave.SaveUserAll();
			// Buying 602, then turning 600 off and 602 on, makes house type 2.
			UserSave.BuyItems(6, 602);
			UserSave.UpdateItemUseOff(6, 600);
			UserSave.UpdateItemUseOn(6, 602);
			Restart("goldfish");
			Host.Frames(3);
			Assert.Equal(4321, UserSave.StatusCoin);
			Assert.Equal(55, UserSave.NewUser2List[0].int02);
			Assert.Equal(2, UserSave.MyHouseType());
			Assert.Equal(5, UserSave.UserItemsList.Count);
		}

		// The master data the games look up, copied afresh at each start (overwriteIfExists).
		[Fact]
		public void MasterDataLookupsAnswerAndTheMasterDatabaseIsCopiedAfreshAtEachStart()
		{
			Start("goldfish");
			Host.Frames(3);
			Assert.Equal("Sapphire", MasterSave.LoadSelectFishMst(10201).name_us);
			Assert.Equal(50, MasterSave.LoadSelectFishMst(205).coin);
			Assert.Equal(4000, MasterSave.LoadSelectAquariumFishMst(10202).bye_price);
			Assert.Equal(1000, MasterSave.oRMAccessMst.GetMstDogHouse()[1].cost);
			int species = MasterSave.MstFishList.Count;
			// The rows are deleted from the copy in use; the restart copies the master database
			// again, so the count comes back.
			MasterSave.oRMAccessMst.dbManager.Execute("DELETE FROM mst_fish");
			Restart("goldfish");
			Host.Frames(3);
			Assert.Equal(species, MasterSave.MstFishList.Count);
		}
	}
}
