/*
 * Loads a server-provided ad table, keeps a comma-separated copy of it in PlayerPrefs as a
 * fallback, picks ad variants from it by weighted chance, and routes ad lifecycle callbacks to
 * registered controllers. Start requests the table and hands the result to StartExecute.
 * LoadAdTable uses the cached copy when the request fails or finishes without a table. Judge reads
 * the static AdTable to choose a variant number, so it yields 0 until a table is loaded.
 * AdController instances register in a static list, and the instance On... methods look them up by
 * their Id string to forward each event.
 */
using System;
using System.Collections.Generic;
using System.Text;

using UnityEngine;


namespace Cross.Android.Ad
{

	public class AdManager : Singleton<AdManager>
	{
		//開閉イベント
		public static Action OpenEvent2 { get; set; }
		/// <summary>
		/// Raised from both OnCloseSuccess and OnCloseFailure for every ad type, even when the id
		/// matches no registered controller.
		/// </summary>
		public static Action CloseEvent2 { get; set; }

		//const
		private const bool UpdateAdTable = false;

		//json key
		public const string OldAdTableKey			= "Cross.AdManager.OldAdTableKey";

		/// <summary>
		/// Static and shared by all instances. It stays null until LoadAdTable stores a parsed or
		/// cached table, and IsLoaded checks exactly that.
		/// </summary>
		public static AdTable AdTable		{ get; private set; }
		public static AdInfomation AdInfomationData
		{
			get { return Singleton<AdManager>.Instance != null ? Singleton<AdManager>.Instance.adInfomation : null; }
		}

		[SerializeField]
		private AdInfomation adInfomation;

		/// <summary>
		/// Static registry filled by RegisterAdController and searched by GetAdController. It
		/// outlives any single AdManager instance.
		/// </summary>
		private static List<AdController> adController = new List<AdController>();

		public static GameObject GameObject { get { return Singleton<AdManager>.Instance != null ? Singleton<AdManager>.Instance.gameObject : null; } }

		public static bool IsLoaded { get { return AdTable != null; } }

		/// <summary>
		/// Called with the table when the load started from Start completes. The table may be null.
		/// </summary>
		public static Action<AdTable> StartExecute { get; set; }

		/// <summary>
		/// Unity editor hook that forwards validation to the serialized ad network settings.
		/// </summary>
		private void OnValidate()
		{
			if (adInfomation != null)
			{
				adInfomation.OnValidate();
			}
		}

		/// <summary>
		/// Lazily built cache behind OldAdTable. Once set, the getter returns it without reading
		/// PlayerPrefs again.
		/// </summary>
		private static AdTable oldAdTable = null;

		/// <summary>
		/// True only after a server response parsed into a non-null table. The null-response,
		/// failure and finally paths set it to false.
		/// </summary>
		public static bool IsConnect { get; set; }

		private void Start()
		{
			if (fk == null)
			{
				// The lambda reads StartExecute when it runs, not when it is built. A handler
				// assigned after Start but before the load completes is therefore still called. fk
				// is static, so it is built once and reused by later instances.
				fk = (AdTable adTable) =>
				{
					if (StartExecute != null)
					{
						StartExecute(adTable);
					}
				};
			}
			// If a table is already loaded, the callback runs at once and no request is made.
			LoadAdTable(fk);
		}
		private static Action<AdTable> fk;

		public static string CountryCode { get { return Utility.CountryCode; } }

		public static AdTable OldAdTable {
			get{
				if (oldAdTable == null)
				{

					// A missing or empty value means nothing has been stored yet, so the getter
					// returns null.
					string str = PlayerPrefs.GetString(OldAdTableKey, string.Empty);
					if (string.IsNullOrEmpty(str))
					{
						return null;
					}

					// Records are flat, 12 fields each, in the order id, active, state01 to
					// state05, string01 to string05, matching the setter's output.
					string[] ss = str.Split(new string[]{","}, StringSplitOptions.None);
					if (ss == null || ss.Length <= 0)
						return null;

					AdTable at = new AdTable();
					// Integer division drops a trailing partial record. For example, 25 fields
					// give 2 rows and the 25th field is ignored.
					at.list = new AdTable.Status[ss.Length/12];

					int p = 0;
					for (int i=0, imax=at.list.Length; i<imax; ++i)
					{
						// state06 to state10 are not stored. Rows rebuilt here keep them at 0, so
						// Judge can pick only variants 1 to 5 from a cached table.
						int a1 = 0, a2 = 0, a3 = 0, a4 = 0, a5 = 0, id = 0, yoyaku = 0;
						string   c1 = string.Empty, c2 = string.Empty, c3 = string.Empty, c4 = string.Empty, c5 = string.Empty;

						if (ss.Length <= p)
							break;
						// TryParse sets the out value to 0 when the text is not a number, so a bad
						// field reads as 0 instead of throwing.
						Int32.TryParse(ss[p], out id);
						p+=1;

						if (ss.Length <= p)
							break;
						Int32.TryParse(ss[p], out yoyaku);
						p+=1;

						if (ss.Length <= p)
							break;
						Int32.TryParse(ss[p], out a1);
						p+=1;

						if (ss.Length <= p)
							break;
						Int32.TryParse(ss[p], out a2);
						p+=1;

						if (ss.Length <= p)
							break;
						Int32.TryParse(ss[p], out a3);
						p+=1;

						if (ss.Length <= p)
							break;
						Int32.TryParse(ss[p], out a4);
						p+=1;

						if (ss.Length <= p)
							break;
						Int32.TryParse(ss[p], out a5);
						p+=1;

						if (ss.Length <= p)
							break;
						c1 = ss[p];
						p+=1;

						if (ss.Length <= p)
							break;
						c2 = ss[p];
						p+=1;

						if (ss.Length <= p)
							break;
						c3 = ss[p];
						p+=1;

						if (ss.Length <= p)
							break;
						c4 = ss[p];
						p+=1;

						if (ss.Length <= p)
							break;
						c5 = ss[p];
						p+=1;

						at.list[i] = new AdTable.Status(id, yoyaku, a1, a2, a3, a4, a5, c1, c2, c3, c4, c5);
					}

					// Stored so later reads reuse the parsed rows.
					oldAdTable = at;
				}

				return oldAdTable;
			}

			set{
				AdTable at = value;
				// A null or empty table clears the stored value, which makes the getter return
				// null.
				if (at == null || at.list == null || at.list.Length <= 0)
				{
					PlayerPrefs.SetString(OldAdTableKey, string.Empty);
					PlayerPrefs.Save();
					return;

				}

				string str = string.Empty;
				for (int i=0, imax=at.list.Length; i<imax; ++i)
				{
					// Null rows are skipped, so the stored row count can be smaller than
					// list.Length.
					if (at.list[i] == null)
						continue;
					// Example: a row with id 3, active 1, states 50, 50, 0, 0, 0 and strings a to
					// e produces "3,1,50,50,0,0,0,a,b,c,d,e," before the last comma is removed. A
					// null string writes an empty field.
					str += at.list[i].id				.ToString() + ",";
					str += at.list[i].active			.ToString() + ",";
					str += at.list[i].state01			.ToString() + ",";
					str += at.list[i].state02			.ToString() + ",";
					str += at.list[i].state03			.ToString() + ",";
					str += at.list[i].state04			.ToString() + ",";
					str += at.list[i].state05			.ToString() + ",";
					str += at.list[i].string01			 + ",";
					str += at.list[i].string02			 + ",";
					str += at.list[i].string03			 + ",";
					str += at.list[i].string04			 + ",";
					str += at.list[i].string05			 + ",";
				}
				// Drops the trailing comma so the getter's split yields exactly 12 fields per row.
				str = str.Remove(str.Length - 1, 1);
				// Only PlayerPrefs is written here. The oldAdTable cache is left as it is.
				PlayerPrefs.SetString(OldAdTableKey, str);
				PlayerPrefs.Save();
			}
		}

		/// <summary>
		/// Gets the ad table and passes it to result. The table may be null if neither the server
		/// nor the stored copy has one.
		/// </summary>
		public static void LoadAdTable(Action<AdTable> result)
		{
			// A loaded table is handed back without a new request, but only when result is
			// non-null. With a null result, a new request is always made.
			if (Singleton<AdManager>.Instance != null && AdTable != null && result != null)
			{
				result(AdTable);
				return;
			}

			LoadAdTable(
				(JsonOperation jm)=>
				{
					// A null operation counts as no connection. result gets null, and the stored
					// copy is not consulted on this path.
					if (jm == null)
					{
						IsConnect = false;
						if (result != null)
						{
							result(null);
						}
					}
					else
					{
						try
						{
							// A parse exception is swallowed, so AdTable keeps whatever value it
							// had. IsConnect below is then true only if a table exists.
							AdTable = jm.GetJson<AdTable>();
						}
						catch
						{

						}

						IsConnect = AdTable != null;

						try
						{
							// Persists the fresh table so a later failed request can fall back to
							// it. Errors while storing are swallowed, so result is still called.
							OldAdTable = AdTable;
						}
						catch
						{

						}

						if (result != null)
						{
							result(AdTable);
						}
					}
			   	},
				(JsonOperation jm)=>
				{
					// The failure and finally paths act only while no table is set, so a table
					// from the success path is never replaced by the stored copy.
					if (AdTable == null)
					{
						IsConnect = false;
						// Falls back to the copy in PlayerPrefs. That copy is null when nothing
						// has been stored yet.
						AdTable = OldAdTable;
						if (result != null)
						{
							result(AdTable);
						}
					}
				},
				(JsonOperation jm)=>
				{
					if (AdTable == null)
					{
						IsConnect = false;
						AdTable = OldAdTable;
						if (result != null)
						{
							result(AdTable);
						}
					}
				}
			);
		}

		/// <summary>
		/// Creates the request for the ad table and starts it. If JsonManager.Create returns null,
		/// no request starts and none of the three callbacks is invoked here.
		/// </summary>
		public static void LoadAdTable(Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally)
		{
			JsonOperation jm = JsonManager.Create("https://game.server.example/GoldFishWeb/rest/ad/loadAdTable", success, failure, @finally, "a", "a");
			if (jm == null)
			{
				return;
			}
			jm.Start();
		}

		/// <summary>
		/// Enum overload; the AdSetting value is used as the row id.
		/// </summary>
		public static void Judge(AdSetting setting, Action<int, AdTable.Status> result)
		{
			Judge((int)setting, result);
		}
		
		/// <summary>
		/// Picks a variant number for the row whose id equals setting and passes it, with the row,
		/// to result. A result of 0 means no variant. result must not be null, because it is called
		/// without a check.
		/// </summary>
		public static void Judge(int setting, Action<int, AdTable.Status> result)
		{
			int s = (int)setting;

			if (AdTable == null || AdTable.list == null)
			{
				result(0, null);
				return;
			}

			AdTable.Status adStatus = null;

			for (int i=0, imax=AdTable.list.Length; i<imax; ++i)
			{
				if (AdTable.list[i] == null)
				{
					continue;
				}
				if (AdTable.list[i].id == s)
				{
					adStatus = AdTable.list[i];
					break;
				}
			}

			// Outside Japanese, the row with id setting + 1000 replaces the base row when it
			// exists. For example, setting 5 looks for id 1005 and keeps the id 5 row if there is
			// none.
			if (!Utility.Japanese)
			{	// 海外の場合は + 1000 の数字を見る
				for (int i=0, imax=AdTable.list.Length; i<imax; ++i)
				{
					if (AdTable.list[i] == null)
					{
						continue;
					}
					if (AdTable.list[i].id == s+1000)
					{
						adStatus = AdTable.list[i];
						break;
					}
				}
			}

			if (adStatus == null)
			{
				result(0, null);
				return;
			}

			// An inactive row still reaches result, so callers can read its strings while getting
			// variant 0.
			if (adStatus.active == 0)
			{
				result(0, adStatus);
				return;
			}

			// state01 to state10 act as shares out of 100. Each draw covers only the share still
			// left, so while the values sum to at most 100, each variant's overall chance is its
			// value out of 100. Example with state01 30 and state02 50: variant 1 wins when a draw
			// in 0..99 is below 30. Otherwise a draw in 0..69 below 50 gives variant 2, which is
			// 70% × 50/70 = 50% overall. The remaining 20% falls through to 0.
			int max = 100;
			if (adStatus.state01 > 0)
			{
				// Random.Range with int arguments excludes the upper bound, so the draw runs from
				// 0 to max - 1.
				if (UnityEngine.Random.Range(0, max) < adStatus.state01)
				{
					result(1, adStatus);
					return;
				}
				// Removing the share just tested makes later draws conditional on the earlier
				// variants having lost.
				max -= adStatus.state01;
			}

			if (adStatus.state02 > 0)
			{
				if (UnityEngine.Random.Range(0, max) < adStatus.state02)
				{
					result(2, adStatus);
					return;
				}
				max -= adStatus.state02;
			}

			if (adStatus.state03 > 0)
			{
				if (UnityEngine.Random.Range(0, max) < adStatus.state03)
				{
					result(3, adStatus);
					return;
				}
				max -= adStatus.state03;
			}

			if (adStatus.state04 > 0)
			{
				if (UnityEngine.Random.Range(0, max) < adStatus.state04)
				{
					result(4, adStatus);
					return;
				}
				max -= adStatus.state04;
			}

			if (adStatus.state05 > 0)
			{
				if (UnityEngine.Random.Range(0, max) < adStatus.state05)
				{
					result(5, adStatus);
					return;
				}
				max -= adStatus.state05;
			}

			if (adStatus.state06 > 0)
			{
				if (UnityEngine.Random.Range(0, max) < adStatus.state06)
				{
					result(6, adStatus);
					return;
				}
				max -= adStatus.state06;
			}

			if (adStatus.state07 > 0)
			{
				if (UnityEngine.Random.Range(0, max) < adStatus.state07)
				{
					result(7, adStatus);
					return;
				}
				max -= adStatus.state07;
			}

			if (adStatus.state08 > 0)
			{
				if (UnityEngine.Random.Range(0, max) < adStatus.state08)
				{
					result(8, adStatus);
					return;
				}
				max -= adStatus.state08;
			}

			if (adStatus.state09 > 0)
			{
				if (UnityEngine.Random.Range(0, max) < adStatus.state09)
				{
					result(9, adStatus);
					return;
				}
				max -= adStatus.state09;
			}

			if (adStatus.state10 > 0)
			{
				if (UnityEngine.Random.Range(0, max) < adStatus.state10)
				{
					result(10, adStatus);
					return;
				}
				max -= adStatus.state10;
			}

			// Reached when no draw hit, including when every state is 0.
			result(0, adStatus);
		}

		/// <summary>
		/// Adds a controller once. Null arguments and controllers already in the list are ignored.
		/// </summary>
		public static void RegisterAdController(AdController adController)
		{
			if (adController == null)
				return;

			if (AdManager.adController == null)
			{
				AdManager.adController = new List<AdController>();
			}

			List<AdController> list = AdManager.adController;

			// Walks backward so that RemoveAt on null entries does not shift indexes that have not
			// been visited yet. Null entries are pruned during each registration.
			for (int i=list.Count-1; i>=0; --i)
			{
				if (list[i] == null)
				{
					list.RemoveAt(i);
				}
				else
				if (list[i] == adController)
				{
					return;
				}
			}

			list.Add(adController);
		}

		/// <summary>
		/// Calls Close on every registered non-null controller. Entries are not removed from the
		/// list.
		/// </summary>
		public static void CloseAll()
		{
			if (adController == null || adController.Count <= 0)
			{
				return;
			}

			for (int i=0, imax=adController.Count; i<imax; ++i)
			{
				if (adController[i] == null)
				{
					continue;
				}
				adController[i].Close();
			}
		}

		/// <summary>
		/// Each of these instance methods takes a string id, forwards one ad event to the
		/// controller registered with that Id, and ignores ids that have no match.
		/// </summary>
		public void OnLoadStart(string id)
		{
			AdController ac = GetAdController(id);
			if (ac == null)
			{
				return;
			}
			ac.OnLoadStart();
		}

		public void OnLoadSuccess(string id)
		{
			AdController ac = GetAdController(id);
			if (ac == null)
			{
				return;
			}
			ac.OnLoadSuccess();
		}

		public void OnLoadFailure(string id)
		{
			AdController ac = GetAdController(id);
			if (ac == null)
			{
				return;
			}
			ac.OnLoadFailure();
		}

		public void OnShowStart(string id)
		{
			AdController ac = GetAdController(id);
			if (ac == null)
			{
				return;
			}
			ac.OnShowStart();
		}

		public void OnShowSuccess(string id)
		{
			AdController ac = GetAdController(id);
			if (ac == null)
			{
				return;
			}

			// OpenEvent2 fires before the controller's handler.
			if (ac.adType == AdController.AdType.Interstitial) 
			{
				if (OpenEvent2 != null) 
				{
					OpenEvent2();
				}
			}

			ac.OnShowSuccess();
		}

		public void OnShowFailure(string id)
		{
			AdController ac = GetAdController(id);
			if (ac == null)
			{
				return;
			}
			ac.OnShowFailure();
		}

		public void OnCloseStart(string id)
		{
			AdController ac = GetAdController(id);
			if (ac == null)
			{
				return;
			}
			ac.OnCloseStart();
		}

		public void OnCloseSuccess(string id)
		{
			// CloseEvent2 is raised before the lookup, so it fires even for ids that match no
			// controller.
			if (CloseEvent2 != null) 
			{
				CloseEvent2();
			}

			AdController ac = GetAdController(id);
			if (ac == null)
			{
				return;
			}
			ac.OnCloseSuccess();
		}

		public void OnCloseFailure(string id)
		{
			if (CloseEvent2 != null) 
			{
				CloseEvent2();
			}

			AdController ac = GetAdController(id);
			if (ac == null)
			{
				return;
			}
			ac.OnCloseFailure();
		}

		public void OnClickAd(string id)
		{
			AdController ac = GetAdController(id);
			if (ac == null)
			{
				return;
			}
			ac.OnClickAd();
		}

		public void OnLeaveApplication(string id)
		{
			AdController ac = GetAdController(id);
			if (ac == null)
			{
				return;
			}
			ac.OnLeaveApplication();
		}

		public void OnReturnFromAd(string id)
		{
			AdController ac = GetAdController(id);
			if (ac == null)
			{
				return;
			}
			ac.OnReturnFromAd();
		}

		/// <summary>
		/// Returns the first registered controller whose Id equals id by string equality, or null.
		/// </summary>
		protected AdController GetAdController(string id)
		{
			if (adController == null)
			{
				return null;
			}

			for (int i=0, imax=adController.Count; i<imax; ++i)
			{
				if (adController[i] == null)
				{
					continue;
				}
				if (adController[i].Id == id)
				{
					return adController[i];
				}
			}

			return null;
		}

		public static AdTable.Status GetAdStatus(AdSetting adSetting)
		{
			return GetAdStatus((int)adSetting);
		}

		/// <summary>
		/// Indexes list by position, not by id as Judge does, so it returns the row at that
		/// position whatever its id. An index at or past the length gives null.
		/// </summary>
		public static AdTable.Status GetAdStatus(int index)
		{
			if (AdTable == null || AdTable.list == null || AdTable.list.Length <= index)
			{
				return null;
			}
			return AdTable.list[index];
		}

		/// <summary>
		/// Inspector-serialized settings for each ad network, held by the AdManager component and
		/// exposed through AdInfomationData.
		/// </summary>
		[Serializable]
		public class AdInfomation
		{
			/// <summary>
			/// Each section is initialised here so a freshly added component has every section in
			/// place.
			/// </summary>
			public Mediation mediation = new Mediation();
			public AdMob adMob = new AdMob();
			public Nend nend = new Nend();
			public Aster aster = new Aster();
			public GameFeat gameFeat = new GameFeat();
			public DirectTap directTap = new DirectTap();
			public AppliPromotion appliPromotion = new AppliPromotion();
			public InMobi inMobi = new InMobi();
			public iMobile imobile = new iMobile();

			public void OnValidate()
			{
				if (gameFeat != null)
				{
					gameFeat.OnValidate();
				}
			}

			[Serializable]
			public class Mediation
			{
				public Banner banner = new Banner();
				public Interstitial interstitial = new Interstitial();

				[Serializable]
				public class Banner
				{
					public string adUnitId = string.Empty;
				}

				[Serializable]
				public class Interstitial
				{
					public string adUnitId = string.Empty;
				}
			}

			[Serializable]
			public class AdMob
			{
				public Interstitial interstitial = new Interstitial();
				public Dialog dialog = new Dialog();

				[Serializable]
				public class Interstitial
				{
					public string adUnitId = string.Empty;
				}

				[Serializable]
				public class Dialog
				{
					public string adUnitId = string.Empty;
					/// <summary>
					/// Defaults to MediumRectangle, which is value 1 in Size.
					/// </summary>
					public Size size = Size.MediumRectangle;
				}

				public enum Size
				{
					/// <summary>
					/// The members after Banner take 1 to 4 in order. Unity stores enum fields as
					/// their numbers, so reordering changes what saved settings mean.
					/// </summary>
					Banner = 0,
					MediumRectangle,
					FullBanner,
					Leaderboad,
					SmartBanner
				}
			}

			[Serializable]
			public class Nend
			{
				public Banner banner = new Banner();
				public Interstitial interstitial = new Interstitial();
				public Icon icon = new Icon();
				public Dialog dialog = new Dialog();


				[Serializable]
				public class Banner
				{
					public string apiKey;
					public int spotID;
				}

				[Serializable]
				public class Interstitial
				{
					public string apiKey;
					public int spotID;
				}

				[Serializable]
				public class Icon
				{
					public string apiKey;
					public int spotID;
				}

				[Serializable]
				public class Dialog
				{
					public string apiKey;
					public int spotID;
				}
			}

			[Serializable]
			public class Aster
			{
				public Icon icon = new Icon();

				[Serializable]
				public class Icon
				{
					public string mediaCode = string.Empty;
				}
			}

			[Serializable]
			public class GameFeat
			{
				/// <summary>
				/// Private but serialized, so these are set in the inspector and cannot be read
				/// from other classes.
				/// </summary>
				[SerializeField]
				TextAsset androidManifest;
				[SerializeField]
				string siteId = string.Empty;

				public Icon icon = new Icon();

				public void OnValidate()
				{
				}

				[Serializable]
				public class Icon
				{
					/// <summary>
					/// Default used when the inspector leaves it unchanged.
					/// </summary>
					public int span = 30;
				}
			}

			[Serializable]
			public class DirectTap
			{
				public Icon icon = new Icon();
				
				[Serializable]
				public class Icon
				{
					public string appCode;
				}
			}

			[Serializable]
			public class AppliPromotion
			{
				public Interstitial interstitial = new Interstitial();

				[Serializable]
				public class Interstitial
				{
					public string androidAppKey;
				}
			}

			[Serializable]
			public class InMobi
			{
				public Banner banner = new Banner();

				[Serializable]
				public class Banner
				{
					public string appId;
				}
			}

			[Serializable]
			public class iMobile
			{
				public Interstitial interstitial = new Interstitial();

				[Serializable]
				public class Interstitial
				{
					public string publisherID;
					public string mediaId;
					public string spotId;
				}
			}
		}
	}


}
