/*
 * Holds the game's server-tunable integers. Each setting pairs a PlayerPrefs key constant and a
 * default constant with a static property that reads or writes that key directly, with no cached
 * copy. Start runs three steps in order: FirstCheck seeds the defaults once, GetKey asks
 * Service.LoadMain for the remote table through a callback that overwrites the stored values, and
 * SaveSet copies prices into LifeManager and BubbleManager. ServerAppShow, ServerAppForce,
 * ServerAdfurikunPercent and ServerAppVerLower live only in static fields, and MarketInduction
 * reads several of them.
 */
using UnityEngine;

using Cross.WebService;

public class ServerKeyGet : MonoBehaviour {

	//広告周り
	public const string ServerFirstSave = "ServerFirstSave";
	
	/// <summary>
	/// Each setting below pairs a Default value, written only by FirstCheck on first run, with a
	/// Save string that names its PlayerPrefs entry; the property of the same base name reads and
	/// writes that entry.
	/// </summary>
	public const int ServerUnityAds1Default = 10;
	public const string ServerUnityAds1Save = "ServerUnityAds1Save";
	
	public const int ServerAppLovin1Default = 30;
	public const string ServerAppLovin1Save = "ServerAppLovin1Save";
	
	
	public const int ServerAdColony1Default = 30;
	public const string ServerAdColony1Save = "ServerAdColony1Save";
	
	public const int ServerChartboost1Default = 30;
	public const string ServerChartboost1Save = "ServerChartboost1Save";

	public const int ServerUnityAds2Default = 10;
	public const string ServerUnityAds2Save = "ServerUnityAds2Save";

	public const int ServerAppLovin2Default = 30;
	public const string ServerAppLovin2Save = "ServerAppLovin2Save";


	public const int ServerAdColony2Default = 30;
	public const string ServerAdColony2Save = "ServerAdColony2Save";

	public const int ServerChartboost2Default = 30;
	public const string ServerChartboost2Save = "ServerChartboost2Save";

	public const int ServerRepairTimeDefault = 900;
	public const string ServerRepairTimeSave = "ServerRepairTimeSave";

	public const int ServerRepairPriceDefault = 10;
	public const string ServerRepairPriceSave = "ServerRepairPriceSave";
	
	public const int ServerResultInterstitialLevelDefault = 10;
	public const string ServerResultInterstitialLevelSave = "ServerResultInterstitialLevelSave";
	
	public const int ServerLoginBonus1Default = 1;
	public const string ServerLoginBonus1Save = "ServerLoginBonus1Save";
	
	public const int ServerLoginBonus2Default = 1;
	public const string ServerLoginBonus2Save = "ServerLoginBonus2Save";
	
	public const int ServerLoginBonus3Default = 1;
	public const string ServerLoginBonus3Save = "ServerLoginBonus3Save";

	public const int ServerLoginBonus4Default = 2;
	public const string ServerLoginBonus4Save = "ServerLoginBonus4Save";
	
	public const int ServerLoginBonus5Default = 2;
	public const string ServerLoginBonus5Save = "ServerLoginBonus5Save";
	
	public const int ServerLoginBonus6Default = 2;
	public const string ServerLoginBonus6Save = "ServerLoginBonus6Save";

	public const int ServerLoginBonus7Default = 5;
	public const string ServerLoginBonus7Save = "ServerLoginBonus7Save";
	
	public const int ServerScreeenShotDefault = 100;
	public const string ServerScreeenShotSave = "ServerScreeenShotSave";
	
	public const int ServerRateIncentiveStageDefault = 7;
	public const string ServerRateIncentiveStageSave = "ServerRateIncentiveStageSave";
	
	public const int ServerRateIncentiveNumDefault = 5;
	public const string ServerRateIncentiveNumSave = "ServerRateIncentiveNumSave";
	
	public const int ServerRateIncentiveAgainDefault = 3;
	public const string ServerRateIncentiveAgainSave = "ServerRateIncentiveAgainSave";


	public const int ServerItem1Default = 10;
	public const string ServerItem1Save = "ServerItem1Save";

	public const int ServerItem2Default = 10;
	public const string ServerItem2Save = "ServerItem2Save";

	public const int ServerItem3Default = 9;
	public const string ServerItem3Save = "ServerItem3Save";

	public const int ServerItem4Default = 9;
	public const string ServerItem4Save = "ServerItem4Save";

	public const int ServerItem5Default = 9;
	public const string ServerItem5Save = "ServerItem5Save";

	public const int ServerContinueDefault = 10;
	public const string ServerContinueSave = "ServerContinueSave";

	public const int ServerContinue2Default = 7;
	public const string ServerContinue2Save = "ServerContinue2Save";

	public const int ServerLastMoveDefault = 10;
	public const string ServerLastMoveSave = "ServerLastMoveSave";
	
	public const int ServerBoostPeDefault = 30;
	public const string ServerBoostPeSave = "ServerBoostPeSave";
	
	public const int ServerBoostCCDefault = 30;
	public const string ServerBoostCCSave = "ServerBoostCCSave";


	public const int ServerBoostAlDefault = 30;
	public const string ServerBoostAlSave = "ServerBoostAlSave";

	public const int ServerVideoCoolTimeLifeDefault = 600;
	public const string ServerVideoCoolTimeLifeSave = "ServerVideoCoolTimeLifeSave";
	
	public const int ServerVideoCoolTimeBoostDefault = 30;
	public const string ServerVideoCoolTimeBoostSave = "ServerVideoCoolTimeBoostSave";
	
	public const int ServerVideoCountLimitLifeDefault = 5;
	public const string ServerVideoCountLimitLifeSave = "ServerVideoCountLimitLifeSave";
	
	public const int ServerVideoCountLimitBoostDefault = 5;
	public const string ServerVideoCountLimitBoostSave = "ServerVideoCountLimitBoostSave";
	/// <summary>
	/// This pair is private, its key ends in Key rather than Save, and FirstCheck never writes its
	/// default. Instead the ServerInterStitialPercent getter passes the default to
	/// PlayerPrefs.GetInt, so 20 is returned until a value is stored.
	/// </summary>
	private const int ServerInterStitialPercentDefault = 20;
	private const string ServerInterStitialPercentKey = "ServerInterStitialPercentKey";

	/// <summary>
	/// Seeded by FirstCheck and then replaced from entry 10 field int02 of the server table;
	/// MarketInduction treats it as the exclusive upper version bound for the update prompt.
	/// </summary>
	public const int ServerAppVerDefault = 1;
	public const string ServerAppVerSave = "ServerAppVerSave";
	

	/// <summary>
	/// Static-only values filled by the GetKey callback from entries 10 and 11. They are never
	/// written to PlayerPrefs, so they read 0 in each session until the callback has run.
	/// </summary>
	public static int ServerAppShow;
	public static int ServerAppForce;
	public static int ServerAdfurikunPercent;

	/// <summary>
	/// Callback handed to Service.LoadMain; GetKey builds it on the first call and reuses the same
	/// delegate on later calls.
	/// </summary>
	private static System.Action<Cross.WebService.Main> applyServerSettings;

	/// <summary>
	/// PlayerPrefs.GetInt returns 0 for a missing key, so 0 here means FirstCheck has not yet
	/// seeded the defaults.
	/// </summary>
	public static int ServerFirst {
		get {
			return PlayerPrefs.GetInt(ServerFirstSave);
		}
		set {
			PlayerPrefs.SetInt(ServerFirstSave, value);
		}
	}

  /// <summary>
  /// Like the other properties here, it has no backing field. The getter calls PlayerPrefs.GetInt
  /// with no fallback, so an unset key reads as 0, and the setter calls SetInt without
  /// PlayerPrefs.Save.
  /// </summary>
  public static int ServerUnityAds1 {
    get {
      return PlayerPrefs.GetInt(ServerUnityAds1Save);
    }
    set {
      PlayerPrefs.SetInt(ServerUnityAds1Save, value);
    }
  }
	
		
  public static int ServerAppLovin1 {
    get {
      return PlayerPrefs.GetInt(ServerAppLovin1Save);
    }
    set {
      PlayerPrefs.SetInt(ServerAppLovin1Save, value);
    }
  }
	
	

  public static int ServerAdColony1 {
    get {
      return PlayerPrefs.GetInt(ServerAdColony1Save);
    }
    set {
      PlayerPrefs.SetInt(ServerAdColony1Save, value);
    }
  }
		
  public static int ServerChartboost1 {
    get {
      return PlayerPrefs.GetInt(ServerChartboost1Save);
    }
    set {
      PlayerPrefs.SetInt(ServerChartboost1Save, value);
    }
  }
  /// <summary>
  /// The second set of four ad values comes from entry 1 of the server table, while the first set
  /// comes from entries 0 and 12.
  /// </summary>
  public static int ServerUnityAds2 {
    get {
      return PlayerPrefs.GetInt(ServerUnityAds2Save);
    }
    set {
      PlayerPrefs.SetInt(ServerUnityAds2Save, value);
    }
  }	
  public static int ServerAppLovin2 {
    get {
      return PlayerPrefs.GetInt(ServerAppLovin2Save);
    }
    set {
      PlayerPrefs.SetInt(ServerAppLovin2Save, value);
    }
  }
  public static int ServerAdColony2 {
    get {
      return PlayerPrefs.GetInt(ServerAdColony2Save);
    }
    set {
      PlayerPrefs.SetInt(ServerAdColony2Save, value);
    }
  }	
  public static int ServerChartboost2 {
    get {
      return PlayerPrefs.GetInt(ServerChartboost2Save);
    }
    set {
      PlayerPrefs.SetInt(ServerChartboost2Save, value);
    }
  }

  /// <summary>
  /// SaveSet copies this value into LifeManager.CureTime, and the repair price below into
  /// BubbleManager.RepairPrice.
  /// </summary>
  public static int ServerRepairTime {
    get {
      return PlayerPrefs.GetInt(ServerRepairTimeSave);
    }
    set {
      PlayerPrefs.SetInt(ServerRepairTimeSave, value);
    }
  }
  public static int ServerRepairPrice {
    get {
      return PlayerPrefs.GetInt(ServerRepairPriceSave);
    }
    set {
      PlayerPrefs.SetInt(ServerRepairPriceSave, value);
    }
  }
	
  public static int ServerResultInterstitialLevel {
    get {
      return PlayerPrefs.GetInt(ServerResultInterstitialLevelSave);
    }
    set {
      PlayerPrefs.SetInt(ServerResultInterstitialLevelSave, value);
    }
  }
	
  /// <summary>
  /// The seven login-bonus values come from entry 4 of the server table, fields int01 through int07
  /// in order.
  /// </summary>
  public static int ServerLoginBonus1 {
    get {
      return PlayerPrefs.GetInt(ServerLoginBonus1Save);
    }
    set {
      PlayerPrefs.SetInt(ServerLoginBonus1Save, value);
    }
  }

  public static int ServerLoginBonus2 {
    get {
      return PlayerPrefs.GetInt(ServerLoginBonus2Save);
    }
    set {
      PlayerPrefs.SetInt(ServerLoginBonus2Save, value);
    }
  }

  public static int ServerLoginBonus3 {
    get {
      return PlayerPrefs.GetInt(ServerLoginBonus3Save);
    }
    set {
      PlayerPrefs.SetInt(ServerLoginBonus3Save, value);
    }
  }

  public static int ServerLoginBonus4 {
    get {
      return PlayerPrefs.GetInt(ServerLoginBonus4Save);
    }
    set {
      PlayerPrefs.SetInt(ServerLoginBonus4Save, value);
    }
  }

  public static int ServerLoginBonus5 {
    get {
      return PlayerPrefs.GetInt(ServerLoginBonus5Save);
    }
    set {
      PlayerPrefs.SetInt(ServerLoginBonus5Save, value);
    }
  }

  public static int ServerLoginBonus6 {
    get {
      return PlayerPrefs.GetInt(ServerLoginBonus6Save);
    }
    set {
      PlayerPrefs.SetInt(ServerLoginBonus6Save, value);
    }
  }

  public static int ServerLoginBonus7 {
    get {
      return PlayerPrefs.GetInt(ServerLoginBonus7Save);
    }
    set {
      PlayerPrefs.SetInt(ServerLoginBonus7Save, value);
    }
  }

  public static int ServerScreeenShot {
    get {
      return PlayerPrefs.GetInt(ServerScreeenShotSave);
    }
    set {
      PlayerPrefs.SetInt(ServerScreeenShotSave, value);
    }
  }
  /// <summary>
  /// Together with the two properties that follow, this is filled from entry 6, fields int01 to
  /// int03.
  /// </summary>
  public static int ServerRateIncentiveStage {
    get {
      return PlayerPrefs.GetInt(ServerRateIncentiveStageSave);
    }
    set {
      PlayerPrefs.SetInt(ServerRateIncentiveStageSave, value);
    }
  }
  public static int ServerRateIncentiveNum {
    get {
      return PlayerPrefs.GetInt(ServerRateIncentiveNumSave);
    }
    set {
      PlayerPrefs.SetInt(ServerRateIncentiveNumSave, value);
    }
  }
  public static int ServerRateIncentiveAgain {
    get {
      return PlayerPrefs.GetInt(ServerRateIncentiveAgainSave);
    }


    set {
      PlayerPrefs.SetInt(ServerRateIncentiveAgainSave, value);
    }
  }

  /// <summary>
  /// Item values 1 to 5 come from entry 7, fields int01 to int05; SaveSet maps them to
  /// BubbleManager prices out of numeric order.
  /// </summary>
  public static int ServerItem1 {
    get {
      return PlayerPrefs.GetInt(ServerItem1Save);
    }


    set {
      PlayerPrefs.SetInt(ServerItem1Save, value);
    }
  }

  public static int ServerItem2 {
    get {
      return PlayerPrefs.GetInt(ServerItem2Save);
    }


    set {
      PlayerPrefs.SetInt(ServerItem2Save, value);
    }
  }

  public static int ServerItem3 {
    get {
      return PlayerPrefs.GetInt(ServerItem3Save);
    }


    set {
      PlayerPrefs.SetInt(ServerItem3Save, value);
    }
  }

  public static int ServerItem4 {
    get {
      return PlayerPrefs.GetInt(ServerItem4Save);
    }


    set {
      PlayerPrefs.SetInt(ServerItem4Save, value);
    }
  }

  public static int ServerItem5 {
    get {
      return PlayerPrefs.GetInt(ServerItem5Save);
    }
    set {
      PlayerPrefs.SetInt(ServerItem5Save, value);
    }
  }


  /// <summary>
  /// Entry 7 also supplies these: int06 and int07 become the two continue prices and int08 the
  /// last-move value.
  /// </summary>
  public static int ServerContinue {
    get {
      return PlayerPrefs.GetInt(ServerContinueSave);
    }
    set {
      PlayerPrefs.SetInt(ServerContinueSave, value);
    }
  }

  public static int ServerContinue2 {
    get {
      return PlayerPrefs.GetInt(ServerContinue2Save);
    }
    set {
      PlayerPrefs.SetInt(ServerContinue2Save, value);
    }
  }

  public static int ServerLastMove {
    get {
      return PlayerPrefs.GetInt(ServerLastMoveSave);
    }
    set {
      PlayerPrefs.SetInt(ServerLastMoveSave, value);
    }
  }
	
  /// <summary>
  /// Filled from entry 8, but the order there is Al, Pe, CC (int01, int02, int03), not the order
  /// these properties are declared in.
  /// </summary>
  public static int ServerBoostPe {
    get {
      return PlayerPrefs.GetInt(ServerBoostPeSave);
    }
    set {
      PlayerPrefs.SetInt(ServerBoostPeSave, value);
    }
  }
	
  public static int ServerBoostCC {
    get {
      return PlayerPrefs.GetInt(ServerBoostCCSave);
    }
    set {
      PlayerPrefs.SetInt(ServerBoostCCSave, value);
    }
  }
	
  public static int ServerBoostAl {
    get {
      return PlayerPrefs.GetInt(ServerBoostAlSave);
    }
    set {
      PlayerPrefs.SetInt(ServerBoostAlSave, value);
    }
  }
  public static int ServerVideoCoolTimeLife {
    get {
      return PlayerPrefs.GetInt(ServerVideoCoolTimeLifeSave);
    }
    set {
      PlayerPrefs.SetInt(ServerVideoCoolTimeLifeSave, value);
    }
  }
  public static int ServerVideoCoolTimeBoost {
    get {
      return PlayerPrefs.GetInt(ServerVideoCoolTimeBoostSave);
    }
    set {
      PlayerPrefs.SetInt(ServerVideoCoolTimeBoostSave, value);
    }
  }
  /// <summary>
  /// GetKey reads this stored value before overwriting it, so it serves as the previous limit for
  /// detecting a change from the server.
  /// </summary>
  public static int ServerVideoCountLimitLife {
    get {
      return PlayerPrefs.GetInt(ServerVideoCountLimitLifeSave);
    }
    set {
      PlayerPrefs.SetInt(ServerVideoCountLimitLifeSave, value);
    }
  }
  public static int ServerVideoCountLimitBoost {
    get {
      return PlayerPrefs.GetInt(ServerVideoCountLimitBoostSave);
    }
    set {
      PlayerPrefs.SetInt(ServerVideoCountLimitBoostSave, value);
    }
  }
	

  /// <summary>
  /// This is the only getter with a fallback: it returns 20 while the key is unset, since
  /// FirstCheck does not seed it.
  /// </summary>
  public static int ServerInterStitialPercent {
    get {
      return PlayerPrefs.GetInt(ServerInterStitialPercentKey, ServerInterStitialPercentDefault);
    }
    set {
      PlayerPrefs.SetInt(ServerInterStitialPercentKey, value);
    }
  }

  public static int ServerAppVer {
    get {
      return PlayerPrefs.GetInt(ServerAppVerSave);
    }
    set {
      PlayerPrefs.SetInt(ServerAppVerSave, value);
    }
  }
  
	/// <summary>
	/// The lower version bound for the update prompt. It is a plain static that starts at 1 each
	/// launch and is replaced from entry 10 field int03 when the callback runs; it is never saved.
	/// </summary>
	public static int ServerAppVerLower = 1;
  
  /// <summary>
  /// FirstCheck must run before SaveSet, otherwise a first launch would copy zeros into the prices.
  /// GetKey only issues the request, so SaveSet sees the server's values only if LoadMain has
  /// invoked the callback before returning.
  /// </summary>
  void Start () {
	  
	FirstCheck();
	
	GetKey ();
	SaveSet();
  
  }
  
  //初回起動時
  void FirstCheck () {
	 // Runs only while the marker reads 0. The marker is set to 1, every default is written, and
	 // all are flushed in one PlayerPrefs.Save.
	 if (ServerFirst == 0) {
		ServerFirst = 1;

        ServerUnityAds1 = ServerUnityAds1Default;
        ServerAppLovin1 = ServerAppLovin1Default;
        ServerAdColony1 = ServerAdColony1Default;

        ServerChartboost1 = ServerChartboost1Default;

        ServerUnityAds2 = ServerUnityAds2Default;
        ServerAppLovin2 = ServerAppLovin2Default;
        ServerAdColony2 = ServerAdColony2Default;
        ServerChartboost2 = ServerChartboost2Default;

        ServerRepairTime = ServerRepairTimeDefault;
        ServerRepairPrice = ServerRepairPriceDefault;

        ServerResultInterstitialLevel = ServerResultInterstitialLevelDefault;

        ServerLoginBonus1 = ServerLoginBonus1Default;
        ServerLoginBonus2 = ServerLoginBonus2Default;
        ServerLoginBonus3 = ServerLoginBonus3Default;
        ServerLoginBonus4 = ServerLoginBonus4Default;
        ServerLoginBonus5 = ServerLoginBonus5Default;
        ServerLoginBonus6 = ServerLoginBonus6Default;
        ServerLoginBonus7 = ServerLoginBonus7Default;

        ServerScreeenShot = ServerScreeenShotDefault;

        ServerRateIncentiveStage = ServerRateIncentiveStageDefault;
        ServerRateIncentiveNum = ServerRateIncentiveNumDefault;
        ServerRateIncentiveAgain = ServerRateIncentiveAgainDefault;

        ServerItem1 = ServerItem1Default;
        ServerItem2 = ServerItem2Default;
        ServerItem3 = ServerItem3Default;
        ServerItem4 = ServerItem4Default;
        ServerItem5 = ServerItem5Default;
        ServerContinue = ServerContinueDefault;
        ServerContinue2 = ServerContinue2Default;
        ServerLastMove = ServerLastMoveDefault;
        ServerBoostPe = ServerBoostPeDefault;
        ServerBoostCC = ServerBoostCCDefault;
		ServerBoostAl = ServerBoostAlDefault;

        ServerVideoCoolTimeLife = ServerVideoCoolTimeLifeDefault;
		ServerVideoCoolTimeBoost = ServerVideoCoolTimeBoostDefault;

        // Written as the literal 5, which equals both video count limit Default constants.
        ServerVideoCountLimitLife = 5;
        ServerVideoCountLimitBoost = 5;
	
        // Seeds NGUILifeRepairManager.LifeWatchLimit from the stored limit; afterwards GetKey
        // changes it only when the server sends a different value.
        NGUILifeRepairManager.LifeWatchLimit = ServerVideoCountLimitLife;

        ServerAppVer = ServerAppVerDefault;
		
        // Flushes the seeded values; the GetKey callback writes its values without calling Save.
        PlayerPrefs.Save ();
     }
  }


  /// <summary>
  /// Each call starts a new Service.LoadMain request that uses the cached callback.
  /// </summary>
  public static void GetKey () {
	  
		if (applyServerSettings == null) {
		// Nothing is applied when the response is null or empty, or when its first entry or that
		// entry's int01 is null; every other entry and field is then read by index with .Value.
		applyServerSettings = (m) => { if (m == null || m.data.Length == 0 || m.data[0] == null || m.data[0].int01 == null) {
				return ; }

				// Table layout by entry: 0 and 12 are the first ad set, 1 the second, 2 repair
				// time and price, 3 result interstitial level, 4 login bonuses, 5 screenshot, 6
				// rate incentive, 7 items, continues and last move, 8 boosts, 9 video cool times
				// and limits, 10 app update, 11 and 13 further ad percentages.
				ServerUnityAds1 = m.data[0].int01.Value;
				ServerAppLovin1 = m.data[0].int02.Value;
				ServerAdColony1 = m.data[0].int03.Value;
				ServerChartboost1 = m.data[0].int04.Value;
				ServerUnityAds2 = m.data[1].int01.Value;
				ServerAppLovin2 = m.data[1].int02.Value;
				ServerAdColony2 = m.data[1].int03.Value;
				ServerChartboost2 = m.data[1].int04.Value;
				ServerRepairTime= m.data[2].int01.Value;
				ServerRepairPrice = m.data[2].int02.Value;
				ServerResultInterstitialLevel= m.data[3].int01.Value;
				ServerLoginBonus1 = m.data[4].int01.Value;
				ServerLoginBonus2 = m.data[4].int02.Value;
				ServerLoginBonus3 = m.data[4].int03.Value;
	
				ServerLoginBonus4 = m.data[4].int04.Value;
				ServerLoginBonus5 = m.data[4].int05.Value;
				ServerLoginBonus6 = m.data[4].int06.Value;
				ServerLoginBonus7 = m.data[4].int07.Value;
				ServerScreeenShot = m.data[5].int01.Value;
				
				ServerRateIncentiveStage = m.data[6].int01.Value;
				ServerRateIncentiveNum = m.data[6].int02.Value;
				ServerRateIncentiveAgain = m.data[6].int03.Value;
				
				ServerItem1 = m.data[7].int01.Value;
				ServerItem2 = m.data[7].int02.Value;
				ServerItem3 = m.data[7].int03.Value;
				ServerItem4 = m.data[7].int04.Value;
				ServerItem5 = m.data[7].int05.Value;
				
				ServerContinue = m.data[7].int06.Value;
				ServerContinue2 = m.data[7].int07.Value;
				ServerLastMove = m.data[7].int08.Value;		
				
				ServerBoostAl = m.data[8].int01.Value;	
				ServerBoostPe = m.data[8].int02.Value;	
				ServerBoostCC = m.data[8].int03.Value;	
				
				ServerVideoCoolTimeLife = m.data[9].int01.Value;			
				ServerVideoCoolTimeBoost = m.data[9].int02.Value;			
						
				// This comparison has to come before the write below, because after that write the
				// two always match. Example: with 5 stored, a server value of 3 sets
				// LifeWatchLimit to 3, while a value of 5 leaves it alone.
				if (ServerVideoCountLimitLife != m.data[9].int03.Value) {
					NGUILifeRepairManager.LifeWatchLimit = m.data[9].int03.Value;
				}
				ServerVideoCountLimitLife= m.data[9].int03.Value;			
				
				// A changed boost limit also resets UserSave.RouletteCount to 0, so the count
				// starts over; an unchanged limit keeps the current count.
				if (ServerVideoCountLimitBoost != m.data[9].int04.Value) {
				UserSave.RouletteWatchLimit = m.data[9].int04.Value;
				UserSave.RouletteCount = 0;
				}
				ServerVideoCountLimitBoost = m.data[9].int04.Value;			
	
				// MarketInduction shows its prompt when ServerAppShow is 1 and the version code is
				// at least ServerAppVerLower but below ServerAppVer; ServerAppForce 0 shows the
				// close button.
				ServerAppShow = m.data[10].int01.Value;
				ServerAppVer = m.data[10].int02.Value;
				ServerAppVerLower = m.data[10].int03.Value;
				ServerAppForce = m.data[10].int04.Value;
				
				//アドファリクン
				ServerAdfurikunPercent = m.data[11].int01.Value;
				
				//アドファリクンを含む広告確率たち
				ServerUnityAds1 = m.data[12].int01.Value;
				// Together with the preceding assignment, entry 12 rewrites all four first-set ad
				// values already taken from entry 0, so the values from entry 12 are the ones left
				// stored.
				ServerAppLovin1 = m.data[12].int02.Value;
				ServerAdColony1 = m.data[12].int03.Value;
				ServerChartboost1 = m.data[12].int04.Value;
				// int01 works as a switch. For example, int01 = 1 and int02 = 25 store 25, while
				// int01 = 0 stores 0 whatever int02 holds.
				ServerInterStitialPercent = m.data[13].int01.Value > 0 ? m.data[13].int02.Value: 0;
			};
		}
		  
		// The request is sent on every call, including calls where the delegate already existed.
		Service.LoadMain(applyServerSettings);
		  
	}
  
  /// <summary>
  /// Copies stored values into other classes' static price fields. The item numbers map as follows:
  /// 1 to triple, 2 to reflect, 3 to almighty, 4 to penetration, 5 to color change.
  /// </summary>
  void SaveSet () {
	  
	LifeManager.CureTime = ServerRepairTime;
	BubbleManager.RepairPrice = ServerRepairPrice;

	BubbleManager.ItemPenetrationPrice = ServerItem4;
	BubbleManager.ItemColorChangePrice = ServerItem5;
	BubbleManager.ItemAlmightyPrice	= ServerItem3;
	BubbleManager.ItemTriplePrice = ServerItem1;
	BubbleManager.ItemReflectPrice = ServerItem2;

	BubbleManager.ContinuePrice = ServerContinue;
	BubbleManager.ContinuePrice2 = ServerContinue2;
	
  }
}
