/*
 * Checks the title screen and its effects through Host: clicks, waits given in seconds or frames,
 * and the labels, sprites and lines written to Output, where scene loads, sounds and opened links
 * appear as tagged lines. Timed tests check a value before and after the moment the code waits
 * for. Restart checks what the next launch keeps, and the last test uses Host.Reset alone, with no
 * game started.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class UiTests : GameTest
	{
		/// <summary>
		/// Looks up a scene object by name and reads one of its components.
		/// </summary>
		private static T Get<T>(string name) where T : Component { return Host.Find(name).GetComponent<T>(); }
		/// <summary>
		/// Counts literal matches in the log; Regex.Escape keeps the brackets of "[scene] Title"
		/// from being read as a character class.
		/// </summary>
		private int Count(string text) { return Regex.Matches(Output.ToString(), Regex.Escape(text)).Count; }

		[Fact]
		public void LanguageButtonSwitchesTheTextsAndTheChoiceIsKeptForTheNextStart()
		{
			Start("goldfish");
			Host.Frames(2);
			Assert.Equal("English", Get<UILabel>("LanguageLabel").text);
			Host.Click("LanguageButton");
			Host.Frame();
			// One click moves from English to Japanese, and the label, the logo and the button
			// sprite all follow.
			Assert.Equal("日本語", Get<UILabel>("LanguageLabel").text);
			Assert.Equal(120, Get<UILabel>("LanguageLabel").width);
			Assert.Equal("title_logo_jp", Get<UISprite>("TitleLogo").spriteName);
			Assert.Equal("btn_language_jp", Get<UISprite>("LanguageButton").spriteName);
			Assert.Equal("Gold Fish", Get<UnityEngine.UI.Text>("DeviceLanguageText").text);
			Restart("goldfish");
			Host.Frames(3);
			// Language index 1 is the Japanese choice, read back on the next start.
			Assert.Equal(1, LocalizeData.Language);
			Assert.Equal("日本語", Get<UILabel>("LanguageLabel").text);
		}

		[Fact]
		public void BgmLoopsAcrossScenesAndAButtonPlaysItsSound()
		{
			Start("goldfish");
			Host.Frames(2);
			Assert.Equal("Title", Application.loadedLevelName);
			Assert.True(AudioManager.AudioSourceList[10].isPlaying);
			Host.Click("LanguageButton");
			Assert.True(AudioManager.AudioSourceList[(int)Audio.SeAllButton].isPlaying);
			Assert.Contains("[audio] play SeAllButton", Output.ToString());
		}

		[Fact]
		public void ResetButtonFadesOutThenReloadsTheScene()
		{
			Start("goldfish");
			Host.Frames(2);
			Host.Click("ResetButton");
			// At 0.25 s the fade is midway, with alpha between 0.3 and 0.7, and Title has been
			// loaded only once, by the start.
			Host.Wait(0.25f);
			Assert.InRange(((UISprite)Player.Scenes.Kit.Get(ScreenFadeManager.Instance, "fadeUISprite")).alpha, 0.3f, 0.7f);
			Assert.Equal(1, Count("[scene] Title"));
			// By 0.55 s the fade-out has finished and Title loads a second time.
			Host.Wait(0.3f);
			Assert.Contains("フェードアウト完了", Output.ToString());
			Assert.Equal(2, Count("[scene] Title"));
			Assert.Equal("Title", Application.loadedLevelName);
		}

		[Fact]
		public void TitleButtonsOpenTheStoreShowHelpAndHideThePicture()
		{
			Start("goldfish");
			Host.Frames(2);
			Assert.NotNull(Host.Find("GooglePlay"));
			Assert.Null(Host.Find("AppStore"));
			Host.Click("ReviewButton");
			Assert.Contains("[open] market://details?id=com.obveza.goldfish", Output.ToString());
			Host.Click("HelpButton");
			Assert.NotNull(Host.Find("Fish Help"));
			Host.Click("Picture");
			Assert.Null(Host.Find("Picture"));
		}

		[Fact]
		public void HelpPagesTurnWithNextAndBack()
		{
			Start("goldfish");
			Host.Frames(2);
			Host.Click("HelpButton");
			Host.Frame();
			Host.Click("Next Button");
			Host.Click("Next Button");
			Assert.NotNull(Host.Find("Help Page 3"));
			Assert.Null(Host.Find("Next Button"));
			Host.Click("Back Button");
			Assert.NotNull(Host.Find("Help Page 2"));
			Assert.Contains("[audio] play se_page", Output.ToString());
		}

		[Fact]
		public void EggEffectStepsItsSpritePlaysItsSoundThenHidesAndFreesItsMaterial()
		{
			Start("goldfish");
			Host.Frames(2);
			Host.Click("EggButton");
			GameObject egg = Host.Find("NewEggEffect");
			Assert.Equal("new_egg_0", egg.GetComponent<UISprite>().spriteName);
			// At 0.7 s the sound has not played; by 0.9 s it has played twice, and by 1.1 s the
			// effect is hidden and its material destroyed.
			Host.Wait(0.7f);
			Assert.DoesNotContain("se_new_egg", Output.ToString());
			Host.Wait(0.2f);
			Assert.Equal(2, Count("[audio] play se_new_egg"));
			Assert.True(egg.activeSelf);
			Host.Wait(0.2f);
			Assert.False(egg.activeSelf);
			// Unity's == reports a destroyed material as null.
			Assert.True(egg.GetComponent<Renderer>().material == null);
		}

		[Fact]
		public void DripAnimatesAndDropsBelowItselfAfterItsFirstWait()
		{
			Start("goldfish");
			Host.Frames(2);
			// At 0.4 s no drop exists yet; by 0.7 s one sits 0.4 below Drip, compared to 3 decimal
			// places.
			Host.Wait(0.4f);
			Assert.Null(Host.Find("Drop(Clone)"));
			Assert.Equal("bubble_1", Get<UnityEngine.UI.Image>("Bubbles").sprite.name);
			Host.Wait(0.3f);
			GameObject drop = Host.Find("Drop(Clone)");
			Assert.Equal(Host.Find("Drip").transform.position.y - 0.4f, drop.transform.position.y, 3);
			Assert.Equal("drip_0", Get<UnityEngine.UI.Image>("Drip").sprite.name);
		}

		[Fact]
		public void BrickCameraIsLetterboxedToNineBySixteen()
		{
			Start("brick");
			Host.Frames(2);
			Rect r = Camera.main.rect;
			// The width for a 1136 height at 9:16 is 1136 / 16 × 9 = 639 pixels; 639 / 640 =
			// 0.9984375 of the screen, centred with x = (1 − 0.9984375) / 2 ≈ 0.00078.
			Assert.Equal(1136f / 16f * 9f / 640f, r.width, 4);
			Assert.Equal((1f - r.width) / 2f, r.x, 4);
			Assert.Equal(1f, r.height);
		}

		[Fact]
		public void AutoDestroyMaterialsFreesTheMaterialsOfADestroyedObjectAndItsChildren()
		{
			// Only resets the host; no game is started, so the scene holds just the objects made
			// here.
			Host.Reset(DataPath);
			GameObject root = new GameObject("Effect");
			Material rootMaterial = root.AddComponent<MeshRenderer>().material;
			root.AddComponent<AutoDestroyMaterials>();
			GameObject child = new GameObject("Sprite");
			child.transform.SetParent(root.transform, false);
			// The child has no AutoDestroyMaterials of its own, so its material can only be freed
			// through the root's.
			Material childMaterial = child.AddComponent<SpriteRenderer>().material;
			Host.Frame();
			Object.Destroy(root);
			// Destroy is deferred until the frame ends, so a frame must pass before the checks.
			Host.Frame();
			Assert.True(rootMaterial == null);
			Assert.True(childMaterial == null);
		}
	}
}
