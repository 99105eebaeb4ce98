using System.Threading;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class BootTests : GameTest
	{
		[Fact]
		public void AppStartsInMainAndMainLoadsTitle()
		{
			Start("goldfish");
			Assert.Equal("Main", Application.loadedLevelName);
			// Main is active right after Start, and its load of Title has happened within two
			// frames.
			Host.Frames(2);
			Assert.Equal("Title", Application.loadedLevelName);
			Assert.Contains("[scene] Main", Output.ToString());
			Assert.Contains("[scene] Title", Output.ToString());
		}

		[Fact]
		public void TimerActiveFalseObjectDeactivatesAfterItsTime()
		{
			Start("goldfish");
			Host.Frames(2);
			var go = new GameObject("Popup");
			go.AddComponent<TimerActiveFalseObject>();
			// 0.9 seconds (54 frames) leaves the popup active. A further 0.2 seconds deactivates
			// it.
			Host.Wait(0.9f);
			Assert.True(go.activeSelf);
			Host.Wait(0.2f);
			Assert.False(go.activeSelf);
		}

		[Fact]
		public void LifeManagerGivesBackALifeAfterCureTimeAndKeepsIt()
		{
			Start("bubble");
			Host.Frames(2);
			new GameObject("Life").AddComponent<LifeManager>();
			LifeManager.CureTime = 2;
			LifeManager.UseLife();
			Host.Frame();
			Assert.Equal(4, LifeManager.Life);
			// The wait for the two-second cure time is in real time, not in frames.
			Thread.Sleep(2100);
			Host.Frame();
			Assert.Equal(5, LifeManager.Life);
			Restart("bubble");
			Assert.Equal(5, LifeManager.Life);
		}
	

		[Fact]
		public void TimerDestroyObjectIsGoneAfterItsTime()
		{
			Start("goldfish");
			Host.Frames(2);
			var go = new GameObject("Effect");
			go.AddComponent<TimerDestroyObject>();
			Host.Wait(1.1f);
			// Comparison with == treats a destroyed object as null, so this tests destruction, not
			// the variable.
			Assert.True(go == null);
			Assert.Null(GameObject.Find("Effect"));
		}

		[Fact]
		public void DontDestroyObjectOutlivesASceneLoad()
		{
			Start("goldfish");
			var kept = new GameObject("Kept");
			kept.AddComponent<DontDestroyObject>();
			var dropped = new GameObject("Dropped");
			Host.Frames(2);
			Assert.Equal("Title", Application.loadedLevelName);
			Assert.True(kept != null);
			// The Main-to-Title load destroys the root without DontDestroyObject, while Kept
			// survives.
			Assert.True(dropped == null);
		}
	}
}
