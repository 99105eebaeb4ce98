// The platform pieces of the apps' scenes: ads, billing, the Android bridge, analytics, the screenshot share.
using Cross.Android;
using Cross.Android.Ad;
using Cross.Android.Analytics;
using UnityEngine;

namespace Player.Scenes
{
	public static class Platform
	{
		/// <summary>Main (every app): the persistent ad manager, MainManager's interstitial and the Android bridge with its
		/// back-key quit dialog and menu.</summary>
		public static void Persistent()
		{
			GameObject ad = Kit.Obj("AdManager");
			ad.AddComponent<AdManager>();
			ad.AddComponent<DontDestroyObject>();
			MainManager main = Object.FindObjectOfType<MainManager>();
			AdController interstitial = Kit.Obj<AdController>("Interstitial", main.gameObject).Set("id", "interstitial");
			interstitial.adType = AdController.AdType.Interstitial;
			main.Set("interstitial", interstitial);

			GameObject android = Kit.Obj("AndroidManager");
			android.AddComponent<AndroidManager>();
			android.AddComponent<AlertDialog>();
			android.AddComponent<ProgressDialog>();
			android.AddComponent<AndroidMenu>();
			android.AddComponent<UrlScheme>();
			android.AddComponent<AnalyticsManager>().Set("id", "UA-00000000-1");

			GameObject quit = Kit.Obj("AndroidButtonDialogQuit", android);
			quit.AddComponent<AndroidButtonDialogQuit>().Set("keyCode", KeyCode.Escape)
				.Set("jp", Dialog(quit, "確認", "アプリを終了しますか？", "はい", "いいえ"))
				.Set("us", Dialog(quit, "Check", "App Exit?", "Yes", "No"));

			var quitItem = new AndroidMenu.Item { text = "Quit", target = android, method = "Finish" };
			Kit.Obj<AndroidButtonMenuQuit>("AndroidButtonMenuQuit", android).Set("keyCode", KeyCode.Menu)
				.Set("item", Kit.List(AndroidButtonMenuQuit.MenuCount, i => i == 0 ? quitItem : null));
		}

		private static AlertDialog.Paramater Dialog(GameObject go, string title, string message, string yes, string no)
		{
			return new AlertDialog.Paramater(R.drawable.ic_dialog_alert, title, message,
				new AlertDialog.Paramater.Button(yes, go, "Positive", string.Empty), null,
				new AlertDialog.Paramater.Button(no, go, "Negative", string.Empty));
		}

		/// <summary>Main: the billing shop (a persistent canvas whose buttons buy through MainManager, behind the OpenBilling
		/// gate).</summary>
		public static void Billing()
		{
			MainManager main = Object.FindObjectOfType<MainManager>();
			GameObject canvas = Kit.Obj("Permanent_Canvas");
			canvas.AddComponent<DontDestroyObject>();
			GameObject shop = Kit.Obj("BillingPanel", canvas).Off();
			shop.AddComponent<OpenBilling>();
			Kit.Obj<UIButton>("ShopButton", canvas).onClick.Add(new EventDelegate(shop.AddComponent<DialogOpenClose>(), "Open"));
			for (int i = 1; i <= 6; i++)
				Kit.Obj<UIButton>("wanwansheep_diamond_" + i, shop).onClick.Add(new EventDelegate(main, "Purchase", "wanwansheep_diamond_" + i, true));
		}

		/// <summary>goldfish Game: the Tapjoy offerwall button (points become diamonds) and the screen's page view.</summary>
		public static void Offerwall()
		{
			Kit.Obj<TapjoyPlacement>("TapjoyPlacement");
			GameObject button = Kit.Obj("TapjoyShowOfferButton");
			button.AddComponent<TapjoyShowOfferButton>();
			AnalyticsButton analytics = button.AddComponent<AnalyticsButton>();
			analytics.category = "Game";
			analytics.label = "Game_Offerwall";
			Kit.Obj<AnalyticsPageView>("AnalyticsPageView").page = "Game";
		}

		/// <summary>goldfish Game: the interstitial button (it hands a missed ad to the pond's GoldFishManager).</summary>
		public static void Interstitial()
		{
			Kit.Obj<BtInterstitial>("BtInterstitial").goldFishManager = Object.FindObjectOfType<GoldFishManager>();
		}

		/// <summary>bubble Stage/Game: the rewarded video button, named as MovieManager's AppLovin listener, with its
		/// reward script (T: UnityAdsStageButton or UnityAdsNextButton).</summary>
		public static void Movie<T>() where T : MonoBehaviour
		{
			MovieManager movie = Kit.Obj<MovieManager>("MovieManager");
			GameObject button = Kit.Obj("UnityAdsEndButton");
			button.AddComponent<T>();
			button.AddComponent<UIButton>().onClick.Add(new EventDelegate(movie, "MovieShow"));
		}

		/// <summary>brick Stage: the screenshot button, its preview and the share button.</summary>
		public static void ScreenShot()
		{
			ScreenShotShareButton share = Kit.Obj<ScreenShotShareButton>("ScreenShotShareButton");
			Kit.Obj<ScreenShotButton>("ScreenShotButton").Set("screenShotShareButton", share)
				.Set("targetTexture", Kit.Obj<UnityEngine.UI.RawImage>("ScreenShotTexture").Off());
		}
	}
}
