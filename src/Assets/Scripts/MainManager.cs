/*
 * Runs app start-up and owns sign-in, ads and in-app purchases. On its first Update it restores or
 * registers the user's generate id, logs in with a bounded retry, sets the language, starts the
 * purchase system and initializes AppLovin. A purchase requested before the product list is loaded
 * is stored and replayed once initialization succeeds. Each successful purchase credits diamonds,
 * saves user data and reports the sale to analytics and the web service.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Cross.Android.Ad;
using GoogleAnalytics;
using CrossBillingData;

[System.Serializable]
public class MainManager : MainManagerBase, JALNEDOR.Purchase.IPurchaseListener {
    public const bool IsDebug = false;

    /// <summary>
    /// Typed reference set in Initialize. Other scripts reach InitPurchase through it.
    /// </summary>
    public static MainManager instanceS;

    public const string GenerateIdKeySave = "GenerateIdKeySave";
    /// <summary>
    /// PlayerPrefs copy of the generate id. Reading it returns an empty string when nothing is
    /// stored.
    /// </summary>
    public static string GenerateIdKey {
        get { return PlayerPrefs.GetString (GenerateIdKeySave); }
        set { PlayerPrefs.SetString (GenerateIdKeySave, value); }
    }

    public static int CurrentDatabaseVersion = 0;

    /// <summary>
    /// Each failed login increments loginCount, and a retry runs only while the count is below this
    /// limit, so the fifth failure stops the attempts.
    /// </summary>
    private const int LoginLimit = 5;

    [SerializeField]
    Cross.Android.Ad.AdController banner;
    [SerializeField]
    Cross.Android.Ad.AdController interstitial;

    bool bannerFlg = false;
    float bannerTimer = 10;

    public static int UnityAdsJudge = 0;

    [SerializeField]
    Cross.Android.Ad.AdController adEscapeDialog;
    [SerializeField]
    Cross.Android.Ad.AdController adMenuDialog;

    [SerializeField]
    GameObject mediationTarget;
    [SerializeField]
    GameObject mediationCamera;

    protected override void Initialize() {
        // RegisterAndLogin runs first so that a stored id is copied into Utility.GenerateId before
        // InitPurchase passes it to the purchase manager.
        RegisterAndLogin();
        LocalizeData.SetLanguage ();
        InitPurchase(null);
        instanceS = this;
        AppLovin.InitializeSdk();
    }

    void InitializeRegister() {

    }

    void OnRegisterFinish(int userId) {

    }

    int loginCount = 0;
    void RegisterAndLogin() {
        // Both delegates are declared before they are assigned, so registration can call login and
        // login can call itself to retry.
        System.Action registerNewGenerateId = null;
        System.Action login = null;

        registerNewGenerateId = () => {
            Cross.WebService.Service.UserRegister((u1) => {
                // A missing or empty id in the reply ends the flow, with no retry and no login.
                if (u1 == null || string.IsNullOrEmpty(u1.generateId)) { return; }
                if (string.IsNullOrEmpty(Utility.GenerateId)) {
                    InitializeRegister();
                }
                // The new id is written to Utility.GenerateId and to PlayerPrefs, and saved,
                // before logging in.
                if (Utility.GenerateId != u1.generateId) {
                    Utility.GenerateId = u1.generateId;
                    GenerateIdKey = u1.generateId;
                    PlayerPrefs.Save();
                }
                login();
            });
        };

        login = () => {
            Cross.WebService.Service.UserLogin((u1) => {
                // Example: with loginCount at 4, a failed reply raises it to 5, which is not below
                // LoginLimit, so no further attempt is made.
                if (u1 == null || string.IsNullOrEmpty(u1.generateId)) {
                    Debug.Log("!!!!! Loginできない : " + loginCount);
                    loginCount++;
                    if (loginCount < LoginLimit) {
                        login();
                    }
                    return;
                }

                if (u1.userId > 0) { OnRegisterFinish(u1.userId); }
                // ログインに成功したらアップデートの情報を送る
                Cross.WebService.Service.UpdateUserDailyHistory();

                Cross.WebService.Service.UpdateCountryCode(Utility.CountryCodeSimOrLanguage);
            });
        };


        // The in-memory id and the PlayerPrefs copy are reconciled first. Whichever one is set
        // fills the other, so a stored id avoids a new registration.
        if (string.IsNullOrEmpty(Utility.GenerateId) && !string.IsNullOrEmpty(GenerateIdKey)) {
            Utility.GenerateId = GenerateIdKey;
        }
        if (!string.IsNullOrEmpty(Utility.GenerateId) && string.IsNullOrEmpty(GenerateIdKey)) {
            GenerateIdKey = Utility.GenerateId;
            PlayerPrefs.Save();
        }

        if (string.IsNullOrEmpty(Utility.GenerateId)) {
            registerNewGenerateId();
        } else {
            login();
        }
    }

    /// <summary>
    /// Turns the banner on after the given number of seconds. Nothing happens if no banner is
    /// assigned.
    /// </summary>
    IEnumerator BannarDelayActive(float wait) {
        yield return new WaitForSeconds(wait);
        if (banner != null) {
            banner.gameObject.SetActive(true);
        }
    }

    protected override void Update() {
        base.Update ();
    }

    #region Ad

    public static AdController GetInterstitial() {
        if (Instance == null) { return null; }

        // Instance is typed as MainManagerBase, so the concrete component is fetched to reach the
        // private interstitial field.
        MainManager sa = Instance.GetComponent<MainManager>();
        if (sa == null || sa.interstitial == null) { return null; }
        return sa.interstitial;
    }
    public static void LoadInterstitial() {
        AdController ac = GetInterstitial();
        if (ac == null) { return; }
        ac.Load();
    }
    /// <summary>
    /// When no interstitial is available, the result callback is not invoked.
    /// </summary>
    public static void ShowInterstitial(System.Action<bool> result) {
        AdController ac = GetInterstitial();
        if (ac == null) { return; }
        ac.Show(result);
    }
    #endregion

    #region Purchase
    /// <summary>
    /// The action is kept until OnInitializeSeccess runs it once. A second call before then
    /// replaces it.
    /// </summary>
    public void InitPurchase(System.Action action) {
        purchaseAction = null;
        purchaseAction = action;
        JALNEDOR.Purchase.PurchaseManager.Initialize(this, Utility.GenerateId);
    }

    public void OnPurchaseSeccess(JALNEDOR.Purchase.PurchaseJson purchaseJson) {
        int addDia = 0;
        string coinLabel = string.Empty;
        // Enum.Parse throws for a product id that is not a BillingProductId name.
        Cross.Android.BillingProductId bpId = (Cross.Android.BillingProductId)System.Enum.Parse (typeof(Cross.Android.BillingProductId), purchaseJson.productId);

        // Each known product adds its diamond count to int02 of the first NewUser2List entry and
        // to addDia. An id with no case adds nothing but is still saved and reported.
        switch (bpId) {
        case Cross.Android.BillingProductId.wanwansheep_diamond_1:
            UserSave.NewUser2List[0].int02 += 10;
            addDia += 10;
            coinLabel = "虹の雫";
            break;
        case Cross.Android.BillingProductId.wanwansheep_diamond_2:
            UserSave.NewUser2List[0].int02 += 46;
            addDia += 46;
            coinLabel = "虹の雫";
            break;
        case Cross.Android.BillingProductId.wanwansheep_diamond_3:
            UserSave.NewUser2List[0].int02 += 98;
            addDia += 98;
            coinLabel = "虹の雫";
            break;
        case Cross.Android.BillingProductId.wanwansheep_diamond_4:
            UserSave.NewUser2List[0].int02 += 217;
            addDia += 217;
            coinLabel = "虹の雫";
            break;
        case Cross.Android.BillingProductId.wanwansheep_diamond_5:
            UserSave.NewUser2List[0].int02 += 450;
            addDia += 450;
            coinLabel = "虹の雫";
            break;
        case Cross.Android.BillingProductId.wanwansheep_diamond_6:
            UserSave.NewUser2List[0].int02 += 950;
            addDia += 950;
            coinLabel = "虹の雫";
            break;
        }
        UserSave.SaveUserAll();
        PlayerPrefs.Save();

        // 課金した時にGA送信
        int f = (int)(priceJpArray[(int)bpId]);
        GoogleAnalyticsV3.instance.LogTransaction(bpId.ToString(), bpId.ToString(), f, 0,  0, "JPY");

        // Records the purchase with the product's numeric value in int1, the diamonds added in
        // int2 and the version code in int35.
        Cross.WebService.Service.InsertCommonHistory(20,
            Utility.GenerateId,
            coinLabel,
            UserSave.DogName,
            int0: 0,
            int1: (int)bpId,
            int2: addDia,
            int3: null,
            int4: null,
            int5: null,
            int6: null,
            int7: null,
            int8: null,
            int9: null,
            int10: null,
            int11: null,
            int12: null,
            int13: null,
            int14: null,
            int15: null,
            int16: null,
            int17: null,
            int18: null,
            int19: null,
            int20: null,
            int21: null,
            int22: null,
            int23: null,
            int24: null,
            int25: null,
            int26: null,
            int27: null,
            int28: null,
            int29: null,
            int30: null,
            int31: null,
            int32: null,
            int33: null,
            int34: null,
            int35: Utility.VersionCode
        );

        // The caller is notified last, after the save and the reports.
        if (purchaseSuccessAction != null) { purchaseSuccessAction(); }
    }
    public void OnInitializeSeccess(JALNEDOR.Purchase.ProductJson json) {
        productJson = json;

        // The pending action runs once and is then cleared, so a later initialization does not
        // replay it.
        if (purchaseAction != null) {
            purchaseAction();
            purchaseAction = null;
        }
    }
    public System.Action purchaseSuccessAction = null;
    public System.Action purchaseFailedAction = null;

    public System.Action purchaseAction = null;

    public JALNEDOR.Purchase.ProductJson productJson = null;
    /// <summary>
    /// Yen prices indexed by BillingProductId value. They are used only for the analytics
    /// transaction amount.
    /// </summary>
    public int[] priceJpArray =  new int[] { 107, 200, 480, 920,1620,  3200, 107, 216,320, 200, 210, 340, 320,320, 120, 240, 600, 1500, 2500, 4600, 120, 480, 960, 2000, 3800, 6500, 104, 104, 104 };

    public void Purchase() {
        // Replays the id stored by a request made before initialization. init is false, so a
        // still-empty product list does not start another initialization.
        Purchase(productIdWork, false);
    }

    string productIdWork = string.Empty;
    /// <summary>
    /// Example: with a product list of A then B, requesting B sets b to 2 and starts the purchase.
    /// An id not in the list leaves b at -1, and nothing happens, with no failure callback.
    /// </summary>
    public void Purchase(string productId, bool init = true) {
        int b = -1;
        if (productJson == null || productJson.productList == null || productJson.productList.Length <= 0) {
            // When the list is not loaded yet, the id is stored and InitPurchase is given
            // Purchase() to call on success.
            if (init) {
                productIdWork = productId;
                InitPurchase(Purchase);
            }
            return;
        }

        for (int i = 0, j = productJson.productList.Length; i < j; i++) {
            if (productJson.productList[i] == null) { continue; }
            if (productJson.productList[i].productId == productId) {
                b = i + 1;
                break;
            }
        }

        if (b > 0) {
            JALNEDOR.Purchase.PurchaseManager.Purchase(productId);
        }
    }

    // 初期化失敗
    public void OnInitializeFailed(string error) {
    }
    // 購入失敗
    public void OnPurchaseFailed(string error) {
        // Forwards the failure to the handler if one is set. The error text is not passed on.
        if (purchaseFailedAction != null) { purchaseFailedAction(); }
    }
    // 購入が Deferred（保留中）状態になった時に呼ばれます。
    public void OnRegisterPurchaseDeferred(UnityEngine.Purchasing.Product product) {
    }
    // 購入の復元が成功した
    public void OnRestoreTransactionsSuccess(bool result) {
    }
    // 購入の復元が失敗した
    public void OnRestoreTransactionsFailed(string error) {
    }
    #endregion
}
