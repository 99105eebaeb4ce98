/*
 * Runs the main home scene of a goldfish game as one MonoBehaviour. Start rebuilds the saved fish,
 * decorations and placed items, applies the time passed since the last session, and decides
 * whether an offline cat attack or the aquarium tutorial begins. Update then runs a fixed set of
 * per-frame checks: it drains food, dog love and item timers, eases the coin counter, handles taps
 * and drags, and counts down aquarium timers. Most state lives in the static UserSave and
 * MasterSave stores, which these methods read and write directly, while fishList holds the Fish
 * instances that catching, hatching, item use and depth sorting all share. Ad, rating and gift
 * callbacks return through GetItem, RateGift and GetGift, and pausing or quitting runs Save.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;

public class GoldFishManager : MonoBehaviour
{
    /// <summary>
    /// RatePositive opens this store page after the player agrees to rate the app.
    /// </summary>
    public const string MarketURL = "market://details?id=com.obveza.goldfish";

    /// <summary>
    /// PlayerPrefs keys behind the AppRateFlg and AppRateCount properties further down.
    /// </summary>
    public const string AppRateFlgSave = "AppRateFlgSave";
    public const string AppRateCountSave = "AppRateCountSave";

    /// <summary>
    /// Seconds of total play (UserSave.NewTotalPlayTimeNow) that must pass before an empty tank
    /// starts the aquarium tutorial. PlacementItemCheck also uses this value as the id offset for
    /// dog houses.
    /// </summary>
    public const int SecondTutorialStartTime = 600;

    /// <summary>
    /// PlayerPrefs keys for the one-time help dialogs. Each value reads 0 until its dialog has been
    /// handled.
    /// </summary>
    public const string SlideHelpSave =  "SlideHelpSave";
    public const string SocialHelpSave =  "SocialHelpSave";
    public const string DiamondHelpSave =  "DiamondHelpSave";

    /// <summary>
    /// DebugMode makes food and consumables free and skips server history, ranking counts and the
    /// server push in Save. Awake keeps the debug object visible only if DebugMode or DataNotSend
    /// is set. VideoDebug makes VideoJudge always open the video dialog.
    /// </summary>
    public static bool DataNotSend = false;
    public static bool DebugMode = false;
    public static bool VideoDebug = false;

    /// <summary>
    /// Start sets TutorialFlg when no dog name exists, and cat visits stay paused while it is set.
    /// TutorialAquariumDebug lets an empty tank start the aquarium tutorial before the play-time
    /// threshold.
    /// </summary>
    public static bool TutorialReset = false;
    public static bool TutorialAquariumDebug = false;
    public static bool TutorialFlg = false;

    //これがtrueになると、更新タイマーが起動してfalseになる。
    //これは送信用クエリ決定するクラスで行う。
    public static bool FishAddGenerateFlg = false;



    #region SerializeField

    [SerializeField]
    GameObject debugGameObject;

    [SerializeField]
    AdmobVideoMediationManager admobVideoManager;

    [SerializeField]
    ExAchieveManager exAchieveManager;

    //画面UI
    [SerializeField]
    private UIRoot uiRoot;

    //金魚関連
    [SerializeField]
    private Fish fishOriginal;

    [SerializeField]
    private GameObject fishEggButton;

    [SerializeField]
    private UISprite fishFoodGaugeUISprite;

    [SerializeField]
    private UISprite fishFoodHeaderUISprite;

    [SerializeField]
    private UILabel fishFoodHeaderUILabel;

    [SerializeField]
    private Animator fishFoodNoneAnimator;

    [SerializeField]
    private UILabel coinUILabel;

    [SerializeField]
    private UISprite catchDummyFish;

    [SerializeField]
    private UISprite catchDummyFishAquarium;

    [SerializeField]
    private GameObject poi;

    /// <summary>
    /// Camera that converts pointer positions to world space for taps, strokes and decoration
    /// drags. Every conversion uses screen depth 7, which fixes the plane the pointer lands on.
    /// </summary>
    public Camera cam;
    private Vector3 oldPos;
    private bool tapFlg;
    private Vector3 downPos;
    private Vector3 mousePos;

    //犬関連
    [SerializeField]
    private Dog dog;

    [SerializeField]
    private UISprite dogLoveGaugeUISprite;

    [SerializeField]
    private UISprite dogFoodUISprite;

    [SerializeField]
    private List<Sprite> dogFoodSpriteList;

    [SerializeField]
    private UILabel dogNameUILabel;

    [SerializeField]
    private GameObject dogBone;

    //猫関連
    [SerializeField]
    private Cat cat;
    //自宅飾り関連
    [SerializeField]
    private UISprite placementItemPompUISprite;

    [SerializeField]
    private UISprite placementItemWaterUISprite;

    [SerializeField]
    private UISprite placementItemDogHouseUISprite;

    [SerializeField]
    private DecorationItem decorationItemOriginal;

    /// <summary>
    /// Decoration picked by the last tap. It stays set after release, so DecorationItemMoving can
    /// return its colour to white.
    /// </summary>
    private DecorationItem decorationItemMoving;
    private bool decorationFlg;
    /// <summary>
    /// Hold delay in seconds. The picked item follows the pointer only after this drops below 0,
    /// which is 0.2 s after the tap.
    /// </summary>
    private float decorationTimer;

    [SerializeField]
    private GameObject foodEffect;

    [SerializeField]
    private UISprite foodEffectUISprite;

    [SerializeField]
    private GameObject sprayEffect;
        
    [SerializeField]
    private GameObject dogStrokeEffect;

    [SerializeField]
    private GameObject noneFoodEffect;

    //金魚新規獲得
    public GameObject newFishGetEffect;

    [SerializeField]
    private UISprite newFishGetSprite;

    //ボード
    [SerializeField]
    private GameObject fishFoodDialog;

    [SerializeField]
    private List<GameObject> fishFoodDialogCloseList;

    [SerializeField]
    private GameObject consumeItemDialog;

    [SerializeField]
    private List<GameObject> consumeItemDialogCloseList;

    [SerializeField]
    private List<UILabel> consumeItemNumOuterList;

    [SerializeField]
    private List<UILabel> consumeItemNumInnerList;

    [SerializeField]
    private GameObject outCoinShopDialog;

    [SerializeField]
    private GameObject outItemShopDialog;

    //チュートリアル
    [SerializeField]
    private TutorialManager tutorialManager;

    [SerializeField]
    private GameObject tutorialFoodEffect1;
    [SerializeField]
    private GameObject tutorialFoodEffect2;
    [SerializeField]
    private GameObject tutorialFoodEffect3;
    [SerializeField]
    private GameObject tutorialFoodEffect4;
    [SerializeField]
    private GameObject tutorialFoodEffect5;
    [SerializeField]
    private GameObject tutorialFoodEffect6;

    /// <summary>
    /// TutorialFinish sets this and the next FishCatch clears it. While it is set, LateUpdate keeps
    /// the first tutorial arrow on taFish.
    /// </summary>
    private bool fishTutorialIconFlg;
    [SerializeField]
    private GameObject taFirstArrow;

    //設定
    [SerializeField]
    private GameObject configOpen;

    [SerializeField]
    private GameObject configClose;

    /// <summary>
    /// Debounce for ConfigButton. Update lowers it every frame, and taps count only once it is at
    /// or below 0.
    /// </summary>
    private float configTimer;

    //固有魚数ボタン
    [SerializeField]
    private GameObject fishPlusButton;

    [SerializeField]
    private UILabel fishPlusUILabel;

    //特別な魚
    private bool rareItemFlg;

    //フィーバーゲージ
    [SerializeField]
    private GameObject feverGaugeParent;

    [SerializeField]
    private UISprite feverGaugeUISprite;

    [SerializeField]
    private GameObject rareFeverGaugeParent;

    [SerializeField]
    private UISprite rareFeverGaugeUISprite;

    [SerializeField]
    private GameObject effectItemHaste;

    [SerializeField]
    private GameObject effectItemSuper;

    [SerializeField]
    private GameObject effectItemFever;

    [SerializeField]
    private GameObject effectItemRareFever;

    [SerializeField]
    private GameObject effectItemHighQuality;

    //実績
    [SerializeField]
    private FishAchieveManager fishAchieveManager;

    [SerializeField]
    private GameObject achieveGetDialog;

    //図鑑
    [SerializeField]
    private GameObject newFishEffect;

    //ショップオープン時ヘルプ
    [SerializeField]
    private GameObject shopHelp;

    [SerializeField]
    private GameObject shopHelp2;

    [SerializeField]
    private List<GameObject> shopHelpBonusList;

    [SerializeField]
    private GameObject bonuseffect;

    [SerializeField]
    private GameObject bonuseffectDialog;

    //送信要素
    int sendOneStroke;
    int sendOneSheard;
    float sendOnePlay;


    //なでタップ関連
    private Vector3 strokePosition;
    /// <summary>
    /// DogStroke sets this and a pointer release clears it. While it is set, TapCheck turns pointer
    /// movement near the dog into further strokes.
    /// </summary>
    private bool strokeDown;

    [SerializeField]
    PictureBookManager pictureBookManager;

    //広告
    [SerializeField]
    GameObject videoDialog;

    /// <summary>
    /// Raised around the EggGenerateButton calls made by items, the tutorial and video rewards.
    /// This keeps those hatches from scheduling another video prompt.
    /// </summary>
    bool eggVideoFlg;

    [SerializeField]
    UILabel videoRestNumUILabel;

    //レビュー
    [SerializeField]
    GameObject rateDialog;

    /// <summary>
    /// When set, RateCheck returns false at once.
    /// </summary>
    bool rateFlg;

    [SerializeField]
    GameObject rateEffect;

    [SerializeField]
    List<GameObject> fishFoodNoticeList;

    //犬骨
    [SerializeField]
    GameObject dogBoneGaugeParent;

    [SerializeField]
    UISprite dogBoneGaugeUISprite;

    [SerializeField]
    UILabel dogBonedHeaderUILabel;

    //aquarium

    [SerializeField]
    GameObject aquariumMaxMessage;

    [SerializeField]
    GameObject aquariumSendMessage;

    [SerializeField]
    GameObject aquariumButton;

    [SerializeField]
    GameObject highQualityUseButtonGuard;

    /// <summary>
    /// The fish that the tutorial arrows track. It is either the first fish in fishList when
    /// TutorialFinish runs, or the first special egg of the aquarium tutorial.
    /// </summary>
    GameObject taFish;

    [SerializeField]
    GameObject taArrow;

    [SerializeField]
    GameObject aquariumFinishIcon;

    /// <summary>
    /// Sub-second accumulators for AquariumRestCheck. Each resets to 0 once it passes one second,
    /// and that is the frame in which the local countdowns lose a second.
    /// </summary>
    float aquariumTimeSeconds;
    float sellTimeSeconds;

    //固有装飾
    [SerializeField]
    private ExDecorationItem exDecorationItemOriginal;

    /// <summary>
    /// The same drag state as the normal decoration fields above, kept separately for Ex
    /// decorations.
    /// </summary>
    private ExDecorationItem exDecorationItemMoving;
    private bool exDecorationFlg;
    private float exDecorationTimer;

    //なでヘルプ
    [SerializeField]
    GameObject helpAquariumRock;

    //図鑑最初の解説
    [SerializeField]
    GameObject pictureBookFirstOpenIcon;

    //ハウス解説
    [SerializeField]
    GameObject slideHelpDialog;

    //SNS案内
    [SerializeField]
    GameObject socialHelpDialog;

    [SerializeField]
    GameObject scocialNoticeEffectParent;

    //ダイヤモンド案内
    [SerializeField]
    GameObject diamondHelpDialog;

    //特売案内
    [SerializeField]
    GameObject fishBuyBoard;
    [SerializeField]
    UIScrollView fishBuyBoardScrollView;

    //chartbost連続タップ禁止
    [SerializeField]
    GameObject chartboostGuard;

    #endregion

    #region Property
    /// <summary>
    /// True while a rewarded video is showing. Together with RateSelectFlg and BillingFlg, it stops
    /// OnApplicationPause from reloading the scene after a short absence.
    /// </summary>
    public static bool VideoFlg = false;

    /// <summary>
    /// GetItem raises VideoGiftFlg and sets the timer to 1 s. VideoResultCheck waits until the
    /// timer runs out before giving the reward.
    /// </summary>
    public static bool VideoGiftFlg = false;

    public static float VideoGiftTimer = 0f;

    public static bool RateSelectFlg = false;

    public static bool MarketUpdateFlg = false;

    /// <summary>
    /// FishGrowthNotificationTimeCheck recomputes these every frame. They hold the longest growth
    /// time that still finishes before the food runs out, and whether any fish has one.
    /// </summary>
    public static float GrowthNoticeTime = 0f;

    public static bool GrowthNoticeFlg = false;

    public static bool BillingFlg = false;

    /// <summary>
    /// True from a pointer press until its release. Both edges are tracked at the end of Update.
    /// </summary>
    public static bool TapFlg = false;

    /// <summary>
    /// True while a Chartboost rewarded video plays. ChartboostReward reads it to decide whether to
    /// grant now or wait for the close event.
    /// </summary>
    public static bool VideoPlaying = false;
    #endregion

    #region Game変数
    /// <summary>
    /// Every Fish instance in the tank, with hidden ones kept as empty slots for new eggs.
    /// DepthSortCheck reorders this list every frame by height, so an index does not point to the
    /// same fish from one frame to the next.
    /// </summary>
    private List<Fish> fishList = new List<Fish>();
    /// <summary>
    /// Seconds until the next cat visit. Start replaces the default from UserSave.FixCatTimeMax,
    /// and CatAttackCheck counts it down.
    /// </summary>
    public float catNextTimer = 10f;
    public float catTime = 20f;

    private List<DecorationItem> decorationItemList = new List<DecorationItem>();

    private float rateTimer = 1;

    //犬のごはん中の奥　手前
    public List<UISprite> dogFoodDepthSpriteList = new List<UISprite>();

    /// <summary>
    /// Working copies of the saved aquarium rows, holding only the fields the countdowns need.
    /// AquariumRestCheck decrements these every second without touching UserSave's own lists.
    /// </summary>
    private List<Tbl_Aquarium_Fish> localAquariumFishList = new List<Tbl_Aquarium_Fish>();

    private List<Tbl_Aquarium_Sell> localAquariumSellList = new List<Tbl_Aquarium_Sell>();

    private List<ExDecorationItem> exDecorationItemList = new List<ExDecorationItem>();

    //AppRateFlg;
    public static int AppRateFlg
    {
        // PlayerPrefs.GetInt returns 0 for a missing key, so 0 means the rating dialog has not
        // been answered; RatePositive and RateNegative store 1. The setter does not flush
        // PlayerPrefs; callers call PlayerPrefs.Save themselves when they need that.
        get
        { 
            return PlayerPrefs.GetInt(AppRateFlgSave);
        }
        set{ PlayerPrefs.SetInt(AppRateFlgSave, value); }
    }

    //AppRateCount;
    public static int AppRateCount
    {
        // Counts RateCheck calls that passed its early checks but did not show the dialog. Start
        // seeds it when it is 0, and RateNeutral drops it back to 1.
        get
        { 
            return PlayerPrefs.GetInt(AppRateCountSave);
        }
        set{ PlayerPrefs.SetInt(AppRateCountSave, value); }
    }

    //SlideHelp;
    public static int SlideHelp
    {
        // Reads 0 until the slide help dialog has been handled. On a first run Start sets it to 1,
        // so the dialog is not shown during the tutorial.
        get
        { 
            return PlayerPrefs.GetInt(SlideHelpSave);
        }
        set{ PlayerPrefs.SetInt(SlideHelpSave, value); }
    }

    //SocialHelp;
    public static int SocialHelp
    {
        // 0 means not handled yet. Start or LoginBonusClose then shows the dialog and stores 1. A
        // stored 2 makes Start show the notice effect once and move the value to 3.
        get
        { 
            return PlayerPrefs.GetInt(SocialHelpSave);
        }
        set{ PlayerPrefs.SetInt(SocialHelpSave, value); }
    }

    //DiamondHelp;
    public static int DiamondHelp
    {
        // Works like SlideHelp for the diamond help dialog, including being set to 1 on a first
        // run.
        get
        { 
            return PlayerPrefs.GetInt(DiamondHelpSave);
        }
        set{ PlayerPrefs.SetInt(DiamondHelpSave, value); }
    }
    #endregion



    /// <summary>
    /// Master numbers of fish caught for the first time, and indexes of dog motions seen for the
    /// first time, which drive the picture book's new marks. Static fields keep their contents when
    /// the scene is reloaded.
    /// </summary>
    public static List<int> NewNumberList = new List<int>();
    public static List<int> NewNumber2List = new List<int>();


    /// <summary>
    /// Runs before Start. It forces a collection and unloads unused assets, fixes the frame rate at
    /// 60, removes any Rigidbody from the UI root, and fetches the server keys. It also clears
    /// AquariumManager.SceneChange so AquariumButton works again after a return to this scene.
    /// </summary>
    void Awake()
    {
        System.GC.Collect();
        Resources.UnloadUnusedAssets();

        //FPSを60にセットする
        Application.targetFrameRate = 60;

        //一応ここでリジッドボディを削除する
        var rb = uiRoot.gameObject.GetComponent<Rigidbody>();
        if (rb != null)
        {
            Destroy(rb);
        }

        //サーバーキーの取得
        ServerKeyGet.GetKey();

        AquariumManager.SceneChange = false;

        // The debug panel stays visible only when DebugMode or DataNotSend is on.
        if (!DebugMode && !DataNotSend)
        {
            debugGameObject.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Restores the session in order: help states, fish, placed items and decorations. It then
    /// applies the offline drain and an offline cat attack, sets the cat timer, bonus and aquarium
    /// UI and the local aquarium timers, and preloads ads.
    /// </summary>
    void Start()
    {
        //起動直後に
        nowCoin = UserSave.StatusCoin;
        // Starting the shown coins at the saved balance keeps CoinCheck from counting up from zero
        // on every load.
        coinUILabel.text = nowCoin.ToString();

        // No dog name means the game was never set up. Start then shows the tutorial and marks the
        // slide and diamond help as handled, so neither dialog opens during it.
        if (String.IsNullOrEmpty(UserSave.DogName))
        {
            tutorialManager.gameObject.SetActive(true);
            TutorialFlg = true;
            SlideHelp = 1;
            DiamondHelp = 1;
        }
        else
        {
            // The two tests are separate, so a stored 0 opens the dialog and leaves 1, and a later
            // run that finds 2 shows the notice effect instead.
            if (SocialHelp == 0)
            {
                SocialHelp = 1;
                socialHelpDialog.gameObject.SetActive(true);
            }

            if (SocialHelp == 2)
            {
                scocialNoticeEffectParent.gameObject.SetActive(true);
                SocialHelp = 3;
            }
        }

        // Each of these opens its dialog only while its PlayerPrefs value is still 0.
        SlideHelpJudgeButton();
        DiamondHelpJudgeButton();

        //開始した
        UserSave.NewTotalPlayTimeNow = UserSave.NewUser2List[0].new_total_playtime;
        // Play time is seeded from the saved total here; Update adds frame time to it and Save
        // writes it back as whole seconds. FishGenerate runs before the offline drain below, so
        // its limit on offline growth uses the food gauge as it was saved.
        FishGenerate();
        PlacementItemCheck();
        DecorationInitialize();
        ExDecorationInitialize();

        // Time away drains the food gauge. Dog love drains too unless a dog bone is active; then
        // only the bone timer drops, floored at 0, and any time beyond the bone is not taken from
        // love. Example: saved at 14:00:00 and resumed at 14:30:00 gives 1800 s off both the food
        // gauge and dog love. A negative span, from a clock set back, changes nothing.
        if (UserSave.IsDataBaseHave())
        {
            //プレイ中止時からの時間に応じて差分を減らす
            string lastDateTimeString = UserSave.LastLoginTime;
            string format = "yyyyMMddHHmmss";
            // The saved login time must match yyyyMMddHHmmss exactly, or ParseExact throws a
            // FormatException.
            DateTime lastDateTime = DateTime.ParseExact(lastDateTimeString, format, null);

            TimeSpan time = DateTime.Now - lastDateTime;

            if (time.TotalSeconds >= 0)
            {
                UserSave.StatusFishFoodGauge -= (float)time.TotalSeconds;

                if (UserSave.StatusConsumeItemDogsBoneTime <= 0f)
                {
                    UserSave.DogLove -= (float)time.TotalSeconds;
                }
                else
                {
                    UserSave.StatusConsumeItemDogsBoneTime -= (float)time.TotalSeconds;
                    if (UserSave.StatusConsumeItemDogsBoneTime < 0f)
                    {
                        UserSave.StatusConsumeItemDogsBoneTime = 0f;
                    }
                }
            }
            //再開したらチェック

            bool catAttackFlg = false;

            // A missing attack time starts the clock now, so the elapsed time below is about zero
            // on that run.
            if (String.IsNullOrEmpty(UserSave.NewUser2List[0].cat_attack_time))
            {
                UserSave.NewUser2List[0].cat_attack_time = DateTime.Now.ToString();
            }

            // The attack time is written with DateTime.ToString and read back with DateTime.Parse,
            // so both follow the device culture.
            DateTime catAttackTime = System.DateTime.Parse(UserSave.NewUser2List[0].cat_attack_time);
            TimeSpan catAttackSpanTime = DateTime.Now - catAttackTime;
            float catAttackIntervalSeconds = (float)catAttackSpanTime.TotalSeconds;
            // The dog house type selects the quiet interval, and house types past the end of
            // DogHouseAttackTimeArray get no offline attack. Each CatAttackNumArray entry reached
            // by the time beyond that interval adds one fish to attack. Example: interval 3600,
            // entries {0, 1800, 7200}, 9000 s elapsed: the excess of 5400 passes 0 and 1800 but
            // not 7200, so two fish.
            int catAttackCount = 0;
            //小屋のたちをインターバルとする
            if (UserSave.MyHouseType() < MasterSave.DogHouseAttackTimeArray.Length && catAttackIntervalSeconds >= MasterSave.DogHouseAttackTimeArray[UserSave.MyHouseType()])
            {
                // The attack clock is reset only when an attack was due, so shorter absences keep
                // adding up toward the interval.
                catAttackFlg = true;

                for (int i = 0, len = MasterSave.CatAttackNumArray.Length; i < len; i++)
                {
                    //ごはんスキーマ(待ち時間) ＞ 攻撃１回のインターバル
                    if (catAttackIntervalSeconds - MasterSave.DogHouseAttackTimeArray[UserSave.MyHouseType()] >= MasterSave.CatAttackNumArray[i])
                    {
                        catAttackCount++;
                    }
                }
                    
                //キャットアタックタイムを更新
                UserSave.NewUser2List[0].cat_attack_time = DateTime.Now.ToString();
            }

            // The offline attack needs dog love at 0 after the drain above, and never happens
            // during the aquarium tutorial.
            if (UserSave.DogLove <= 0)
            {
                if (catAttackFlg && !TutorialAquarium.TutorialAruariumFlg)
                {
                    cat.gameObject.SetActive(true);
                    cat.ForceAttack(catAttackCount);
                }
            }

            // Shows the empty-food warning to an established player who returns to an empty gauge.
            if (UserSave.StatusFishFoodGauge <= 0 && !String.IsNullOrEmpty(UserSave.DogName) && !TutorialAquarium.TutorialAruariumFlg)
            {
                noneFoodEffect.gameObject.SetActive(true);
            }
        }

        // The second assignment is the one that takes effect: each house type step adds 10% to the
        // wait, so type 3 gives 1.3 times FixCatTimeMax.
        catNextTimer = UserSave.FixCatTimeMax;
        catNextTimer = UserSave.FixCatTimeMax * (1f + UserSave.MyHouseType() * 0.1f);
        cat.gameObject.SetActive(false);

        RankingManager.DayJudge();

        // An unset counter is seeded one above ServerKeyGet.ServerRateIncentiveAgain. That already
        // meets RateCheck's count test, so the dialog can appear at the first eligible hatch.
        if (AppRateCount == 0)
        {
            AppRateCount = ServerKeyGet.ServerRateIncentiveAgain + 1;
        }
        dog.transform.localPosition = UserSave.DogPosition;

        // BonusEffect values 0 and 1 both show the bonus effect, and at 1 the shop help bonus
        // markers also show. BonusEffectCloseButton moves the value forward.
        if (UserSave.BonusEffect == 0)
        {
            bonuseffect.gameObject.SetActive(true);
        }

        if (UserSave.BonusEffect == 1)
        {
            for (int i = 0, len = shopHelpBonusList.Count; i < len; i++)
            {
                if (shopHelpBonusList[i] == null)
                {
                    continue;
                }
                
                shopHelpBonusList[i].gameObject.SetActive(true);
            }


            bonuseffect.gameObject.SetActive(true);
        }

        // Clears the flags that guard OnApplicationPause, so a value left from before a reload
        // cannot block the next one.
        BillingFlg = false;
        VideoFlg = false;
        RateSelectFlg = false;

        // The aquarium button stays hidden until the aquarium tutorial has been passed; Update
        // keeps applying this rule every frame.
        if (UserSave.TutorialAquariumStatus == 0)
        {
            aquariumButton.gameObject.SetActive(false);
        }
        else
        {
            aquariumButton.gameObject.SetActive(true);
        }

        // Builds the local aquarium timers before Update starts decrementing them.
        AquariumRestFirstJudge();

        exAchieveManager.InstanceSet();

        // Even a zero wait yields, so the sale board is updated on a later frame.
        StartCoroutine( OutItemShopFishBuyIE(0f));

        if (Utility.GenerateId == "dev00001" || Utility.GenerateId == "dev00002")
        {
            for (int i = 0; i < 40; i++)
            {
                fishAchieveManager.GetAchieveJudge(0, 0);
                fishAchieveManager.GetAchieveJudge(1, 0);
                fishAchieveManager.GetAchieveJudge(2, 0);
                fishAchieveManager.GetAchieveJudge(3, 0);
                fishAchieveManager.GetAchieveJudge(4, 0);
                fishAchieveManager.GetAchieveJudge(5, 0);
    
                fishAchieveManager.GetAchieveJudge(6, 1);
                fishAchieveManager.GetAchieveJudge(6, 2);
                fishAchieveManager.GetAchieveJudge(6, 3);
    
                fishAchieveManager.GetAchieveJudge(7, 4);
                fishAchieveManager.GetAchieveJudge(7, 5);
                fishAchieveManager.GetAchieveJudge(7, 6);
            }
        }

        // Interstitials are preloaded at scene start, and the ad callbacks are registered to this
        // instance.
        MainManager.LoadInterstitial();

        InitChartboostStaticInterstitial();

        VideoInitialize();

        // An AppLovin interstitial is requested only when none is already preloaded.
        if (!AppLovin.HasPreloadedInterstitial())
        {
            AppLovin.PreloadInterstitial();
        }
    }

    /// <summary>
    /// The per-frame checks run first. When a fish slot expansion is pending, the frame then ends
    /// early, so play-time counting, video reward handling and aquarium timers skip that one frame.
    /// </summary>
    void Update()
    {
        FishFoodGaugeCheck();
        CoinCheck();
        TapCheck();
        DogLoveGaugeCheck();
        DogFoodCheck();
        CatAttackCheck();
        DecorationItemMoving();
        ExDecorationItemMoving();
        ConsumeItemNumCheck();
        FishFoodCheck();
        PlacementItemCheck();

        configTimer -= Time.deltaTime;

        //固有魚ボタン
        if (UserSave.StatusFishMaxBuy < 3)
        {
            // Each purchase adds 3 fish to the base 15, up to 3 purchases. With StatusFishMaxBuy
            // at 1 the label reads "(18→21)"; at 3 it reads "(MAX)" and the button hides.
            fishPlusUILabel.text = "(" + (15 + UserSave.StatusFishMaxBuy * 3) + "→" + (15 + UserSave.StatusFishMaxBuy * 3 + 3) + ")";
            fishPlusButton.SetActive(true);
        }
        else
        {
            fishPlusUILabel.text = "(MAX)";
            fishPlusButton.SetActive(false);
        }

        FeverGageCheck();

        // The flag comes from GetGift's FishPlus branch or TestFishPlusBuy. The extra fish are
        // created here, once per raise, and the flag is cleared at once so they are not created
        // again.
        if (FishAddGenerateFlg)
        {
            FishAddGenerateCheck();
            FishAddGenerateFlg = false;
            return;
        }

        //プレイ時間
        UserSave.StatusPlayTime += Time.deltaTime;
        sendOnePlay += Time.deltaTime;
        VideoResultCheck();

        UserSave.NewTotalPlayTimeNow += Time.deltaTime;

        // Both notice values are recomputed every frame from the current timers; other code reads
        // the static results.
        GrowthNoticeFlg = FishGrowthNotificationTimeCheck();

        if (UserSave.TutorialAquariumStatus == 0)
        {
            aquariumButton.gameObject.SetActive(false);
            highQualityUseButtonGuard.gameObject.SetActive(true);
        }
        else
        {
            aquariumButton.gameObject.SetActive(true);
            highQualityUseButtonGuard.gameObject.SetActive(false);
        }

        AquariumRestCheck();

        // These values come from the local aquarium copies, which AquariumRestCheck has just
        // advanced.
        AquariumManager.AquaiumFishNoticeFlg = AquariumFishGrowthNotificationTimeCheck();
        AquariumManager.AquaiumSellNoticeFlg = AquariumSellGrowthNotificationTimeCheck();

        if (UserSave.TutorialAquariumStatus == 0)
        {
            helpAquariumRock.gameObject.SetActive(true);
        }
        else
        {
            helpAquariumRock.gameObject.SetActive(false);
        }
            
        // TapFlg tracks the pointer's press and release edges for code outside this class.
        if (Input.GetMouseButtonDown(0))
        {
            TapFlg = true;
        }

        if (Input.GetMouseButtonUp(0))
        {
            TapFlg = false;
        }
    }

    //UIの上にオブジェクトを出すときはこの関数を使う
    void LateUpdate()
    {
        // update the position of the UI element
        Vector3 oldUiPos = dogLoveGaugeUISprite.transform.parent.transform.position;
        // LateUpdate runs after every Update, so the love gauge is placed 0.6 units above the
        // dog's position for this frame while keeping its own z.
        Vector3 target = dog.transform.position;
        dogLoveGaugeUISprite.transform.parent.transform.position = new Vector3(target.x, target.y+0.6f, oldUiPos.z);

        // The dog's position is saved every frame, so Start can restore it after a reload.
        UserSave.DogPosition = dog.transform.localPosition;

        //自分より前にオブジェクトが出ている時は自分を前に出す
        DepthSortCheck();

        // During the aquarium tutorial, the arrow follows the special egg chosen in
        // SpecialFishCreateJudge.
        if (TutorialAquarium.TutorialAruariumFlg)
        {
            if (taFish != null)
            {
                taArrow.gameObject.transform.position = taFish.gameObject.transform.position;
            }
        }

        if (fishTutorialIconFlg)
        {
            if (taFish != null)
            {
                taFirstArrow.gameObject.transform.position = taFish.gameObject.transform.position;
            }
            taFirstArrow.gameObject.SetActive(true);
        }
        else
        {
            taFirstArrow.gameObject.SetActive(false);
        }
    }

    #region チュートリアル関係の処理
    /// <summary>
    /// Fills every empty slot with an egg while eggVideoFlg blocks the video prompt, shows the
    /// first three food hints, and gives one haste growth item.
    /// </summary>
    public void TutorialEnd()
    {
        eggVideoFlg = true;
        EggGenerateButton();
        eggVideoFlg = false;
        tutorialFoodEffect1.gameObject.SetActive(true);
        tutorialFoodEffect2.gameObject.SetActive(true);
        tutorialFoodEffect3.gameObject.SetActive(true);

        UserSave.StatusConsumeItemHasteGrowthHave++;
        
    }

    /// <summary>
    /// Turns on the first-catch arrow and points it at fishList[0]. After DepthSortCheck, that is
    /// the fish highest on screen at that moment.
    /// </summary>
    public void TutorialFinish()
    {
        fishTutorialIconFlg = true;
        if (fishList != null &&fishList.Count > 0)
        {
            taFish = fishList[0].gameObject;
        }
    }

    /// <summary>
    /// Shows the second set of tutorial hints. FishFoodSetButton hides only the first two hints;
    /// these stay up.
    /// </summary>
    public void TutorialMedicine()
    {
        tutorialFoodEffect4.gameObject.SetActive(true);
        tutorialFoodEffect5.gameObject.SetActive(true);
        tutorialFoodEffect6.gameObject.SetActive(true);
    }

    /// <summary>
    /// Shows the social help once, the first time a login bonus is closed while its value is still
    /// 0.
    /// </summary>
    public void LoginBonusClose()
    {
        if (SocialHelp == 0)
        {
            SocialHelp = 1;
            socialHelpDialog.gameObject.SetActive(true);
        }
    }
    #endregion

    #region 金魚関係の処理
    /// <summary>
    /// Rebuilds the tank from UserSave.LoadFishList with one clone of fishOriginal per saved row,
    /// at most 25 (rows after index 24 are skipped), numbered from 1 in row order. Each clone gets
    /// random values first, which the row's saved values then replace. The method ends by checking
    /// whether an empty tank should start the aquarium tutorial.
    /// </summary>
    private void FishGenerate()
    {
        // The template stays hidden. Its clones take its parent, scale and z.
        fishOriginal.gameObject.SetActive(false);

        List<Tbl_User_Sheep> loadList = UserSave.LoadFishList();

        for (int i = 0, len = loadList.Count; i < len; i++)



        {

            if (i > 24)
            {
                continue;
            }


            // Starting values for a clone. Random.Range with int bounds excludes the upper bound,
            // so the kind is 1 to 57 and growth is 0 to 3.
            float _x = UnityEngine.Random.Range(-110, 110f);
            float _y = UnityEngine.Random.Range(-96, 96f);
            int _kindNum = UnityEngine.Random.Range(1, 58);
            int _growth = UnityEngine.Random.Range(0, 4);
            Fish fish = Instantiate(fishOriginal) as Fish;
            fish.transform.SetParent(fishOriginal.transform.parent);
            fish.transform.localScale = fishOriginal.transform.localScale;
            fish.transform.localPosition = new Vector3(_x, _y, fishOriginal.transform.localPosition.z);
            fish.Initialize(i + 1, _kindNum, _growth, _x, _y, 0);

            // Saved values replace the random ones, so the placeholders matter only when the list
            // is empty.
            if (loadList != null && loadList.Count > 0)
            {
                _x = loadList[i].position_x;
                _y = loadList[i].position_y;
                _kindNum = loadList[i].type_id;
                _growth = loadList[i].sheard_flag;

                // Kinds below 200 are raised to 200, the same base kind that new slots get in
                // FishAddGenerateCheck and GetGift.
                if (_kindNum < 200)
                {
                    _kindNum = 200;
                }

                // The special flag is limited to 0 or 1, and before the aquarium tutorial is
                // passed it is always 0.
                int _special = loadList[i].sheard_count;
                if (_special != 0 && _special != 1)
                {
                    _special = 0;
                }

                if (UserSave.TutorialAquariumStatus == 0)
                {
                    _special = 0;
                }


                fish.Initialize(i + 1, _kindNum, _growth, _x, _y, _special);
                fish.growthRestTime = loadList[i].time_to_grow;
                fish.growthMaxTime = loadList[i].time_to_grow_max;

                // Offline growth counts only the time while food lasted. Example: a fish saved
                // 3600 s ago with 1200 s of food left gets fishFoodMoney 1200, so growthRestTime
                // drops by 1200 × FishFoodSpeed. An unreadable timestamp counts as now, giving no
                // growth, and a future one counts as zero.
                if (loadList[i].reset_date_time != null)
                {
                    string lastDateTimeString = loadList[i].reset_date_time;
                    string format = "yyyyMMddHHmmss";
                    DateTime lastDateTime;

                    try
                    {
                        lastDateTime = DateTime.ParseExact(lastDateTimeString, format, null);
                    }
                    catch (FormatException)
                    {
                        lastDateTime = DateTime.Now;
                        Debug.Log ("例外");
                    }

                    TimeSpan time = DateTime.Now - lastDateTime;

                    if (time.TotalSeconds < 0)
                    {
                        time = new TimeSpan(0,0,0);
                    }
                    float fishFoodMoney = (float)time.TotalSeconds;
                    if (UserSave.StatusFishFoodGauge - (float)time.TotalSeconds < 0)
                    {
                        fishFoodMoney = UserSave.StatusFishFoodGauge;
                    }

                    // During the aquarium tutorial, saved fish do not grow from time away.
                    if (!TutorialAquarium.TutorialAruariumFlg)
                    {
                        fish.growthRestTime -= fishFoodMoney * FishFoodSpeed();
                    }
                }
                // Growth -1 marks a caught fish, whose slot stays hidden until EggGenerateButton
                // fills it.
                if (fish.fishGrowth != -1)
                {
                    fish.gameObject.SetActive(true);
                }

                fish.eggTimer = -1;

                // Picks a random facing. DepthSortCheck keeps the sign of the x scale when it
                // rescales fish.
                if (UnityEngine.Random.Range(0, 2) == 0)
                {
                    fish.transform.localScale = new Vector3(-1, 1, 1);
                }
                else
                {
                    fish.transform.localScale = new Vector3(1, 1, 1);
                }
                    
                // When Fish.LimitJudge returns false, the fish moves to a random spot inside a box
                // of ±140 by ±120.
                if (!fish.LimitJudge())
                {
                    float _tx = UnityEngine.Random.Range(-140f, 140f);
                    float _ty = UnityEngine.Random.Range(-120f, 120f);
                    fish.transform.localPosition = new Vector3(_tx, _ty, fishOriginal.transform.localPosition.z);
                }
            }

            fish.name = "Fish " + fish.fishNumber;
            fishList.Add(fish);
        }

        // The aquarium tutorial starts when every slot is caught, the tutorial has not been
        // passed, the first tutorial is not running and both fever timers are below 0. It also
        // needs either the debug switch or more than SecondTutorialStartTime (600) seconds of
        // total play.
        int aliveFishCount = 0;
        for (int i = 0, len = fishList.Count; i < len; i++)
        {
            if (fishList[i] == null)
            {
                continue;
            }

            if (fishList[i].fishGrowth != -1)
            {
                aliveFishCount++;
            }
        }
        if (aliveFishCount == 0 && UserSave.TutorialAquariumStatus == 0 && !TutorialFlg && UserSave.StatusConsumeItemFeverGrowthTime < 0 && UserSave.StatusConsumeItemRareFeverGrowthTime < 0)
        {
            if (TutorialAquariumDebug || UserSave.NewTotalPlayTimeNow > SecondTutorialStartTime)
            {
                TutorialAquarium.TutorialAruariumFlg = true;
            }
        }
    }

    /// <summary>
    /// Adds three fish for one slot expansion. The loop bounds are fixed when the loop starts, so
    /// adding to fishList does not extend it. Example: with 15 fish, i runs 14, 15 and 16, and the
    /// new fish get numbers 16, 17 and 18, all of kind 200 at growth 0.
    /// </summary>
    private void FishAddGenerateCheck()
    {
        for (int i = fishList.Count - 1, len = fishList.Count - 1 + 3; i < len; i++)
        {
            float _x = UnityEngine.Random.Range(-110, 110f);
            float _y = UnityEngine.Random.Range(-96, 96f);
            int _kindNum = UnityEngine.Random.Range(1, 2);
            int _growth = UnityEngine.Random.Range(0, 0);
            Fish fish = Instantiate(fishOriginal) as Fish;
            fish.transform.SetParent(fishOriginal.transform.parent);
            fish.transform.localScale = fishOriginal.transform.localScale;
            fish.transform.localPosition = new Vector3(_x, _y, fishOriginal.transform.localPosition.z);
            fish.Initialize(i + 2, 200, _growth, _x, _y, 0);
            fish.name = "Fish " + fish.fishNumber;
            fishList.Add(fish);
        }
    }

    /// <summary>
    /// Coin value shown in the label; CoinCheck eases it toward UserSave.StatusCoin.
    /// </summary>
    float nowCoin;

    /// <summary>
    /// Each frame moves the shown value one coin plus a tenth of the remaining gap toward the
    /// balance, and clamps it at the target, so large changes settle in a few frames. Example:
    /// shown 0, balance 100 gives 11, then 20.9, then 29.81, and so on until exactly 100. The label
    /// truncates to an int.
    /// </summary>
    private void CoinCheck()
    {
        if (nowCoin < UserSave.StatusCoin)
        {
            nowCoin += 1f + Mathf.Abs(Mathf.Abs((float)(UserSave.StatusCoin)) - Mathf.Abs((float)(nowCoin))) / 10f;

            if (nowCoin > UserSave.StatusCoin)
            {
                nowCoin = UserSave.StatusCoin;
            }
        }


        if (nowCoin > UserSave.StatusCoin)
        {
            nowCoin -= 1f + Mathf.Abs(Mathf.Abs((float)(UserSave.StatusCoin)) - Mathf.Abs((float)(nowCoin))) / 10f;

            if (nowCoin < UserSave.StatusCoin)
            {
                nowCoin = UserSave.StatusCoin;
            }
        }
        coinUILabel.text = ((int)nowCoin).ToString();


    }

    /// <summary>
    /// Drains the food gauge by frame time, floored at 0. It shows the fill as a fraction of the
    /// last food bought, shows the egg button while any slot is empty, and formats the remaining
    /// time.
    /// </summary>
    private void FishFoodGaugeCheck()
    {
        UserSave.StatusFishFoodGauge -= Time.deltaTime;

        if (UserSave.StatusFishFoodGauge < 0)
        {
            UserSave.StatusFishFoodGauge = 0f;
        }

        // The fill divides by the amount of the last food, because FishFoodUse sets both values to
        // the same number.
        fishFoodGaugeUISprite.fillAmount = UserSave.StatusFishFoodGauge / UserSave.StatusFishFoodGaugeMax;

        int fishNoneCount = 0;
        for (int i = 0, len = fishList.Count; i < len; i++)
        {
            if (fishList[i] == null)
            {
                continue;
            }

            if (!fishList[i].gameObject.activeSelf)
            {
                fishNoneCount++;
            }
        }

        // Any hidden slot, whether caught or eaten, makes the egg button show.
        if (fishNoneCount > 0)
        {
            fishEggButton.gameObject.SetActive(true);
        }
        else
        {
            fishEggButton.gameObject.SetActive(false);
        }

        // Hours appear only when at least one is left, and days are not added into them here.
        // Example: 5400 s shows "01:30:00" and 90 s shows "01:30".
        if (UserSave.StatusFishFoodGauge > 0)
        {
            TimeSpan span = new TimeSpan(0,0,(int)UserSave.StatusFishFoodGauge);
            int minute = (int)(UserSave.StatusFishFoodGauge / 60f);
            string time1 = String.Empty;

            if(span.Hours > 0)
            {
                int time1Int = span.Hours;

                time1 = time1Int.ToString();
                if (time1.Length < 2)
                {
                    time1 = "0" + time1;
                }
            }

            string time2;
            int time2Int = span.Minutes;

            time2 = time2Int.ToString();
            if (time2.Length < 2)
            {
                time2 = "0" + time2;
            }

            string time3;
            time3 = span.Seconds.ToString();
            if (time3.Length < 2)
            {
                time3 = "0" + time3;
            }

            if (time1.Length > 0)
            {
                fishFoodHeaderUILabel.text = time1 + ":" + time2 + ":" + time3;
            }
            else
            {
                fishFoodHeaderUILabel.text = time2 + ":" + time3;
            }
        }
        else
        {
            fishFoodHeaderUILabel.text = "00:00";
        }

        // The empty-food animation plays only while the gauge is at 0.
        if (UserSave.StatusFishFoodGauge <= 0)
        {
            fishFoodNoneAnimator.enabled = true;
        }
        else
        {
            fishFoodNoneAnimator.enabled = false;
        }
    }

    //type 1:60分 2:30分 3:15分 4:240分 5:480分
    public void FishFoodSetButton(int type)
    {
        // Type 1 is free; types 2 and 4 cost 10 coins and types 3 and 5 cost 100, and DebugMode
        // waives all costs. When the player cannot pay, the coin shop opens instead. buyBoardFlg
        // records a successful purchase, and only a purchase leads to saving and the history
        // record.
        bool buyBoardFlg = false;
        switch (type)
        {
        case 1:
            buyBoardFlg = true;
            UserSave.StatusFishFoodType = type;
            FishFoodUse(60 * 60f); //60 60

            foodEffectUISprite.spriteName = "food_1";
            fishFoodHeaderUISprite.spriteName = "food_1";
            AudioManager.Play(Audio.se_new_fish_food);

            break;
        case 2:
            if (DebugMode || UserSave.StatusCoin >= 10)
            {
                buyBoardFlg = true;
                UserSave.StatusFishFoodType = type;
                FishFoodUse(30 * 60f);

                if (!DebugMode)
                {
                    UserSave.StatusCoin -= 10;
                }

                foodEffectUISprite.spriteName = "food_2";
                fishFoodHeaderUISprite.spriteName = "food_2";

                AudioManager.Play(Audio.se_new_fish_food);
            }
            else
            {
                //そんなペソないよ
                outCoinShopDialog.gameObject.SetActive(true);
            }
            break;

        case 3:
            if (DebugMode || UserSave.StatusCoin >= 100)
            {
                buyBoardFlg = true;
                UserSave.StatusFishFoodType = type;
                FishFoodUse(15 * 60f);

                if (!DebugMode)
                {
                    UserSave.StatusCoin -= 100;
                }

                foodEffectUISprite.spriteName = "food_3";
                fishFoodHeaderUISprite.spriteName = "food_3";

                AudioManager.Play(Audio.se_new_fish_food);
            }
            else
            {
                //そんなペソないよ
                outCoinShopDialog.gameObject.SetActive(true);
            }
            break;

        case 4:

            if (DebugMode || UserSave.StatusCoin >= 10)
            {
                buyBoardFlg = true;
                UserSave.StatusFishFoodType = type;
                FishFoodUse(240 * 60f);

                if (!DebugMode)
                {
                    UserSave.StatusCoin -= 10;
                }

                foodEffectUISprite.spriteName = "food_4";
                fishFoodHeaderUISprite.spriteName = "food_4";

                AudioManager.Play(Audio.se_new_fish_food);
            }
            else
            {
                //そんなペソないよ
                outCoinShopDialog.gameObject.SetActive(true);
            }
            break;

        case 5:
            if (DebugMode || UserSave.StatusCoin >= 100)
            {
                buyBoardFlg = true;
                UserSave.StatusFishFoodType = type;
                FishFoodUse(480 * 60f);

                if (!DebugMode)
                {
                    UserSave.StatusCoin -= 100;
                }

                foodEffectUISprite.spriteName = "food_8";
                fishFoodHeaderUISprite.spriteName = "food_8";

                AudioManager.Play(Audio.se_new_fish_food);
            }
            else
            {
                //そんなペソないよ
                outCoinShopDialog.gameObject.SetActive(true);
            }
            break;
        }

        // After a purchase the empty-food warning clears, kind totals are refreshed, and the user
        // and dog records are saved at once.
        if (buyBoardFlg)
        {
            noneFoodEffect.gameObject.SetActive(false);
            FishKindCountSet();
            UserSave.SaveUserAll();
            UserSave.SaveDog();
        }

        // The first two tutorial hints hide on any tap of this button, whether or not a purchase
        // went through.
        tutorialFoodEffect1.gameObject.SetActive(false);
        tutorialFoodEffect2.gameObject.SetActive(false);

        if (!DebugMode)
        {
            // Purchases are logged as history type 4 with the food sprite name and the food type.
            if (buyBoardFlg)
            {
                //オフラインまで送るかは暗黙の了解で端折る
                Cross.WebService.Service.InsertCommonHistory(4, Utility.GenerateId, foodEffectUISprite.spriteName, null, 0, 0, 1, type, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, Utility.VersionCode);
            }
        }
    }

    /// <summary>
    /// Replaces the remaining food rather than adding to it: gauge and max both become sec, so the
    /// bar starts full. Example: 20 minutes left plus a 15-minute food leaves 15 minutes. It closes
    /// the food dialogs, then turns the effect off and on so it replays even when it was already
    /// showing.
    /// </summary>
    private void FishFoodUse(float sec)
    {
        //エサ
        UserSave.StatusFishFoodGauge = sec;
        UserSave.StatusFishFoodGaugeMax = sec;


        for (int i = 0, len = fishFoodDialogCloseList.Count; i < len; i++)
        {
            if (fishFoodDialogCloseList[i] == null)
            {
                continue;
            }
            
            fishFoodDialogCloseList[i].gameObject.SetActive(false);
        }
        fishFoodDialog.SetActive(false);

        //エフェクト
        foodEffect.gameObject.SetActive(false);
        foodEffect.gameObject.SetActive(true);
    }

    /// <summary>
    /// Runs every frame. It resets both food sprites from the saved food type, adds "_2" to the
    /// header when the gauge is empty, and shows the notice markers while
    /// UserSave.KeyFishFoodNotice is 0.
    /// </summary>
    private void FishFoodCheck()
    {
        switch (UserSave.StatusFishFoodType)
        {
        case 1:
            foodEffectUISprite.spriteName = "food_1";
            fishFoodHeaderUISprite.spriteName = "food_1";
            break;
        case 2:
            foodEffectUISprite.spriteName = "food_2";
            fishFoodHeaderUISprite.spriteName = "food_2";
            break;
        case 3:
            foodEffectUISprite.spriteName = "food_3";
            fishFoodHeaderUISprite.spriteName = "food_3";
            break;
        case 4:
            foodEffectUISprite.spriteName = "food_4";
            fishFoodHeaderUISprite.spriteName = "food_4";
            break;
        case 5:
            foodEffectUISprite.spriteName = "food_8";
            fishFoodHeaderUISprite.spriteName = "food_8";
            break;
        default:
            break;
        }

        // For types 1 to 5 the base name is reassigned just above, so the suffix is added once
        // rather than once per frame.
        if (UserSave.StatusFishFoodGauge <= 0)
        {
            fishFoodHeaderUISprite.spriteName = fishFoodHeaderUISprite.spriteName + "_2";
        }

        if (UserSave.KeyFishFoodNotice == 0)
        {
            for (int i = 0, len = fishFoodNoticeList.Count; i < len; i++)
            {
                if (fishFoodNoticeList[i] == null)
                {
                    continue;
                }
                
                fishFoodNoticeList[i].gameObject.SetActive(true);
            }
        }
        else
        {
            for (int i = 0, len = fishFoodNoticeList.Count; i < len; i++)
            {
                if (fishFoodNoticeList[i] == null)
                {
                    continue;
                }
                
                fishFoodNoticeList[i].gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Growth per second of food. It returns 1 for every food type, so offline growth and the
    /// growth notice equal the elapsed food time.
    /// </summary>
    public static float FishFoodSpeed()
    {
        if (UserSave.StatusFishFoodType == 2)
        {
            return 1f;
        }

        if (UserSave.StatusFishFoodType == 3)
        {
            return 1f;
        }

        return 1;
    }

    /// <summary>
    /// Dog love drains one per second only while the bone timer is at or below 0, floored at 0, and
    /// its bar is measured against FixDogLoveMax. The bone timer counts down every frame, and the
    /// bone sprite and its gauge show only while it is above 0.
    /// </summary>
    private void DogLoveGaugeCheck()
    {
        if (UserSave.StatusConsumeItemDogsBoneTime <= 0f)
        {
            UserSave.DogLove -= Time.deltaTime;
        }

        if (UserSave.DogLove < 0)
        {
            UserSave.DogLove = 0f;
        }

        dogLoveGaugeUISprite.fillAmount = UserSave.DogLove / UserSave.FixDogLoveMax;

        //犬ガム

        UserSave.StatusConsumeItemDogsBoneTime -= Time.deltaTime;

        if (UserSave.StatusConsumeItemDogsBoneTime > 0)
        {
            dogBone.gameObject.SetActive(true);
        }
        else
        {
            dogBone.gameObject.SetActive(false);
        }

        dogBoneGaugeUISprite.fillAmount = UserSave.StatusConsumeItemDogsBoneTime / UserSave.FixDogBoneTimeMax;

        if (UserSave.StatusConsumeItemDogsBoneTime > 0)
        {
            TimeSpan span = new TimeSpan(0,0,(int)UserSave.StatusConsumeItemDogsBoneTime);
            int minute = (int)(UserSave.StatusConsumeItemDogsBoneTime / 60f);
            string time1 = String.Empty;

            // Unlike the food label, whole days are added into the hours here: 90000 s (one day
            // and one hour) shows "25:00:00".
            if(span.TotalHours >= 1)
            {
                int time1Int = span.Hours + 24 * span.Days; //ここで日を足す

                time1 = time1Int.ToString();
                if (time1.Length < 2)
                {
                    time1 = "0" + time1;
                }
            }

            string time2;
            int time2Int = span.Minutes;

            time2 = time2Int.ToString();
            if (time2.Length < 2)
            {
                time2 = "0" + time2;
            }

            string time3;
            time3 = span.Seconds.ToString();
            if (time3.Length < 2)
            {
                time3 = "0" + time3;
            }

            if (time1.Length > 0)
            {
                dogBonedHeaderUILabel.text = time1 + ":" + time2 + ":" + time3;
            }
            else
            {
                dogBonedHeaderUILabel.text = time2 + ":" + time3;
            }
        }
        else
        {
            dogBonedHeaderUILabel.text = "00:00";
        }

        if (UserSave.StatusConsumeItemDogsBoneTime <= 0)
        {
            dogBoneGaugeParent.gameObject.SetActive(false);
        }
        else
        {
            dogBoneGaugeParent.gameObject.SetActive(true);
        }

        dogNameUILabel.text = UserSave.DogName;
    }

    /// <summary>
    /// dog_food is an index into dogFoodSpriteList. The value 0 hides the bowl, and TapCheck caps
    /// the value at 2, so the list needs at least three entries.
    /// </summary>
    private void DogFoodCheck()
    {
        if (UserSave.NewUser2List[0].dog_food == 0)
        {
            dogFoodUISprite.spriteName = dogFoodSpriteList[0].name;
            dogFoodUISprite.gameObject.SetActive(false);
        }
        else
        {
            dogFoodUISprite.spriteName = dogFoodSpriteList[UserSave.NewUser2List[0].dog_food].name;
            dogFoodUISprite.gameObject.SetActive(true);
        }

    }

    /// <summary>
    /// Each stroke adds 1000 love, capped at FixDogLoveMax, and counts toward the stroke total and
    /// both ranking counters. It also spawns a stroke effect at a random offset around the dog and
    /// sets strokeDown, so that TapCheck turns further dragging into more strokes.
    /// </summary>
    public void DogStroke()
    {
        UserSave.DogLove += 1000f;
        if (UserSave.DogLove > UserSave.FixDogLoveMax)
        {
            UserSave.DogLove = UserSave.FixDogLoveMax;
        }

        UserSave.DogStroke += 1;

        // Turning the gauge off and on re-runs its components' disable and enable handlers.
        dogLoveGaugeUISprite.transform.parent.transform.gameObject.SetActive(false);
        dogLoveGaugeUISprite.transform.parent.transform.gameObject.SetActive(true);

        Vector3 _effectpos;
        Vector3 dogpos = dog.transform.position;
        _effectpos = new Vector3(dogpos.x + UnityEngine.Random.Range(-0.4f, 0.4f), dog.transform.position.y + UnityEngine.Random.Range(-0.1f, 0.1f), dogStrokeEffect.transform.position.y);
        GenerateGameObject(dogStrokeEffect, _effectpos);

        sendOneStroke++;
        strokeDown = true;

        RankingManager.RankingDogStrokeWeek += 1;
        RankingManager.RankingDogStrokeDaily += 1;
    }

    /// <summary>
    /// Counts one sighting of dog motion i. The first sighting gets a new mark only if the picture
    /// book is closed at that moment. If the book is open, the count still rises and that motion
    /// never gets a new mark.
    /// </summary>
    public void DogMotion(int i)
    {
        int _beforeCount = UserSave.UserNewDogPictureList[i].motion_is_get;
        UserSave.UserNewDogPictureList[i].motion_is_get += 1;

        if (_beforeCount == 0 && !pictureBookManager.gameObject.activeSelf)
        {
            UserSave.UserNewDogPictureList[i].motion_get_time = DateTime.Now.ToString();
            NewNumber2List.Add(i);
            newFishEffect.gameObject.SetActive(true);
            pictureBookManager.newIcon.gameObject.SetActive(true);
        }

        UserSave.SaveNewDogPicture(UserSave.UserNewDogPictureList[i]);
    }

    /// <summary>
    /// Counts down to the next cat visit, paused during both tutorials. Once the timer is below 0
    /// and the cat is idle, FirstSet is called with a random near or far and left or right choice.
    /// The timer is not reset in this method.
    /// </summary>
    private void CatAttackCheck()
    {
        if (TutorialFlg)
        {
            return;
        }

        if (TutorialAquarium.TutorialAruariumFlg)
        {
            return;
        }
        catNextTimer -= Time.deltaTime;

        if (catNextTimer < 0 && !cat.job)
        {
            bool nearFlg = false;
            bool rightFlg = false;
            if (UnityEngine.Random.Range(0,2) == 0)
            {
                nearFlg = true;
            }
            if (UnityEngine.Random.Range(0,2) == 0)
            {
                rightFlg = true;
            }

            cat.FirstSet(nearFlg, rightFlg);
        }
    }

    /// <summary>
    /// Decides whether an arriving cat may attack. It needs at least one visible fish at growth 1,
    /// 2 or 3, and dog love of 14400 or less. Otherwise the cat counts as driven off, which raises
    /// the repulse achievement counter and checks that achievement again.
    /// </summary>
    public bool CatAttackJudge()
    {
        bool yesFlg = false;
            
        for (int i = 0, len = fishList.Count; i < len; i++)
        {
            if (fishList[i] == null)
            {
                continue;
            }
            
            if (fishList[i].gameObject.activeSelf)
            {
                if (fishList[i].fishGrowth == 1 || fishList[i].fishGrowth == 2 || fishList[i].fishGrowth == 3)
                {
                    yesFlg = true;
                }
            }
        }

        if (UserSave.DogLove <= 14400f)
        {
            if(yesFlg)
            {
                return true;
            }
        }

        FishAchieveManager.AchieveRepulse++;
        fishAchieveManager.GetAchieveJudge(1, 0);

        return false;
    }

    /// <summary>
    /// Turns up to max visible fish at growth 1 to 3 into kind 201 at growth 4, keeping each fish's
    /// number and position and clearing its special flag, and plays a spray effect at each. Fish
    /// are taken in fishList order, which after DepthSortCheck means highest on screen first.
    /// </summary>
    public void CatAttack(int max)
    {
        int attackCount = 0;
        for (int i = 0, len = fishList.Count; i < len; i++)
        {
            if (fishList[i] == null)
            {
                continue;
            }
            
            if (fishList[i].gameObject.activeSelf)
            {
                if (fishList[i].fishGrowth == 1 || fishList[i].fishGrowth == 2 || fishList[i].fishGrowth == 3)
                {
                    if (attackCount < max)
                    {
                        fishList[i].Initialize(fishList[i].fishNumber, 201, 4, fishList[i].transform.localPosition.x, fishList[i].transform.localPosition.y, 0);
                        GenerateGameObject(sprayEffect, fishList[i].transform.position);
                        attackCount++;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Handles a catch. A special fish needs a free aquarium slot; without one, the max message
    /// replays and the fish is left as it was. Otherwise a dummy sprite replaces the fish for the
    /// catch animation, and the slot is emptied (growth -1). The picture book, coins and
    /// achievements are then updated, and the aquarium tutorial may start or advance.
    /// </summary>
    public void FishCatch(int fishNum, int typeNum, Fish fish)
    {
        if (fish.special == 1)
        {
            if (SpecialFishSetJudge(fish))
            {
                UISprite _ui = Instantiate(catchDummyFishAquarium) as UISprite;
                _ui.transform.SetParent(fishOriginal.transform.parent);
                _ui.transform.localScale = fish.transform.localScale;
                _ui.transform.position = fish.transform.position;
                _ui.spriteName = fish.uiSprite.spriteName;
                _ui.gameObject.SetActive(true);
            }
            else
            {
                // The message is turned off and on, so it replays even while still visible.
                aquariumMaxMessage.gameObject.SetActive(false);
                aquariumMaxMessage.gameObject.SetActive(true);
                return;
            }
        }
        else
        {
            UISprite _ui = Instantiate(catchDummyFish) as UISprite;
            _ui.transform.SetParent(fishOriginal.transform.parent);
            _ui.transform.localScale = fish.transform.localScale;
            _ui.transform.position = fish.transform.position;
            _ui.spriteName = fish.uiSprite.spriteName;
            _ui.gameObject.SetActive(true);
            GenerateGameObject(poi, fish.transform.position);
        }

        fish.gameObject.SetActive(false);
        fish.fishGrowth = -1;

        // fishMst.id - 1 indexes the per-kind lists. Kinds for which MasterSave.ExJudge is true
        // use the Ex lists.
        Mst_Fish fishMst = MasterSave.LoadSelectFishMst(fish.kindNumber);
        int fishCount = 0;
        int fishCount2 = 0;
        if (MasterSave.ExJudge(fish.kindNumber))
        {
            fishCount = UserSave.ExWoolList[fishMst.id - 1].sheard_count;
            fishCount2 = UserSave.ExNewFishPictureList[fishMst.id - 1].aquarium_count;
        }
        else
        {
            fishCount = UserSave.UserWoolList[fishMst.id - 1].sheard_count;
            fishCount2 = UserSave.UserNewFishPictureList[fishMst.id - 1].aquarium_count;
        }

        // A kind never shorn and never sent to the aquarium counts as new. It is queued for the
        // picture book and the new-fish popup replays. Outside DebugMode, a history record is also
        // sent with the seconds since install and the play times.
        if (fishCount == 0 && fishCount2 == 0)
        {
            NewNumberList.Add(fishMst.number);
            newFishEffect.gameObject.SetActive(true);
            newFishGetSprite.spriteName = fish.uiSprite.spriteName;
            newFishGetEffect.gameObject.SetActive(false);
            newFishGetEffect.gameObject.SetActive(true);

            if (!DebugMode)
            {
                string installTimeString = UserSave.InstallTime;

                string format = "yyyyMMddHHmmss";
                DateTime lastDateTime = DateTime.ParseExact(installTimeString, format, null);
                TimeSpan time = DateTime.Now - lastDateTime;
                //オフラインまで送るかは暗黙の了解で端折る
                Cross.WebService.Service.InsertCommonHistory(5, Utility.GenerateId, UserSave.DogName, fishMst.name_jp, fishMst.id - 1, (int)time.TotalSeconds, (int)UserSave.StatusPlayTime, (int)UserSave.NewTotalPlayTimeNow, fishMst.number, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, Utility.VersionCode);
            }
        }

        // Only normal fish pay coins and update the picture book here, and only when the local
        // database exists.
        if (fish.special != 1 && UserSave.IsDataBaseHave())
        {
            UserSave.StatusCoin += fishMst.coin;
            UserSave.UpdateFishPicture(fish.kindNumber);
        }
        fishAchieveManager.GetAchieveJudge(2, 0);
        fishAchieveManager.GetAchieveJudge(4, 0);

        sendOneSheard++;

        // The same empty-tank test as at the end of FishGenerate, but without the first-tutorial
        // condition.
        int aliveFishCount = 0;
        for (int i = 0, len = fishList.Count; i < len; i++)
        {
            if (fishList[i] == null)
            {
                continue;
            }
            
            if (fishList[i].fishGrowth != -1)
            {
                aliveFishCount++;
            }
        }
        if (aliveFishCount == 0 && UserSave.TutorialAquariumStatus == 0 && UserSave.StatusConsumeItemFeverGrowthTime < 0 && UserSave.StatusConsumeItemRareFeverGrowthTime < 0)
        {
            if (TutorialAquariumDebug || UserSave.NewTotalPlayTimeNow > SecondTutorialStartTime)
            {
                TutorialAquarium.TutorialAruariumFlg = true;
            }
        }

        // Catching the tutorial's special fish advances the aquarium tutorial and marks it passed.
        // From then on special fish can appear and the aquarium button shows.
        if (TutorialAquarium.TutorialAruariumFlg && fish.special == 1)
        {
            TutorialAquarium.TutorialNext();
            UserSave.TutorialAquariumStatus = 1;
        }

        // Outside DebugMode, ranking counts are raised and PlayerPrefs flushed on every catch.
        if (!DebugMode)
        {
            RankingManager.RankingFishCatchWeek += 1;
            RankingManager.RankingFishCatchDaily += 1;
            PlayerPrefs.Save();
        }
        AudioManager.Play(Audio.se_shear1);
        // Any catch ends the first-catch arrow.
        fishTutorialIconFlg = false;
    }

    /// <summary>
    /// Puts a fresh egg in every hidden slot, at a random position, with growth 0 and a 30 s growth
    /// timer. The kind is drawn from the Ex lottery first, and from the normal one if that gives
    /// none, then shifted by 199 into the fish kind range.
    /// </summary>
    public void EggGenerateButton()
    {
        for (int i = 0, len = fishList.Count; i < len; i++)
        {
            if (fishList[i] == null)
            {
                continue;
            }
            
            if (!fishList[i].gameObject.activeSelf)
            {
                float _x = UnityEngine.Random.Range(-110, 110f);
                float _y = UnityEngine.Random.Range(-96, 96f);
                int _kindNum = UnityEngine.Random.Range(1, 58);

                // The random kind above is always replaced here. Example: normal kind 1 becomes
                // 200, normal index 0 (kind 3) becomes 202, and Ex slot 1 (10001) becomes 10200.
                _kindNum = GenerateKindEx();

                if (_kindNum <= 1)
                {
                    //オリジナルなにー
                    _kindNum = GenerateKindNormal();
                }

                if (_kindNum < 1)
                {
                    _kindNum = 1;
                }

                // The shift is applied once, after both lotteries, so Ex and normal kinds stay in
                // separate ranges.
                _kindNum += 205 - 6;

                int _growth = 0;
                fishList[i].growthMaxTime = 30f;
                fishList[i].growthRestTime = 30f;

                fishList[i].Initialize(fishList[i].fishNumber, _kindNum, _growth, _x, _y, SpecialFishCreateJudge(fishList[i]));
                fishList[i].gameObject.SetActive(true);
            }
        }

        // The video prompt follows only a hatch from the egg button itself, with no fever running,
        // the aquarium tutorial off, and RateCheck not opening its dialog. RateCheck is evaluated
        // last, so AppRateCount advances only when the other conditions hold.
        if (!eggVideoFlg && UserSave.StatusConsumeItemFeverGrowthTime <= 0 && UserSave.StatusConsumeItemRareFeverGrowthTime <= 0 && !TutorialAquarium.TutorialAruariumFlg && !RateCheck())
        {
            Invoke("VideoJudge", 0.5f);
        }

        AudioManager.Play(Audio.se_new_egg);
    }

    /// <summary>
    /// Builds a lottery of 10000 tickets, counted in hundredths of a percent. For each Ex
    /// decoration type that is placed and active, its row of rates is added to per-kind totals; the
    /// rare rows are used while rareItemFlg or rare fever is on. Each kind gets rate × 100 tickets
    /// valued 10000 + index + 1, and the rest are tickets of 1, meaning no Ex kind. Example: totals
    /// {0.5, 2} give 50 tickets of 10001, 200 of 10002 and 9750 of 1, a 2.5% chance.
    /// </summary>
    private int GenerateKindEx()
    {
        int _kindNum = 1;
        List<int> _list = new List<int>();
        float _rateTotal = 0f;
        float[] _rareRates = new float[0];

        if (rareItemFlg || UserSave.StatusConsumeItemRareFeverGrowthTime > 0)
        {
            float[] _array = new float[MasterSave.ExRareRateListList2[0].Length];

            for (int i = 0, len = MasterSave.ExRareRateListList2.Count; i < len; i++)
            {
                for (int i2 = 0, len2 = MasterSave.ExRareRateListList2[i].Length; i2 < len2; i2++)
                {
                    bool existFlg = false;
                    for (int i3 = 0, len3 = exDecorationItemList.Count; i3 < len3; i3++)
                    {
                        if (exDecorationItemList[i3] == null)
                        {
                            continue;
                        }
                        
                        if (!exDecorationItemList[i3].gameObject.activeSelf)
                        {
                            continue;
                        }

                        if (exDecorationItemList[i3].type == i + 1)
                        {
                            existFlg = true;
                        }
                    }

                    if (existFlg)
                    {
                        _array[i2] += MasterSave.ExRareRateListList2[i][i2];
                    }
                }
            }

            _rareRates = _array;
        }
        else
        {
            float[] _array = new float[MasterSave.ExRareRateListList[0].Length];

            for (int i = 0, len = MasterSave.ExRareRateListList.Count; i < len; i++)
            {
                for (int i2 = 0, len2 = MasterSave.ExRareRateListList[i].Length; i2 < len2; i2++)
                {
                    bool existFlg = false;
                    for (int i3 = 0, len3 = exDecorationItemList.Count; i3 < len3; i3++)
                    {
                        if (exDecorationItemList[i3] == null)
                        {
                            continue;
                        }
                        
                        if (!exDecorationItemList[i3].gameObject.activeSelf)
                        {
                            continue;
                        }

                        if (exDecorationItemList[i3].type == i + 1)
                        {
                            existFlg = true;
                        }
                    }

                    if (existFlg)
                    {
                        _array[i2] += MasterSave.ExRareRateListList[i][i2];
                    }
                }
            }

            _rareRates = _array;
        }

        for (int i = 0, len = _rareRates.Length; i < len; i++)
        {
            float _rateMax = _rareRates[i] * 100;

            _rateTotal += _rateMax;

            while (_rateMax > 0)
            {
                _rateMax--;
                _list.Add(10000 + i + 1);
            }
        }

        for (float i = 10000f - _rateTotal; i > 0; i--)
        {
            _list.Add(1);
        }

        _kindNum = _list[UnityEngine.Random.Range(0, _list.Count)];

        // Results beyond the aquarium master list, and every draw during the aquarium tutorial,
        // fall back to 1.
        if (_kindNum - 10000 > MasterSave.MstAquariumFishList.Count)
        {
            _kindNum = 1;
        }

        if (TutorialAquarium.TutorialAruariumFlg)
        {
            _kindNum = 1;
        }

        return _kindNum;
    }

    /// <summary>
    /// The same lottery over the normal rate row for the water filter type in use, switched to
    /// RareRateListList2 during super growth or rare fever. Index i gives kind i + 3. Example:
    /// rates {10, 1} give 1000 tickets of 3, 100 of 4 and 8900 of 1.
    /// </summary>
    private int GenerateKindNormal()
    {
        int _kindNum = 1;
        List<int> _list = new List<int>();
        float _rateTotal = 0f;

        float[] _rareRates = MasterSave.RareRateListList[UserSave.MyWaterFilterType()];

        if (rareItemFlg || UserSave.StatusConsumeItemRareFeverGrowthTime > 0)
        {
            _rareRates = MasterSave.RareRateListList2[UserSave.MyWaterFilterType()];
        }

        for (int i = 0, len = _rareRates.Length; i < len; i++)
        {
            float _rateMax = _rareRates[i] * 100;

            _rateTotal += _rateMax;

            while (_rateMax > 0)
            {
                _rateMax--;
                _list.Add(i + 3);
            }
        }

        for (float i = 10000f - _rateTotal; i > 0; i--)
        {
            _list.Add(1);
        }

        _kindNum = _list[UnityEngine.Random.Range(0, _list.Count)];

        if (_kindNum > MasterSave.MstFishList.Count)
        {
            _kindNum = 1;
        }

        // Kind 2 never comes from a ticket and is turned into 1, as are values beyond the master
        // fish list and every draw during the aquarium tutorial.
        if (_kindNum == 2)
        {
            _kindNum = 1;
        }

        if (TutorialAquarium.TutorialAruariumFlg)
        {
            _kindNum = 1;
        }

        return _kindNum;
    }

    /// <summary>
    /// Rerolls the kind of every fish at growth 0 or 1 with the current lottery, keeping its growth
    /// stage, position and special flag. ConsumeItemUse calls this with rareItemFlg raised, so the
    /// rare tables apply.
    /// </summary>
    void SuperGrowthFish()
    {
        for (int i = 0, len = fishList.Count; i < len; i++)
        {
            if (fishList[i] == null)
            {
                continue;
            }
            
            if (fishList[i].fishGrowth == 0 || fishList[i].fishGrowth == 1)
            {
                float _x = UnityEngine.Random.Range(-110, 110f);
                float _y = UnityEngine.Random.Range(-96, 96f);
                int _kindNum = UnityEngine.Random.Range(1, 58);

                _kindNum = GenerateKindEx();

                if (_kindNum <= 1)
                {
                    //オリジナルなにー
                    _kindNum = GenerateKindNormal();
                }

                _kindNum += 205 - 6;

                int _growth = 0;
                fishList[i].growthMaxTime = 30f;
                fishList[i].growthRestTime = 30f;

                fishList[i].Initialize(fishList[i].fishNumber, _kindNum, fishList[i].fishGrowth, fishList[i].transform.localPosition.x, fishList[i].transform.localPosition.y, fishList[i].special);
                fishList[i].gameObject.SetActive(true);
            }
        }
    }
    #endregion

    #region 自宅関係の処理
    /// <summary>
    /// Runs every frame. For each owned item whose item_param01 is 1, it sets the dog house, water
    /// or pump sprite from the item id's offset in its category. Example: item 702 in category 7
    /// shows "clean_water_3". Dog house ids start at SecondTutorialStartTime (600), so id 600 shows
    /// "house_1".
    /// </summary>
    private void PlacementItemCheck()
    {
        List<Tbl_User_Items> itemsList = new List<Tbl_User_Items>();

        for (int i = 0, len = UserSave.UserItemsList.Count; i < len; i++)
        {
            if (UserSave.UserItemsList[i] == null)
            {
                continue;
            }
            
            if (UserSave.UserItemsList[i].category_id == 6 && UserSave.UserItemsList[i].item_param01 == 1)
            {
                placementItemDogHouseUISprite.spriteName = "house_" + (UserSave.UserItemsList[i].item_id - SecondTutorialStartTime + 1);
            }

            if (UserSave.UserItemsList[i].category_id == 7 && UserSave.UserItemsList[i].item_param01 == 1)
            {
                placementItemWaterUISprite.spriteName = "clean_water_" + (UserSave.UserItemsList[i].item_id - 700 + 1);
            }

            if (UserSave.UserItemsList[i].category_id == 8 && UserSave.UserItemsList[i].item_param01 == 1)
            {
                placementItemPompUISprite.spriteName = "pump_" + (UserSave.UserItemsList[i].item_id - 800 + 1);
            }
        }
    }
    #endregion

    #region 装飾関係の処理
    /// <summary>
    /// Recreates every category 9 item whose item_param01 is 1 at its saved position. Item ids from
    /// 900 map to types from 1.
    /// </summary>
    private void DecorationInitialize()
    {
        List<Tbl_User_Items> itemsList = new List<Tbl_User_Items>();

        for (int i = 0, len = UserSave.UserItemsList.Count; i < len; i++)
        {
            if (UserSave.UserItemsList[i] == null)
            {
                continue;
            }
            
            if (UserSave.UserItemsList[i].category_id == 9 && UserSave.UserItemsList[i].item_param01 == 1)
            {
                DecorationItemGenerate((UserSave.UserItemsList[i].item_id - 900 + 1), UserSave.UserItemsList[i].position_x, UserSave.UserItemsList[i].position_y);
            }
        }
    }

    /// <summary>
    /// Clones the decoration template under the template's parent. A clone that fails
    /// DecorationItem.LimitJudge at its saved position is moved to the origin.
    /// </summary>
    private void DecorationItemGenerate(int type, int posX, int posY)
    {
        DecorationItem DecorationItem = Instantiate(decorationItemOriginal) as DecorationItem;
        DecorationItem.transform.SetParent(decorationItemOriginal.transform.parent);
        DecorationItem.transform.localScale = decorationItemOriginal.transform.localScale;
        DecorationItem.transform.localPosition = new Vector3(posX, posY, decorationItemOriginal.transform.localPosition.z);
        DecorationItem.gameObject.SetActive(true);
        DecorationItem.type = type;
        DecorationItem.uiSprite.spriteName = "decoration_" + type;
        decorationItemList.Add(DecorationItem);

        if (!DecorationItem.LimitJudge())
        {
            DecorationItem.transform.localPosition = new Vector3(0, 0, decorationItemOriginal.transform.localPosition.z);
        }
    }

    /// <summary>
    /// Shows every existing decoration of this type, each at its last position. If none exists yet,
    /// it creates one at the origin.
    /// </summary>
    public void DecorationItemOn(int type)
    {
        int decorationCount = 0;
        for (int i = 0, len = decorationItemList.Count; i < len; i++)
        {
            if (decorationItemList[i] == null)
            {
                continue;
            }
            
            if (decorationItemList[i].type == type)
            {
                decorationItemList[i].gameObject.SetActive(true);
                decorationCount++;
            }
        }

        if (decorationCount == 0)
        {
            DecorationItemGenerate(type, 0, 0);
        }
    }

    public void DecorationItemOff(int type)
    {
        for (int i = 0, len = decorationItemList.Count; i < len; i++)
        {
            if (decorationItemList[i] == null)
            {
                continue;
            }
            
            if (decorationItemList[i].type == type)
            {
                decorationItemList[i].gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Selects a decoration for dragging. The 0.2 s delay lets a short tap pass without moving it.
    /// </summary>
    public void DecorationItemTap(DecorationItem di)
    {
        decorationItemMoving = di;
        decorationFlg = true;
        decorationTimer = 0.2f;
    }

    /// <summary>
    /// The picked item is half transparent while it is being dragged and white otherwise. After the
    /// delay it follows the pointer at depth 7, keeping its own z. A release ends the drag but
    /// leaves the item picked. The new position is stored only by DecorationItemRelease.
    /// </summary>
    private void DecorationItemMoving()
    {
        if (decorationItemMoving == null)
        {
            return;
        }

        if (decorationTimer < 0 && decorationFlg && decorationItemMoving != null)
        {
            decorationItemMoving.uiSprite.color = new Color(1f, 1f, 1f, 0.5f);
        }
        else
        {
            decorationItemMoving.uiSprite.color = Color.white;
        }

        if (!decorationFlg)
        {
            return;
        }

        decorationTimer -= Time.deltaTime;

        if (decorationTimer < 0)
        {
            Vector3 _v =  Input.mousePosition;
            _v.z = 7;
            Vector3 _screen = cam.ScreenToWorldPoint(_v);
            mousePos = new Vector3(_screen.x, _screen.y, _screen.z);
            decorationItemMoving.transform.position = new Vector3(mousePos.x, mousePos.y, decorationItemMoving.transform.position.z);
        }

        if (Input.GetMouseButtonUp(0))
        {
            decorationFlg = false;
        }
    }

    /// <summary>
    /// Stores the local position, truncated to ints, under item id 900 + type - 1, the reverse of
    /// the mapping in DecorationInitialize.
    /// </summary>
    public void DecorationItemRelease(DecorationItem dItem)
    {
        UserSave.UpdateItemUseOn(9, (900 + dItem.type - 1), (int)dItem.transform.localPosition.x, (int)dItem.transform.localPosition.y);
    }
    #endregion

    #region 消費アイテム関係の処理
    /// <summary>
    /// Uses one consumable of the given type when the player has one, or in DebugMode, and
    /// otherwise opens the item shop. eggVideoFlg stays up for the whole call, so eggs hatched here
    /// never schedule a video prompt. A successful use closes the item dialogs through
    /// ConsumeItemSet and, outside DebugMode, is logged as history type 4 with the item label.
    /// </summary>
    public void ConsumeItemUse(int type)
    {
        string fileName = String.Empty;
        bool buyBoardFlg = false;
        eggVideoFlg = true;

        switch (type)
        {
        case 1:
            if (DebugMode || UserSave.StatusConsumeItemHasteGrowthHave > 0)
            {
                buyBoardFlg = true;
                // Type 1 fills empty slots with eggs, then sets every fish's growth timer to -1,
                // which is already past zero.
                EggGenerateButton();


                for (int i = 0, len = fishList.Count; i < len; i++)
                {
                    if (fishList[i] == null)
                    {
                        continue;
                    }
                    
                    fishList[i].growthRestTime = -1;
                }

                if (!DebugMode)
                {
                    UserSave.StatusConsumeItemHasteGrowthHave--;
                }

                ConsumeItemSet(type);
                effectItemHaste.gameObject.SetActive(false);
                effectItemHaste.gameObject.SetActive(true);

                if (type == 1)
                {
                    fishAchieveManager.GetAchieveJudge(6, 1);
                }

                fileName = "即成長剤";

                AudioManager.Play(Audio.se_new_iem_use);
            }
            else
            {
                //持ってないよ
                outItemShopDialog.gameObject.SetActive(true);
            }
            break;
        case 2:
            if (DebugMode || UserSave.StatusConsumeItemSuperGrowthHave > 0)
            {
                buyBoardFlg = true;
                // Type 2 also rerolls eggs and growth-1 fish with the rare tables. rareItemFlg
                // must drop straight afterwards, or every later hatch would use the rare tables.
                rareItemFlg = true;
                EggGenerateButton();
                SuperGrowthFish();
                rareItemFlg = false;


                for (int i = 0, len = fishList.Count; i < len; i++)
                {
                    if (fishList[i] == null)
                    {
                        continue;
                    }
                    
                    fishList[i].growthRestTime = -1;
                }



                if (!DebugMode)
                {
                    UserSave.StatusConsumeItemSuperGrowthHave--;
                }

                ConsumeItemSet(type);
                effectItemSuper.gameObject.SetActive(false);
                effectItemSuper.gameObject.SetActive(true);

                if (type == 2)
                {
                    fishAchieveManager.GetAchieveJudge(6, 2);
                }

                fileName = "超成長剤";

                AudioManager.Play(Audio.se_new_iem_use);
            }
            else
            {
                //持ってないよ
                outItemShopDialog.gameObject.SetActive(true);
            }
            break;
        case 3:
            if (DebugMode || UserSave.StatusConsumeItemFeverGrowthHave > 0)
            {
                buyBoardFlg = true;

                // Starting a fever sets the rare fever timer to -1, and type 5 does the opposite,
                // so at most one of the two timers runs.
                UserSave.StatusConsumeItemFeverGrowthTime = UserSave.FixFeverMax;
                UserSave.StatusConsumeItemRareFeverGrowthTime = -1;

                if (!DebugMode)
                {
                    UserSave.StatusConsumeItemFeverGrowthHave--;
                }

                ConsumeItemSet(type);

                if (type == 3)
                {
                    fishAchieveManager.GetAchieveJudge(6, 3);
                }

                fileName = "フィーバー成長剤";

                AudioManager.Play(Audio.se_new_iem_use);
            }
            else
            {
                //持ってないよ
                outItemShopDialog.gameObject.SetActive(true);
            }
            break;
        case 4:
            if (DebugMode || UserSave.StatusConsumeItemDogsBoneHave > 0)
            {
                // The bone timer restarts at full length rather than adding to any time left, and
                // dog love is filled at once.
                buyBoardFlg = true;

                //3日間
                UserSave.StatusConsumeItemDogsBoneTime = UserSave.FixDogBoneTimeMax;
                //100%にする
                UserSave.DogLove = UserSave.FixDogLoveMax;

                if (!DebugMode)
                {
                    UserSave.StatusConsumeItemDogsBoneHave--;
                }

                ConsumeItemSet(type);

                fileName = "犬ガム";

                AudioManager.Play(Audio.se_new_iem_use);
            }
            else
            {
                //持ってないよ
                outItemShopDialog.gameObject.SetActive(true);
            }
            break;
        case 5:
            if (DebugMode || UserSave.NewUser2List[0].rare_fever_growth_have > 0)
            {
                buyBoardFlg = true;

                UserSave.StatusConsumeItemRareFeverGrowthTime = UserSave.FixRareFeverMax;
                UserSave.StatusConsumeItemFeverGrowthTime = -1;

                if (!DebugMode)
                {
                    UserSave.NewUser2List[0].rare_fever_growth_have -= 1;
                }

                ConsumeItemSet(type);

                fileName = "レアフィーバー剤";

                AudioManager.Play(Audio.se_new_iem_use);
            }
            else
            {
                //持ってないよ
                outItemShopDialog.gameObject.SetActive(true);
            }
            break;
        case 6:
            if (DebugMode || UserSave.NewUser2List[0].high_quality_growth_have > 0)
            {
                buyBoardFlg = true;
                // Type 6 hatches eggs, then makes every fish ready and special without going
                // through SpecialFishCreateJudge.
                EggGenerateButton();

                for (int i = 0, len = fishList.Count; i < len; i++)
                {
                    if (fishList[i] == null)
                    {
                        continue;
                    }
                    
                    fishList[i].growthRestTime = -1;
                    fishList[i].special = 1;
                }

                if (!DebugMode)
                {
                    UserSave.NewUser2List[0].high_quality_growth_have -= 1;
                }

                ConsumeItemSet(type);
                effectItemHighQuality.gameObject.SetActive(false);
                effectItemHighQuality.gameObject.SetActive(true);

                fileName = "高品質成長剤";

                AudioManager.Play(Audio.se_new_iem_use);
            }
            else
            {
                //持ってないよ
                outItemShopDialog.gameObject.SetActive(true);
            }
            break;

        }

        // The flag drops only after every branch, including the ones that open the shop.
        eggVideoFlg = false;

        if (!DebugMode)
        {
            if (buyBoardFlg)
            {
                //オフラインまで送るかは暗黙の了解で端折る
                Cross.WebService.Service.InsertCommonHistory(4, Utility.GenerateId, fileName, null, 0, type, 1, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, Utility.VersionCode);
            }
        }
    }

    void ConsumeItemSet(int type)
    {
        for (int i = 0, len = consumeItemDialogCloseList.Count; i < len; i++)
        {
            if (consumeItemDialogCloseList[i] == null)
            {
                continue;
            }
            
            consumeItemDialogCloseList[i].gameObject.SetActive(false);
        }
        consumeItemDialog.SetActive(false);
    }

    /// <summary>
    /// Index i of both label lists is the item slot: 0 haste, 1 super, 2 fever, 3 dog bone, 4 rare
    /// fever, 5 high quality. The inner label shows the bare count and the outer "x N", so the
    /// outer list must be at least as long as the inner one.
    /// </summary>
    void ConsumeItemNumCheck()
    {
        for (int i = 0, len = consumeItemNumInnerList.Count; i < len; i++)
        {
            if(consumeItemNumInnerList[i] == null)
            {
                continue;
            }
            
            switch (i)
            {
                case 0:
                    consumeItemNumInnerList[i].text = UserSave.StatusConsumeItemHasteGrowthHave.ToString();
                    consumeItemNumOuterList[i].text = "x " + UserSave.StatusConsumeItemHasteGrowthHave.ToString();
                    break;
                case 1:
                    consumeItemNumInnerList[i].text = UserSave.StatusConsumeItemSuperGrowthHave.ToString();
                    consumeItemNumOuterList[i].text = "x " + UserSave.StatusConsumeItemSuperGrowthHave.ToString();
                    break;
                case 2:
                    consumeItemNumInnerList[i].text = UserSave.StatusConsumeItemFeverGrowthHave.ToString();
                    consumeItemNumOuterList[i].text = "x " + UserSave.StatusConsumeItemFeverGrowthHave.ToString();
                    break;
                case 3:
                    consumeItemNumInnerList[i].text = UserSave.StatusConsumeItemDogsBoneHave.ToString();
                    consumeItemNumOuterList[i].text = "x " + UserSave.StatusConsumeItemDogsBoneHave.ToString();
                    break;
                case 4:
                    consumeItemNumInnerList[i].text = UserSave.NewUser2List[0].rare_fever_growth_have.ToString();
                    consumeItemNumOuterList[i].text = "x " + UserSave.NewUser2List[0].rare_fever_growth_have.ToString();
                    break;
                case 5:
                    consumeItemNumInnerList[i].text = UserSave.NewUser2List[0].high_quality_growth_have.ToString();
                    consumeItemNumOuterList[i].text = "x " + UserSave.NewUser2List[0].high_quality_growth_have.ToString();
                    break;
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// Both fever timers pause while the achievement dialog or the new-fish popup is open, and an
    /// idle timer keeps counting down below 0. A running fever shows its gauge and effect and hides
    /// the empty-food warning.
    /// </summary>
    void FeverGageCheck()
    {
        if (!achieveGetDialog.gameObject.activeSelf && !newFishGetEffect.gameObject.activeSelf)
        {
            UserSave.StatusConsumeItemFeverGrowthTime -= Time.deltaTime;
            UserSave.StatusConsumeItemRareFeverGrowthTime -= Time.deltaTime;
        }


        if (UserSave.StatusConsumeItemFeverGrowthTime > 0)
        {
            feverGaugeUISprite.fillAmount = UserSave.StatusConsumeItemFeverGrowthTime / UserSave.FixFeverMax;
            feverGaugeParent.SetActive(true);
            effectItemFever.SetActive(true);
            noneFoodEffect.gameObject.SetActive(false);
        }
        else
        {
            feverGaugeParent.SetActive(false);
            effectItemFever.SetActive(false);
        }

        if (UserSave.StatusConsumeItemRareFeverGrowthTime > 0)
        {
            rareFeverGaugeUISprite.fillAmount = UserSave.StatusConsumeItemRareFeverGrowthTime / UserSave.FixRareFeverMax;
            rareFeverGaugeParent.SetActive(true);
            effectItemRareFever.SetActive(true);
            noneFoodEffect.gameObject.SetActive(false);
        }
        else
        {
            rareFeverGaugeParent.SetActive(false);
            effectItemRareFever.SetActive(false);
        }
    }
    #endregion

    #region 設定の関係の処理
    /// <summary>
    /// Switches between the open and close config objects, ignoring taps within 0.5 s of the last
    /// switch.
    /// </summary>
    public void ConfigButton()
    {
        if (configTimer > 0)
        {
            return;
        }

        configTimer = 0.5f;

        if (configOpen.activeSelf)
        {
            configOpen.SetActive(false);
            configClose.SetActive(true);
        }
        else
        {
            configOpen.SetActive(true);
            configClose.SetActive(false);
        }
    }

    /// <summary>
    /// While the bonus effect shows, the first shop visit opens shopHelp and stores 1, and the
    /// second opens shopHelp2 and stores 2. The value 1 is tested first, so a single visit never
    /// opens both.
    /// </summary>
    public void ShopDialogButton()
    {
        if (bonuseffect.gameObject.activeSelf && UserSave.ShopFirstOpen == 1)
        {
            shopHelp2.gameObject.SetActive(true);
            UserSave.ShopFirstOpen = 2;
            PlayerPrefs.Save();
        }

        if (bonuseffect.gameObject.activeSelf && UserSave.ShopFirstOpen == 0)
        {
            shopHelp.gameObject.SetActive(true);
            UserSave.ShopFirstOpen = 1;
            PlayerPrefs.Save();
        }
    }
    #endregion

    #region タップの関係の処理
    /// <summary>
    /// On a press, casts a ray from the pointer and reacts by the hit object's name. "DogDush
    /// Button" sends the dog toward the pointer, and "Dog Food" adds one portion, capped at 2.
    /// Matching uses GameObject names, so renaming these objects in the scene stops the taps from
    /// working.
    /// </summary>
    private void TapCheck()
    {
        if (Input.GetMouseButtonDown(0))
        {
            Vector3 _v =  Input.mousePosition;
            _v.z = 7;
            Vector3 _screen = cam.ScreenToWorldPoint(_v);
            mousePos = new Vector3(_screen.x, _screen.y, _screen.z);

            Collider _collider = null;
            Ray _ray = cam.ScreenPointToRay(Input.mousePosition);
            RaycastHit _rayhit = new RaycastHit();

            //NGUIのUIと被っているとヒットしない場合があるので注意

            if (Physics.Raycast(_ray.origin, _ray.direction, out _rayhit, float.PositiveInfinity))
            {
                _collider = _rayhit.collider;
            }

            if (_collider != null)
            {
                GameObject _hitObject = _collider.transform.gameObject;
                if (_hitObject.gameObject.name == "DogDush Button")
                {
                    dog.DogDashButton(mousePos);
                }

                if (_hitObject.gameObject.name == "Dog Food")
                {
                    UserSave.NewUser2List[0].dog_food += 1;

                    if (UserSave.NewUser2List[0].dog_food > 2)
                    {
                        UserSave.NewUser2List[0].dog_food = 2;
                    }

                    AudioManager.Play(Audio.se_esa);

                }
            }

        }

        if (Input.GetMouseButtonUp(0))
        {
            strokeDown = false;
        }

        // While a stroke is held, another stroke counts each time the pointer has moved more than
        // 0.2 units from the last one and is within 0.7 units of the dog.
        if (strokeDown)
        {
            Vector3 _v =  Input.mousePosition;
            _v.z = 7;
            Vector3 _screen = cam.ScreenToWorldPoint(_v);
            mousePos = new Vector3(_screen.x, _screen.y, dog.transform.position.z);

            if (Vector3.Distance(mousePos, strokePosition) > 0.2f && Vector3.Distance(mousePos, dog.transform.position) < 0.7f)
            {
                dog.StrokeButton();
                strokePosition = mousePos;
            }
        }
    }
    #endregion

    #region machigai

    /// <summary>
    /// Spawns an active copy of a template under the template's parent, with the template's local
    /// scale, at a world position.
    /// </summary>
    void GenerateGameObject(GameObject go, Vector3 pos)
    {
        GameObject _go = Instantiate(go) as GameObject;
        _go.transform.SetParent(go.transform.parent);
        _go.transform.localScale = go.transform.localScale;
        _go.transform.position = pos;
        _go.gameObject.SetActive(true);
    }


    #endregion

    #region セーブ、ロード
    /// <summary>
    /// Fades to black over 0.2 s, then reloads the Game scene.
    /// </summary>
    public void ResetButton()
    {
        ScreenFadeManager
            .Instance
            .FadeOut(0.2f, Color.black, () => Application.LoadLevel("Game"));
    }

    /// <summary>
    /// Kind totals are computed first, so SaveUserAll stores current values. Then the user and dog
    /// records, every fish and the picture book are written and PlayerPrefs flushed. Outside
    /// DebugMode the stats and rankings are also pushed to the server.
    /// </summary>
    private void Save()
    {
        FishKindCountSet();
        // The attack clock is reset on every save, so offline cat attacks are measured from the
        // last save.
        UserSave.NewUser2List[0].cat_attack_time = DateTime.Now.ToString();
        UserSave.NewUser2List[0].new_total_playtime = (int)UserSave.NewTotalPlayTimeNow;
        UserSave.SaveUserAll();
        UserSave.SaveDog();

        for (int i = 0, len = fishList.Count; i < len; i++)
        {
            if (fishList[i] == null)
            {
                continue;
            }
            
            UserSave.SaveFish(fishList[i]);
        }

        UserSave.PictureSave();

        PlayerPrefs.Save();

        if (DebugMode)
        {
            return;
        }

        SendServer();
        RankingManager.InsertRanking();
    }

    /// <summary>
    /// Reloading the scene makes Start apply the time away again.
    /// </summary>
    private void Load()
    {
        Application.LoadLevel("Game");
    }

    /// <summary>
    /// On pause, saves and records the time. On resume outside the aquarium tutorial, the scene
    /// reloads, unless a video, rating or purchase was in progress; then it reloads only after more
    /// than 600 seconds away. The flags are then cleared, a pending rating grants RateGift, and an
    /// open video dialog closes.
    /// </summary>
    void OnApplicationPause(bool pause)
    {
        if (pause)
        {
            Save();
            DateTime _pauseDateTime = DateTime.Now;
            UserSave.PauseTime = _pauseDateTime.ToString();
        }
        else
        {
            if (!TutorialAquarium.TutorialAruariumFlg)
            {
                //起こすよニコ
                if (!VideoFlg && !RateSelectFlg && !BillingFlg)
                {
                    Load();
                }
                else
                {
                    // A missing pause time counts as now, so the span is about zero and no reload
                    // follows.
                    if (String.IsNullOrEmpty(UserSave.PauseTime))
                    {
                        UserSave.PauseTime = DateTime.Now.ToString();
                    }

                    DateTime _pauseDateTime = DateTime.Parse(UserSave.PauseTime);
                    TimeSpan _time = DateTime.Now - _pauseDateTime;
                    float _sec = (float)_time.TotalSeconds;

                    if (_sec > 600)
                    {
                        Load();
                    }
                }
            }

            if (VideoFlg)
            {
                videoDialog.gameObject.SetActive(false);
            }
            VideoFlg = false;

            if (RateSelectFlg)
            {
                RateGift();
            }
            RateSelectFlg = false;

            BillingFlg = false;
        }
    }

    void OnApplicationQuit()
    {
        //セーブする
        Save();
    }

    /// <summary>
    /// サーバーにセーブ送る
    /// </summary>
    private void SendServer()
    {
        // Sends the dog name when one is set, then sets the ten integer columns: coins, total
        // shears, kinds, strokes, play seconds, slot purchases, the two asset values,
        // LocalGenerateIdUseFlg and int02.
        if (!String.IsNullOrEmpty(UserSave.DogName))
        {
            Cross.WebService.Service.UpdateUserName(UserSave.DogName);
        }

        Cross.WebService.Service.UpdateInt01(UserSave.StatusCoin);
        Cross.WebService.Service.UpdateInt02(UserSave.TotalFishShear);
        Cross.WebService.Service.UpdateInt03(UserSave.StatusFishKind);
        Cross.WebService.Service.UpdateInt04(UserSave.DogStroke);
        Cross.WebService.Service.UpdateInt05((int)UserSave.StatusPlayTime);
        Cross.WebService.Service.UpdateInt06(UserSave.StatusFishMaxBuy);

        //試験カラム
        Cross.WebService.Service.UpdateInt07(UserSave.NewUser2List[0].status_asset1);
        Cross.WebService.Service.UpdateInt08(UserSave.NewUser2List[0].status_asset2);
        Cross.WebService.Service.UpdateInt09(Utility.LocalGenerateIdUseFlg);
        Cross.WebService.Service.UpdateInt10(UserSave.NewUser2List[0].int02);

    }

    /// <summary>
    /// Recomputes from UserWoolList how many kinds were shorn at least once and the total shear
    /// count. Ex kinds are kept in ExWoolList and do not enter these totals.
    /// </summary>
    void FishKindCountSet()
    {
        int _kind = 0;
        int _total = 0;

        for (int i = 0, len = UserSave.UserWoolList.Count; i < len; i++)
        {


            if (UserSave.UserWoolList[i] == null)
            {
                continue;
            }
            _total += UserSave.UserWoolList[i].sheard_count;

            if (UserSave.UserWoolList[i].sheard_count != 0)
            {
                _kind += 1;
            }
        }

        UserSave.StatusFishKind = _kind;
        UserSave.TotalFishShear = _total;
    }


    #endregion

    /// <summary>
    /// Registers the ad callbacks again, makes GetItem the reward for the Admob and Adfurikun
    /// paths, and plays a rewarded video.
    /// </summary>
    public void VideoShow()
    {
        VideoInitialize();
        SetVideoRiwardEndAction(GetItem);
        ShowVideoRiward();
    }
    #region 広告表示

    /// <summary>
    /// The static callbacks are assigned at Start and again before each show, so they refer to the
    /// current instance even after a reload has created a new one.
    /// </summary>
    void VideoInitialize()
    {
        AdColony.OnVideoFinished = OnVideoFinished;
        ChartboostCustom.RewardAction = null;
        ChartboostCustom.RewardAction = ChartboostReward;

        ChartboostCustom.CloseAction = null;
        ChartboostCustom.CloseAction = ChartboostClose;



        ChartboostCustom.InterstitialOpenAction = null;
        ChartboostCustom.InterstitialOpenAction = ChartBoostInterstitialOpenAction;

        ChartboostCustom.InterstitialCloseAction = null;
        ChartboostCustom.InterstitialCloseAction = ChartBoostInterstitialCloseAction;


        Cross.Android.Ad.AdManager.OpenEvent2 = ChartBoostInterstitialOpenAction;
        Cross.Android.Ad.AdManager.CloseEvent2 = ChartBoostInterstitialCloseAction;
    }

    private Action adfurikunAction;

    /// <summary>
    /// The same reward action goes to the Admob manager and into adfurikunAction.
    /// </summary>
    public void SetVideoRiwardEndAction(Action action)
    {
        admobVideoManager.SetAction(action);
        adfurikunAction = action;
    }

    /// <summary>
    /// Picks Adfurikun with a chance of ServerAdfurikunPercent when it has a movie ready; otherwise
    /// Admob is used if it has loaded. With neither ready nothing plays and the dialog stays open.
    /// Example: 40 passes for draws 0 to 39 of Random.Range(0, 100), a 40% share.
    /// </summary>
    public void ShowVideoRiward()
    {
        //adfurikunのビデオをロードするのはトップ画面
        if (ServerKeyGet.ServerAdfurikunPercent > UnityEngine.Random.Range(0, 100) && AdfurikunMovieRewardUtility.instance.isPreparedMovieReward())
        {
            AdfurikunMovieRewardUtility.instance.setMovieRewardSrcObject(gameObject);
            Debug.Log("adfuri");
            videoDialog.gameObject.SetActive(false);
            VideoFlg = true;
            AdfurikunMovieRewardUtility.instance.playMovieReward();
        }
        else
        {
            if (admobVideoManager.rewardBasedVideo.IsLoaded())
            {
                videoDialog.gameObject.SetActive(false);
                VideoFlg = true;
                admobVideoManager.Show();
            }
        }
    }

    private bool adfurikunFlag;

    /// <summary>
    /// vars[0] holds the status code, which is cast to ADF_MovieStatus. A finished movie restores
    /// portrait orientation and grants GetItem, a closed movie only restores the orientation, and
    /// other statuses do nothing.
    /// </summary>
    private void MovieRewardCallback(ArrayList vars)
    {
        //vars: [ADF_MovieStatus, String, String]
        
        int _ADF_MovieStatus = (int)vars[0];
        string _message = (string)vars[1];
        string _placementId = (string)vars[2];
        AdfurikunMovieRewardUtility.ADF_MovieStatus _status = (AdfurikunMovieRewardUtility.ADF_MovieStatus)_ADF_MovieStatus;

        switch (_status)
        {
        case AdfurikunMovieRewardUtility.ADF_MovieStatus.PREPARE_SUCCESS:
            break;
        case AdfurikunMovieRewardUtility.ADF_MovieStatus.PREPARE_FAILED:
            break;
        case AdfurikunMovieRewardUtility.ADF_MovieStatus.PLAY_FINISH:
            Screen.orientation = UnityEngine.ScreenOrientation.Portrait;

            GetItem();
            VideoFlg = false;
            break;
        case AdfurikunMovieRewardUtility.ADF_MovieStatus.PLAY_ERROR:
            break;
        case AdfurikunMovieRewardUtility.ADF_MovieStatus.PLAY_DISUSE_CLOSE:



            Screen.orientation = UnityEngine.ScreenOrientation.Portrait;
            break;
        default:
            return;
        }
    }

    void VideoIncentive()
    {
        VideoFlg = true;
    }

    /// <summary>
    /// Unity Ads is the last step of each show chain; UnityAdsEnd grants the reward.
    /// </summary>
    void UnityAdsShow()
    {

        Cross.UnityAdsManager.Show(UnityAdsEnd);
    }

    /// <summary>
    /// A rewarded-video chain that starts with AppLovin, then tries AdColony and Chartboost if the
    /// server enables them and they are ready, and ends with Unity Ads. AdColonyShow and
    /// ChartBoostShow try the same networks in other orders.
    /// </summary>
    void AppLovinShow()
    {
        if (AppLovin.IsIncentInterstitialReady())
        {
            AppLovin.ShowRewardedInterstitial();
            AppLovin.SetUnityAdListener("3 GoldFish Manager");
        }
        else if (ServerKeyGet.ServerAdColony2 != 0 && AdColony.StatusForZone(AdColonyManager.ZoneId) == "active")
        {
            AdColonyButton.PlayAVideo();
        }
        else if (ServerKeyGet.ServerChartboost2 != 0 && ChartboostCustom.HasRewardedVideo)
        {
            // VideoPlaying is raised before a Chartboost show, so a reward that arrives during
            // playback waits for the close event.
            VideoPlay(true);

            ChartboostCustom.ShowRewardedVideo();
        }
        else
        {
            UnityAdsShow();
        }
    }

    public void AdColonyShow()
    {
        if (AdColony.StatusForZone(AdColonyManager.ZoneId) == "active")
        {
            AdColonyButton.PlayAVideo();
        }
        else if (ServerKeyGet.ServerAppLovin2 != 0 && AppLovin.IsIncentInterstitialReady())
        {
            AppLovin.ShowRewardedInterstitial();
            AppLovin.SetUnityAdListener("3 GoldFish Manager");

        }
        else if (ServerKeyGet.ServerChartboost2 != 0 && ChartboostCustom.HasRewardedVideo)
        {
            VideoPlay(true);

            ChartboostCustom.ShowRewardedVideo();
        }
        else
        {
            UnityAdsShow();
        }
    }

    public void ChartBoostShow()
    {
        if (ChartboostCustom.HasRewardedVideo)
        {
            VideoPlay(true);
            ChartboostCustom.ShowRewardedVideo();
        }
        else if (ServerKeyGet.ServerAppLovin2 != 0 && AppLovin.IsIncentInterstitialReady())
        {
            AppLovin.ShowRewardedInterstitial();
            AppLovin.SetUnityAdListener("3 GoldFish Manager");
        }
        else if (ServerKeyGet.ServerAdColony2 != 0 && AdColony.StatusForZone(AdColonyManager.ZoneId) == "active")
        {
            AdColonyButton.PlayAVideo();            
        }
        else
        {
            UnityAdsShow();
        }
    }

    /// <summary>
    /// Grants the reward whatever the ShowResult value is.
    /// </summary>
    void UnityAdsEnd(UnityEngine.Advertisements.ShowResult s)
    {
        GetItem();
    }

    /// <summary>
    /// An approved reward grants GetItem. The hidden-rewarded event loads the next rewarded
    /// interstitial.
    /// </summary>
    public void onAppLovinEventReceived(string ev)
    {
        //インセンティブ承認
        if (ev.Contains("REWARDAPPROVEDINFO"))
        {
            GetItem();
        }
        else if (ev.Contains("HIDDENREWARDED"))
        {
            AppLovin.LoadRewardedInterstitial();
        }
    }

    /// <summary>
    /// Grants the reward whatever the value of ad_was_shown is.
    /// </summary>
    void OnVideoFinished(bool ad_was_shown)
    {
        GetItem();
    }

    /// <summary>
    /// Chartboost reward received but not yet granted.
    /// </summary>
    private bool chartReward;

    /// <summary>
    /// The reward can arrive before or after the close event. During playback it is only recorded,
    /// and ChartboostClose grants it. Outside playback it is granted at once and the flag cleared,
    /// so the close event cannot grant it a second time.
    /// </summary>
    void ChartboostReward()
    {
        chartReward = true;

        if (!VideoPlaying)
        {
            GetChartboostReward();
        }
    }

    void ChartboostClose()
    {
        VideoPlay(false);

        if (chartReward)
        {
            GetChartboostReward();
        }
    }

    void GetChartboostReward()
    {
        chartReward = false;

        GetItem();
    }

    void VideoPlay(bool play)
    {
        VideoPlaying = play;
    }

    /// <summary>
    /// Opens the video dialog with a chance set by the server, and not at all once no rewarded
    /// views remain. ServerVideoCoolTimeBoost tickets of 1 are topped up to 100 with tickets of 5.
    /// Example: 30 gives 30 of 100 tickets, a 30% chance; 100 or more always opens it.
    /// </summary>
    void VideoJudge()
    {
        if (VideoDebug)
        {
            videoDialog.gameObject.SetActive(true);
            return;
        }

        if (NGUILifeRepairManager.LifeWatchLimit <= 0)
        {
            return;
        }

        int percent1 = 0;
        percent1 += ServerKeyGet.ServerVideoCoolTimeBoost;
        //広告各社サーバーサイドで修正

        int percent2 = 0;
        if (percent1 < 100)
        {
            percent2 = 100 - percent1;
        }

        List<int> listRate = new List<int>();
        for (int i = 0; i < percent1; i++)
        {
            listRate.Add(1);
        }

        for (int i = 0; i < percent2; i++)
        {
            listRate.Add(5);
        }

        int index1 = UnityEngine.Random.Range(0, listRate.Count);
        int action = listRate[index1];

        switch (action)
        {
        case 1:
            videoDialog.gameObject.SetActive(true);
            break;
        default:
            break;
        }

    }

    /// <summary>
    /// Reward entry point shared by every network. It starts the 1 s delay that VideoResultCheck
    /// waits for, replays the haste effect, and uses up one of
    /// NGUILifeRepairManager.LifeWatchLimit.
    /// </summary>
    public void GetItem()
    {
        VideoGiftFlg = true;
        VideoGiftTimer = 1f;

        effectItemHaste.gameObject.SetActive(false);
        effectItemHaste.gameObject.SetActive(true);

        if (NGUILifeRepairManager.LifeWatchLimit > 0)
        {
            NGUILifeRepairManager.LifeWatchLimit--;
        }
    }

    /// <summary>
    /// After the delay, hatches eggs without a new prompt, sets every growth timer to -1, closes
    /// the video dialog, and saves every fish at once. It then clears both video flags.
    /// </summary>
    private void VideoResultCheck()
    {
        if (VideoGiftFlg)
        {
            VideoGiftTimer -= Time.deltaTime;
            if (VideoGiftTimer < 0)
            {
                //いろんな仕事
                if (!effectItemHaste.gameObject.activeSelf)
                {
                    effectItemHaste.gameObject.SetActive(false);
                    effectItemHaste.gameObject.SetActive(true);
                }
                eggVideoFlg = true;
                EggGenerateButton();
                eggVideoFlg = false;


                for (int i = 0, len = fishList.Count; i < len; i++)
                {
                    if (fishList[i] == null)
                    {
                        continue;
                    }
                    
                    fishList[i].growthRestTime = -1;
                    videoDialog.gameObject.SetActive(false);
                }

                for (int i = 0, len = fishList.Count; i < len; i++)
                {
                    if (fishList[i] == null)
                    {
                        continue;
                    }
                    
                    UserSave.SaveFish(fishList[i]);
                }

                VideoGiftFlg = false;
                VideoFlg = false;
            }
        }
    }

    /// <summary>
    /// Keeps ResultVideoJudge to one interstitial for this instance.
    /// </summary>
    bool resultVideoShown;

    /// <summary>
    /// Draws one network from tickets weighted by the server: 1 Unity Ads, 2 AppLovin, 3 AdColony,
    /// 4 Chartboost, and 5 for none, which fills up to 100. Only the AppLovin ticket shows an
    /// interstitial. Example: weights 10, 20, 0 and 0 give 10, 20 and 70 tickets, a 20% AppLovin
    /// chance.
    /// </summary>
    public void ResultVideoJudge()
    {
        if (resultVideoShown)
        {
            return;
        }

        VideoInitialize();

        int percent1 = 0;
        percent1 += ServerKeyGet.ServerUnityAds1;
        percent1 += ServerKeyGet.ServerAppLovin1;
        percent1 += ServerKeyGet.ServerAdColony1;
        percent1 += ServerKeyGet.ServerChartboost1;
        int percent2 = 0;
        if (percent1 < 100)
        {
            percent2 = 100 - percent1;
        }

        List<int> listRate = new List<int>();
        for (int i = 0, len = ServerKeyGet.ServerUnityAds1; i < len; i++)
        {
            listRate.Add(1);
        }

        for (int i = 0, len = ServerKeyGet.ServerAppLovin1; i < len; i++)
        {
            listRate.Add(2);
        }

        for (int i = 0, len = ServerKeyGet.ServerAdColony1; i < len; i++)
        {
            listRate.Add(3);
        }

        for (int i = 0, len = ServerKeyGet.ServerChartboost1; i < len; i++)
        {
            listRate.Add(4);
        }

        for (int i = 0; i < percent2; i++)
        {
            listRate.Add(5);
        }

        int index1 = UnityEngine.Random.Range(0, listRate.Count);
        int action = listRate[index1];

        switch (action)
        {
        case 1:
            break;
        case 2:
            resultVideoShown = true;
            AppLovin.ShowInterstitial();
            break;
        case 3:
            break;
        case 4:
            break;
        default:

            break;
        }
    }
    #endregion

    #region レビューの関係の処理
    /// <summary>
    /// When rateFlg is set or fewer than 3 kinds are owned, it returns false without counting. It
    /// shows the dialog and returns true when unanswered, AppRateCount exceeds
    /// ServerRateIncentiveAgain, the server enables rating, and play time exceeds 300 s. Any other
    /// call adds one to AppRateCount.
    /// </summary>
    bool RateCheck()
    {
        if (rateFlg)
        {
            return false;
        }

        if (UserSave.MyFishKind() < 3)
        {
            return false;
        }

        if (AppRateFlg == 0 && AppRateCount > ServerKeyGet.ServerRateIncentiveAgain && ServerKeyGet.ServerRateIncentiveStage != 0 && UserSave.StatusPlayTime > 300f)
        {
            rateDialog.SetActive(true);
            return true;
        }
        else
        {
            AppRateCount++;
            return false;
        }
    }

    /// <summary>
    /// Stores the answer, closes the dialog through DialogOpenClose when present, and opens the
    /// store page with RateSelectFlg set. On return, OnApplicationPause then grants RateGift and
    /// skips the quick reload.
    /// </summary>
    public void RatePositive()
    {
        AppRateFlg = 1;
        PlayerPrefs.Save();

        var _dialog = rateDialog.GetComponent<DialogOpenClose>();

        if (_dialog != null)
        {
            _dialog.Tap();
        }
        else
        {
            rateDialog.SetActive(false);
        }

        RateSelectFlg = true;
        Application.OpenURL(MarketURL);
        RateIncentiveSend(1);
    }

    /// <summary>
    /// Stores the answer, so RateCheck never offers the dialog again, and gives no gift.
    /// </summary>
    public void RateNegative()
    {
        AppRateFlg = 1;
        PlayerPrefs.Save();

        var _dialog = rateDialog.GetComponent<DialogOpenClose>();

        if (_dialog != null)
        {
            _dialog.Tap();
        }
        else
        {
            rateDialog.SetActive(false);
        }

        RateIncentiveSend(2);
    }

    /// <summary>
    /// Leaves the answer unset and restarts the count at 1, so the dialog returns once AppRateCount
    /// climbs past ServerRateIncentiveAgain again.
    /// </summary>
    public void RateNeutral()
    {
        AppRateCount = 1;
        PlayerPrefs.Save();

        var _dialog = rateDialog.GetComponent<DialogOpenClose>();

        if (_dialog != null)
        {
            _dialog.Tap();
        }
        else
        {
            rateDialog.SetActive(false);
        }

        RateIncentiveSend(3);
    }


    /// <summary>
    /// The rating reward is one haste growth item and an effect.
    /// </summary>
    void RateGift()
    {
        rateEffect.gameObject.SetActive(true);
        UserSave.StatusConsumeItemHasteGrowthHave++;
    }

    void RateIncentiveSend(int selectType)
    {
    }
    #endregion

    //受け取ったギフトの種類を判定する
    public void GetGift(int presentType, int elementId, int elementVolume)
    {
        // presentType and elementId are cast straight to the enums at the end of this class, so
        // callers' numbers must match their declaration order. Only PresetType.Item grants
        // anything, and elementVolume is added to the matching stock.
        PresetType pt = PresetType.None;
        ElementType et = ElementType.None;
        int ev = 0;

        pt = (PresetType)presentType;
        et = (ElementType)elementId;
        ev = elementVolume;

        switch (pt)
        {
            case PresetType.Item:
            switch (et)
            {
               case ElementType.Coin:
                    UserSave.StatusCoin += elementVolume;
                    break;
               case ElementType.ItemHasteGrowth:
                    UserSave.StatusConsumeItemHasteGrowthHave += elementVolume;
                    break;
               case ElementType.ItemSuperGrowth:
                    UserSave.StatusConsumeItemSuperGrowthHave += elementVolume;
                    break;
               case ElementType.ItemFeverGrowth:
                    UserSave.StatusConsumeItemFeverGrowthHave += elementVolume;
                    break;
               case ElementType.ItemDogsBone:
                    UserSave.StatusConsumeItemDogsBoneHave += elementVolume;
                    break;
               case ElementType.FishPlus:
                    // Adds one slot purchase, up to 3, and inserts three sheep rows starting at 15
                    // + 3 × the previous purchases; going from 0 to 1 inserts 15, 16 and 17.
                    // elementVolume is not used here. The fish appear on the next Update through
                    // FishAddGenerateFlg.
                    if (UserSave.StatusFishMaxBuy < 3)
                    {
                        UserSave.StatusFishMaxBuy++;

                        for (int i = 15 + (UserSave.StatusFishMaxBuy - 1) * 3, len = 15 + UserSave.StatusFishMaxBuy * 3; i < len; i++)
                        {
                            UserSave.oRMAccess.InsertUserSheep(i);
                        }

                        UserSave.UserSheepList = UserSave.oRMAccess.GetUserSheep();

                        FishAddGenerateFlg = true;
                    }
                    break;
               case ElementType.Special:
                    // Only a tank of exactly 15 fish takes this extra slot. It inserts row 15,
                    // adds one fish numbered 16, and logs the row count and the sum of the row
                    // ids.
                    if (fishList.Count == 15)
                    {
                        //15が欲しいからOKの事
                        UserSave.oRMAccess.InsertUserSheep(15);
                        UserSave.UserSheepList = UserSave.oRMAccess.GetUserSheep();

                        for (int i = fishList.Count - 1, len = fishList.Count - 1 + 1; i < len; i++)
                        {
                            float _x = UnityEngine.Random.Range(-110, 110f);
                            float _y = UnityEngine.Random.Range(-96, 96f);
                            int _kindNum = 200;
                            int _growth = UnityEngine.Random.Range(0, 0);
                            Fish fish = Instantiate(fishOriginal) as Fish;
                            fish.transform.SetParent(fishOriginal.transform.parent);
                            fish.transform.localScale = fishOriginal.transform.localScale;
                            fish.transform.localPosition = new Vector3(_x, _y, fishOriginal.transform.localPosition.z);
                            fish.Initialize(i + 2, _kindNum, _growth, _x, _y, 0);
                            fish.name = "Fish " + fish.fishNumber;
                            fishList.Add(fish);
                        }

                        int getNumber = 0;
                        for (int i = 0, len = UserSave.UserSheepList.Count; i < len; i++)
                        {
                            if (UserSave.UserSheepList[i] == null)
                            {
                                continue;
                            }
                            getNumber += UserSave.UserSheepList[i]._id;
                        }

                        Cross.WebService.Service.InsertCommonHistory(6, Utility.GenerateId, UserSave.DogName, null, UserSave.UserSheepList.Count, getNumber, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, Utility.VersionCode);
                    }

                    break;
               // Adds the same volume to the haste, super and fever stocks.
               case ElementType.ItemGrowthThree:
                    UserSave.StatusConsumeItemHasteGrowthHave += elementVolume;
                    UserSave.StatusConsumeItemSuperGrowthHave += elementVolume;
                    UserSave.StatusConsumeItemFeverGrowthHave += elementVolume;
                    break;
               
               case ElementType.ItemRareFeverGrowth:
                    UserSave.NewUser2List[0].rare_fever_growth_have += elementVolume;
                    break;
               case ElementType.ItemHighQualityGrowth:
                    UserSave.NewUser2List[0].high_quality_growth_have += elementVolume;
                    break;

               case ElementType.Asset1:
                    UserSave.NewUser2List[0].status_asset1 += elementVolume;
                    break;
              case ElementType.Asset2:
                    UserSave.NewUser2List[0].status_asset2 += elementVolume;
                    break;
              case ElementType.Diamond:
                    UserSave.NewUser2List[0].int02 += elementVolume;
                    break;

               default:
                    break;
            }
            break;
            
        default:
            break;
       }
    }

    /// <summary>
    /// Moves BonusEffect one step per tap, 0 to 1 or 1 to 2. The value 1 is tested first, so a 0
    /// never jumps straight to 2. It then hides the effect and opens the bonus dialog if one is
    /// assigned.
    /// </summary>
    public void BonusEffectCloseButton()
    {
        if (UserSave.BonusEffect == 1)
        {
            UserSave.BonusEffect = 2;
        }

        if (UserSave.BonusEffect == 0)
        {
            UserSave.BonusEffect = 1;
        }

        PlayerPrefs.Save();
        bonuseffect.gameObject.SetActive(false);

        if (bonuseffectDialog != null)
        {
            bonuseffectDialog.SetActive(true);
        }
    }

    /// <summary>
    /// Called from LateUpdate. It sorts fishList by local y, highest first, so fish lower on screen
    /// draw in front. It then assigns depths from 30 upward and moves z back by 0.1 per fish, and
    /// rescales each fish by its height.
    /// </summary>
    void DepthSortCheck()
    {
        // An alias rather than a copy, so the swaps below reorder the shared list.
        List<Fish> _fishList = fishList;

        if (fishList == null || fishList.Count <= 0)
        {
            return;
        }

        for (int i = 0; i < _fishList.Count; i++)
        {
            for (int j = i + 1; j < _fishList.Count; j++)
            {
                Vector3 v = _fishList[i].gameObject.transform.localPosition;
                if (v.y < _fishList[j].gameObject.transform.localPosition.y)
                {
                    Fish tempFish = _fishList[i];
                    _fishList[i] = _fishList[j];
                    _fishList[j] = tempFish;
                }
            }
        }

        // Eggs (growth 0) are then pinned at depth 29 and z 0.1, behind every grown fish.
        int depthValue = 30;
        float zNum = 0f;
        for (int i = 0, len = _fishList.Count; i < len; i++)
        {
            if (_fishList[i] == null)
            {
                continue;
            }
            
            _fishList[i].uiSprite.depth = depthValue;
            depthValue++;
            _fishList[i].transform.localPosition = new Vector3(_fishList[i].transform.localPosition.x, _fishList[i].transform.localPosition.y, zNum);
            zNum -= 0.1f;

            if (_fishList[i].fishGrowth == 0)
            {
                _fishList[i].uiSprite.depth = 29;
                _fishList[i].transform.localPosition = new Vector3(_fishList[i].transform.localPosition.x, _fishList[i].transform.localPosition.y, 0.1f);
            }
        }

        float YAverage = 115f;

        for (int i = 0, len = _fishList.Count; i < len; i++)
        {
            if (_fishList[i] == null)
            {
                continue;
            }
            
            // a maps y from -115..115 onto 0..230, and b runs from 1.25 at the bottom to 0.8 at
            // the top. Example: y = 0 gives 0.8 + 115/230 × 0.45 = 1.025. A negative x scale, set
            // for facing, is kept.
            Vector3 p = _fishList[i].transform.localPosition;
            float a = p.y + 115f;           //0~230ぐらい
            float b = 0.8f + (230f - a) / 230f * 0.45f;

            float c = b;
            if(_fishList[i].transform.localScale.x < 0)
            {
                c = -c;
            }
            _fishList[i].transform.localScale = new Vector3(c, b, 1);
        }

        // Water types 10 and 15 draw the water sprite in front of the fish at depth 90; others
        // draw it behind at 27.
        if (UserSave.MyWaterFilterType() == 10 || UserSave.MyWaterFilterType() == 15)
        {
            placementItemWaterUISprite.depth = 90;
        }
        else
        {
            placementItemWaterUISprite.depth = 27;
        }


        DepthSortCheck2();
    }

    /// <summary>
    /// Orders decorations, Ex decorations and the first motion sprite of the dog and the cat by
    /// world y from depth 80 upward, so lower objects draw in front. Each animal's other motion
    /// sprites then copy the first one's depth, so every animation frame sorts the same way.
    /// </summary>
    void DepthSortCheck2()
    {
        List<UISprite> list = new List<UISprite>();

        for (int i = 0, len = decorationItemList.Count; i < len; i++)
        {
            if (decorationItemList[i] == null)
            {
                continue;
            }
            
            list.Add(decorationItemList[i].uiSprite);
        }

        for (int i = 0, len = exDecorationItemList.Count; i < len; i++)
        {
            if (exDecorationItemList[i] == null)
            {
                continue;
            }
            
            list.Add(exDecorationItemList[i].uiSprite);
        }

        // Only sprite 0 of each animal is sorted; the loops below copy its depth to the other
        // sprites.
        list.Add(dog.motionSpriteList[0]);
        list.Add(cat.motionSpriteList[0]);

        for (int i = 0; i < list.Count; i++)
        {
            for (int j = i + 1; j < list.Count; j++)
            {
                Vector3 v = list[i].gameObject.transform.position;
                if (v.y < list[j].gameObject.transform.position.y)
                {
                    UISprite tempUiSprite = list[i];
                    list[i] = list[j];
                    list[j] = tempUiSprite;
                }
            }
        }

        int depthValue = 80;
        float zNum = 0f;
        for (int i = 0, len = list.Count; i < len; i++)
        {
            if (list[i] == null)
            {
                continue;
            }
            
            list[i].depth = depthValue;
            depthValue++;
        }

        for (int i = 0, len = dog.motionSpriteList.Count; i < len; i++)
        {
            if (dog.motionSpriteList[i] == null)
            {
                continue;
            }
            
            dog.motionSpriteList[i].depth = dog.motionSpriteList[0].depth;
        }

        for (int i = 0, len = cat.motionSpriteList.Count; i < len; i++)
        {
            if (cat.motionSpriteList[i] == null)
            {
                continue;
            }
            
            cat.motionSpriteList[i].depth = cat.motionSpriteList[0].depth;
        }
    }

    /// <summary>
    /// Finds the longest remaining growth time among fish that will finish before the food runs
    /// out, skipping growth 3, growth 4 and caught slots, and stores it in GrowthNoticeTime.
    /// Returns false when the food is empty or no fish qualifies. Example: 600 s of food and fish
    /// with 100, 500 and 900 s left give 500.
    /// </summary>
    public bool FishGrowthNotificationTimeCheck()
    {
        GrowthNoticeTime = 0f;
        //エサがないと空腹
        if (UserSave.StatusFishFoodGauge <= 0)
        {
            return false;
        }

        for (int i = 0, len = fishList.Count; i < len; i++)
        {
            if (fishList[i] == null)
            {
                continue;
            }
            
            if (fishList[i].fishGrowth == 4 || fishList[i].fishGrowth == -1 || fishList[i].fishGrowth == 3)
            {
                continue;
            }

            if (UserSave.StatusFishFoodGauge > fishList[i].growthRestTime / FishFoodSpeed() && fishList[i].growthRestTime > GrowthNoticeTime)
            {
                GrowthNoticeTime = fishList[i].growthRestTime / FishFoodSpeed();
            }
        }

        if (GrowthNoticeTime == 0)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Empties dog love and turns the gauge off and on so its enable handlers run again.
    /// </summary>
    public void DogLoveReset()
    {
        UserSave.DogLove = 0;

        dogLoveGaugeUISprite.transform.parent.transform.gameObject.SetActive(false);
        dogLoveGaugeUISprite.transform.parent.transform.gameObject.SetActive(true);
    }

    /// <summary>
    /// With the name cleared and the scene reloaded, Start treats the game as a first run and shows
    /// the tutorial.
    /// </summary>
    public void DogNameReset()
    {
        UserSave.DogName = String.Empty;
        Save();
        Load();
    }

    #region アクアリウム関係の処理
    /// <summary>
    /// SceneChange blocks repeated taps until Awake clears it again. The method advances the
    /// tutorial, saves, starts loading the aquarium scene and logs history type 14 with whether the
    /// aquarium tutorial was running.
    /// </summary>
    public void AquariumButton()
    {
        if (AquariumManager.SceneChange)
        {
            return;
        }
        AquariumManager.SceneChange = true;
        TutorialAquarium.TutorialNext();
        Save();
        LoadingManager.SceneChangeStart("Aquarium");

        if (!DebugMode)
        {
            int tuto = 0;
            if (TutorialAquarium.TutorialAruariumFlg)
            {
                tuto = 1;
            }
            Cross.WebService.Service.InsertCommonHistory(14, Utility.GenerateId, UserSave.DogName, null, 1, tuto, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, Utility.VersionCode);
        }
    }

    /// <summary>
    /// Decides whether a new egg is special. A roll of 0 to 99 at or below sell_prob succeeds, so
    /// sell_prob 30 wins on 31 of 100 rolls.
    /// </summary>
    private int SpecialFishCreateJudge(Fish fish)
    {
        int _special = 0;
        Mst_Aquarium_Fish _aquariumFishMst = MasterSave.LoadSelectAquariumFishMst(fish.kindNumber);
        int _rand = UnityEngine.Random.Range(0, 100);

        if (_rand <= _aquariumFishMst.sell_prob)
        {
            _special = 1;
        }

        // Capacity is the number of saved aquarium fish in use plus the special fish in the tank.
        // Reaching 10 + status_aquarium_max_buy refuses another, and so does not having passed the
        // tutorial.
        int specialCount = 0;
        for (int i = 0, len = UserSave.UserAquariumFishList.Count; i < len; i++)
        {
            if (UserSave.UserAquariumFishList[i] == null)
            {
                continue;
            }
            
            if (UserSave.UserAquariumFishList[i].sheard_flag != -1)
            {
                specialCount++;
            }
        }

        for (int i = 0, len = fishList.Count; i < len; i++)
        {
            if (fishList[i] == null)
            {
                continue;
            }
            
            if (fishList[i].special == 1)
            {
                specialCount++;
            }
        }

        if (specialCount >= 10 + UserSave.NewUser2List[0].status_aquarium_max_buy * 1)
        {
            _special = 0;
        }

        if (UserSave.TutorialAquariumStatus == 0)
        {
            _special = 0;
        }

        // During the aquarium tutorial, the first egg is always special and becomes taFish, and
        // every later egg is normal.
        if (TutorialAquarium.TutorialAruariumFlg)
        {
            if (TutorialAquarium.GenerateCount == 0)
            {
                _special = 1;
                TutorialAquarium.GenerateCount++;
                taFish = fish.gameObject;
            }
            else
            {
                _special = 0;
            }
        }

        return _special;
    }

    /// <summary>
    /// Moves a caught special fish into the first free aquarium slot (sheard_flag -1) and returns
    /// whether one was found. With no free slot, nothing changes. The slot gets a rank, the picture
    /// book and sort counter are updated, the database row is written, and the local timers are
    /// rebuilt.
    /// </summary>
    private bool SpecialFishSetJudge(Fish fish)
    {
        bool userAquariumFishSetFlg = false;

        for (int i = 0, len = UserSave.UserAquariumFishList.Count; i < len; i++)
        {
            if (UserSave.UserAquariumFishList[i] == null)
            {
                continue;
            }
            
            // Once a slot is filled, the other rows are skipped, so one catch fills one slot.
            if (userAquariumFishSetFlg)
            {
                continue;
            }

            if (UserSave.UserAquariumFishList[i].sheard_flag == -1)
            {
                userAquariumFishSetFlg = true;
                UserSave.UserAquariumFishList[i].sheard_flag = 0;

                Mst_Aquarium_Fish _aquariumFishMst = MasterSave.LoadSelectAquariumFishMst(fish.kindNumber);
                int _timeToSell = _aquariumFishMst.sell_time;
                int _cost = 1000;

                int _rank = 4;
                List<int> rareNumberList = new List<int>();
                for (int i2 = 0, len2 = _aquariumFishMst.rank_c; i2 < len2; i2++)
                {
                    rareNumberList.Add(4);
                }

                for (int i3 = 0, len3 = _aquariumFishMst.rank_b; i3 < len3; i3++)
                {
                    rareNumberList.Add(3);
                }

                for (int i4 = 0, len4 = _aquariumFishMst.rank_a; i4 < len4; i4++)
                {
                    rareNumberList.Add(2);
                }

                for (int i5 = 0, len5 = _aquariumFishMst.rank_s; i5 < len5; i5++)
                {
                    rareNumberList.Add(1);
                }

                // Rank tickets come from the master's rank_c, rank_b, rank_a and rank_s counts,
                // with values 4 down to 1. Example: counts 6, 3, 1 and 0 give a 10% chance of rank
                // 2. The tutorial always gives rank 4.
                _rank = rareNumberList[UnityEngine.Random.Range(0, rareNumberList.Count)];

                if (TutorialAquarium.TutorialAruariumFlg)
                {
                    _rank = 4;
                }

                if (MasterSave.ExJudge(fish.kindNumber))
                {
                    UserSave.ExNewFishPictureList[_aquariumFishMst.id - 1].aquarium_count += 1;
                    UserSave.ExNewFishPictureList[_aquariumFishMst.id - 1].int03 += 1;
                    UserSave.SaveExNewFishPicture(UserSave.ExNewFishPictureList[_aquariumFishMst.id - 1]);
                }
                else
                {
                    UserSave.UserNewFishPictureList[_aquariumFishMst.id - 1].aquarium_count += 1;
                    UserSave.UserNewFishPictureList[_aquariumFishMst.id - 1].int03 += 1;
                    UserSave.SaveNewFishPicture(UserSave.UserNewFishPictureList[_aquariumFishMst.id - 1]);
                }

                ExAchieveManager.instance.GetAchieveJudge(0, 0);
                        
                // The sort counter rises by one per fish sent and is flushed to PlayerPrefs
                // straight away. The database row index passed below is i + 1, the free slot's
                // 1-based position.
                UserSave.AquariumSort = UserSave.AquariumSort + 1;
                PlayerPrefs.Save();

                int _x = UnityEngine.Random.Range(-100, 100);
                int _y = UnityEngine.Random.Range(-100, 100);
                UserSave.oRMAccess.UpdateAquariumFish(fish.kindNumber, _x, _y, System.DateTime.Now, _timeToSell, _timeToSell, 0, UserSave.AquariumSort, "1", _rank, _cost, _cost, 0, 0, 0, 0, 5, i + 1);
                UserSave.UserAquariumFishList = UserSave.oRMAccess.GetAquariumFish();
                UserSave.UserAquariumSellList = UserSave.oRMAccess.GetAquariumSell();

                aquariumSendMessage.gameObject.SetActive(false);
                aquariumSendMessage.gameObject.SetActive(true);

                // Rebuilding the local timers adds the new fish to the countdowns.
                AquariumRestFirstJudge();

                if (!DebugMode)
                {
                    //オフラインまで送るかは暗黙の了解で端折る
                    Cross.WebService.Service.InsertCommonHistory(8, Utility.GenerateId, UserSave.DogName, _aquariumFishMst.name_jp, fish.kindNumber, _rank, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, Utility.VersionCode);
                }
            }
        }

        return userAquariumFishSetFlg;
    }

    /// <summary>
    /// Tutorial step that fills empty slots, which also runs the video-prompt check in
    /// EggGenerateButton.
    /// </summary>
    public void AquariumTutotorialButton1()
    {
        EggGenerateButton();
    }

    /// <summary>
    /// Tutorial step that sets every growth timer to -1 like a haste item, without using one up.
    /// </summary>
    public void AquariumTutotorialButton2()
    {
        for (int i = 0, len = fishList.Count; i < len; i++)
        {
            if (fishList[i] == null)
            {
                continue;
            }
            fishList[i].growthRestTime = -1;
        }

        effectItemHaste.gameObject.SetActive(false);
        effectItemHaste.gameObject.SetActive(true);

        AudioManager.Play(Audio.se_new_iem_use);
    }

    /// <summary>
    /// Copies the saved aquarium fish and sale rows into the local lists and subtracts the seconds
    /// since each row's saved time. Rows in use whose time has run out are set to -10 and light the
    /// finish icon, except during the aquarium tutorial.
    /// </summary>
    private void AquariumRestFirstJudge()
    {
        //売ってる魚、売ってない魚
        bool _prepareSuccessFlg = false;

        localAquariumFishList = new List<Tbl_Aquarium_Fish>();

        for (int i = 0, len = UserSave.UserAquariumFishList.Count; i < len; i++)
        {
            if (UserSave.UserAquariumFishList[i] == null)
            {
                continue;
            }
            
            Tbl_Aquarium_Fish aquariumFish = new Tbl_Aquarium_Fish();
            aquariumFish.reset_date_time = UserSave.UserAquariumFishList[i].reset_date_time;
            aquariumFish.time_to_grow2 = UserSave.UserAquariumFishList[i].time_to_grow;
            aquariumFish.sheard_flag = UserSave.UserAquariumFishList[i].sheard_flag;
            localAquariumFishList.Add(aquariumFish);
        }

        //プレイ中止時からの時間に応じて差分を減らす
        for (int i = 0, localLen = localAquariumFishList.Count; i < localLen; i++)
        {
            if (localAquariumFishList[i] == null)
            {
                continue;
            }

            string sellTimeString;
            
            sellTimeString = localAquariumFishList[i].reset_date_time;
            string format = "yyyyMMddHHmmss";
            DateTime saveTime = DateTime.ParseExact(sellTimeString, format, null);

            TimeSpan time = DateTime.Now - saveTime;
            float reduction =  (float)time.TotalSeconds;

            // Example: 300 s to grow, saved 420 s ago, leaves -120, which is then stored as -10.
            // The timestamps must match yyyyMMddHHmmss or ParseExact throws.
            localAquariumFishList[i].time_to_grow2 -= (int)reduction;

            if (localAquariumFishList[i].sheard_flag != -1 && localAquariumFishList[i].time_to_grow2 <= 0)
            {
                localAquariumFishList[i].time_to_grow2 = -10;
                _prepareSuccessFlg = true;
            }
        }

        // The sale rows are rebuilt with the same rule, keyed on update_time and status.
        localAquariumSellList = new List<Tbl_Aquarium_Sell>();

        for (int i = 0, len = UserSave.UserAquariumSellList.Count; i < len; i++)
        {
            if (UserSave.UserAquariumSellList[i] == null)
            {
                continue;
            }
            
            Tbl_Aquarium_Sell aquariumSell = new Tbl_Aquarium_Sell();
            aquariumSell.update_time = UserSave.UserAquariumSellList[i].update_time;
            aquariumSell.time_to_sell2 = UserSave.UserAquariumSellList[i].time_to_sell;
            aquariumSell.status = UserSave.UserAquariumSellList[i].status;
            localAquariumSellList.Add(aquariumSell);
        }

        //プレイ中止時からの時間に応じて差分を減らす
        for (int i = 0, localLen = localAquariumSellList.Count; i < localLen; i++)
        {
            if (localAquariumSellList[i] == null)
            {
                continue;
            }

            string sellTimeString;

            sellTimeString = localAquariumSellList[i].update_time;
            string format = "yyyyMMddHHmmss";
            DateTime saveTime = DateTime.ParseExact(sellTimeString, format, null);

            TimeSpan time = DateTime.Now - saveTime;
            float reduction =  (float)time.TotalSeconds;

            localAquariumSellList[i].time_to_sell2 -= (int)reduction;

            if (localAquariumSellList[i].status != -1 && localAquariumSellList[i].time_to_sell2 <= 0)
            {
                localAquariumSellList[i].time_to_sell2 = -10;
                _prepareSuccessFlg = true;
            }
        }

        if (!TutorialAquarium.TutorialAruariumFlg)
        {
            if (_prepareSuccessFlg)
            {
                aquariumFinishIcon.gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Continues the countdowns every frame. In the frame where an accumulator would pass one
    /// second, every local timer of that list loses 1 and the accumulator returns to 0; at 60 fps
    /// that is once every 61 frames. Finished rows are held at -10 and relight the finish icon,
    /// except during the aquarium tutorial.
    /// </summary>
    private void AquariumRestCheck()
    {
        bool _prepareSuccessFlg = false;
        for (int i = 0, localLen = localAquariumFishList.Count; i < localLen; i++)
        {
            if (localAquariumFishList[i] == null)
            {
                continue;
            }
            
            // The test adds this frame's time before the accumulator is updated below, so every
            // row of the list sees the same decision.
            if (aquariumTimeSeconds + Time.deltaTime > 1f)
            {
                localAquariumFishList[i].time_to_grow2 -= 1;
			}

            if (localAquariumFishList[i].sheard_flag != -1 && localAquariumFishList[i].time_to_grow2 <= 0)
            {
                localAquariumFishList[i].time_to_grow2 = -10;
                _prepareSuccessFlg = true;
            }
        }

        aquariumTimeSeconds += Time.deltaTime;

        if (aquariumTimeSeconds > 1f)
        {
            aquariumTimeSeconds = 0;
        }

        for (int i = 0, localLen = localAquariumSellList.Count; i < localLen; i++)
        {
            if (localAquariumSellList[i] == null)
            {
                continue;
            }
            
            if (sellTimeSeconds + Time.deltaTime > 1f)
            {
                localAquariumSellList[i].time_to_sell2 -= 1;
			}

            if (localAquariumSellList[i].status != -1 && localAquariumSellList[i].time_to_sell2 <= 0)
            {
                localAquariumSellList[i].time_to_sell2 = -10;
                _prepareSuccessFlg = true;
            }
        }

        sellTimeSeconds += Time.deltaTime;

        if (sellTimeSeconds > 1f)
        {
            sellTimeSeconds = 0;
        }

        if (!TutorialAquarium.TutorialAruariumFlg)
        {
            if (_prepareSuccessFlg)
            {
                aquariumFinishIcon.gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Stores in AquariumManager.AquaiumFishNoticeTime the largest remaining grow time among
    /// aquarium fish in use. -100 stands for none, because finished rows sit at -10 and still
    /// count.
    /// </summary>
    public bool AquariumFishGrowthNotificationTimeCheck()
    {
        AquariumManager.AquaiumFishNoticeTime = -100f;

        for (int i = 0, localLen = localAquariumFishList.Count; i < localLen; i++)
        {
            if (localAquariumFishList[i] == null)
            {
                continue;
            }
            
            if (localAquariumFishList[i].sheard_flag == -1)
            {
                continue;
            }

            if (localAquariumFishList[i].time_to_grow2 > AquariumManager.AquaiumFishNoticeTime)
            {
                AquariumManager.AquaiumFishNoticeTime = localAquariumFishList[i].time_to_grow2;
            }
        }

        if (AquariumManager.AquaiumFishNoticeTime == -100f)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Does the same for the sale rows, skipping status -1, with the same -100 value for none.
    /// </summary>
    public bool AquariumSellGrowthNotificationTimeCheck()
    {
        AquariumManager.AquaiumSellNoticeTime = -100f;

        for (int i = 0, localLen = localAquariumSellList.Count; i < localLen; i++)
        {
            if (localAquariumSellList[i] == null)
            {
                continue;
            }
            
            if (localAquariumSellList[i].status == -1)
            {
                continue;
            }
            
            if (localAquariumSellList[i].time_to_sell2 > AquariumManager.AquaiumSellNoticeTime)
            {
                AquariumManager.AquaiumSellNoticeTime = localAquariumSellList[i].time_to_sell2;
            }
        }

        if (AquariumManager.AquaiumSellNoticeTime == -100f)
        {
            return false;
        }
        return true;
    }
    #endregion

    #region 固有装飾関係の処理
    /// <summary>
    /// Recreates every category 30 item whose item_param01 is 1 at its saved position. Item ids
    /// from 3000 map to types from 1.
    /// </summary>
    private void ExDecorationInitialize()
    {
        List<Tbl_User_Items> itemsList = new List<Tbl_User_Items>();

        for (int i = 0, len = UserSave.UserItemsList.Count; i < len; i++)
        {
            if (UserSave.UserItemsList[i] == null)
            {
                continue;
            }
            
            if (UserSave.UserItemsList[i].category_id == 30 && UserSave.UserItemsList[i].item_param01 == 1)
            {
                ExDecorationItemGenerate((UserSave.UserItemsList[i].item_id - 3000 + 1), UserSave.UserItemsList[i].position_x, UserSave.UserItemsList[i].position_y);
            }
        }
    }

    /// <summary>
    /// Clones the Ex template under its parent with sprite "decoration_ex_" + type. A clone that
    /// fails LimitJudge moves to the origin.
    /// </summary>
    private void ExDecorationItemGenerate(int type, int posX, int posY)
    {
        ExDecorationItem exDecorationItem = Instantiate(exDecorationItemOriginal) as ExDecorationItem;
        exDecorationItem.transform.SetParent(exDecorationItemOriginal.transform.parent);
        exDecorationItem.transform.localScale = exDecorationItemOriginal.transform.localScale;
        exDecorationItem.transform.localPosition = new Vector3(posX, posY, exDecorationItemOriginal.transform.localPosition.z);
        exDecorationItem.gameObject.SetActive(true);
        exDecorationItem.type = type;
        exDecorationItem.uiSprite.spriteName = "decoration_ex_" + type;
        exDecorationItemList.Add(exDecorationItem);

        if (!exDecorationItem.LimitJudge())
        {
            exDecorationItem.transform.localPosition = new Vector3(0, 0, exDecorationItemOriginal.transform.localPosition.z);
        }
    }

    /// <summary>
    /// GenerateKindEx counts only active Ex decorations, so showing or hiding one here changes the
    /// odds of Ex fish at the next hatch.
    /// </summary>
    public void ExDecorationItemOn(int type)
    {
        int decorationCount = 0;
        for (int i = 0, len = exDecorationItemList.Count; i < len; i++)
        {
            if (exDecorationItemList[i] == null)
            {
                continue;
            }
            
            if (exDecorationItemList[i].type == type)
            {
                exDecorationItemList[i].gameObject.SetActive(true);
                decorationCount++;
            }
        }

        if (decorationCount == 0)
        {
            ExDecorationItemGenerate(type, 0, 0);
        }
    }

    public void ExDecorationItemOff(int type)
    {
        for (int i = 0, len = exDecorationItemList.Count; i < len; i++)
        {
            if (exDecorationItemList[i] == null)
            {
                continue;
            }
            
            if (exDecorationItemList[i].type == type)
            {
                exDecorationItemList[i].gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Picks an Ex decoration for dragging with the same 0.2 s hold delay as normal decorations.
    /// </summary>
    public void ExDecorationItemTap(ExDecorationItem di)
    {
        exDecorationItemMoving = di;
        exDecorationFlg = true;
        exDecorationTimer = 0.2f;
    }

    /// <summary>
    /// The same drag handling as DecorationItemMoving, using the Ex fields.
    /// </summary>
    private void ExDecorationItemMoving()
    {
        if (exDecorationItemMoving == null)
        {
            return;
        }

        if (exDecorationTimer < 0 && exDecorationFlg && exDecorationItemMoving != null)
        {
            exDecorationItemMoving.uiSprite.color = new Color(1f, 1f, 1f, 0.5f);
        }
        else
        {
            exDecorationItemMoving.uiSprite.color = Color.white;
        }

        if (!exDecorationFlg)
        {
            return;
        }

        exDecorationTimer -= Time.deltaTime;

        if (exDecorationTimer < 0)
        {
            Vector3 _v =  Input.mousePosition;
            _v.z = 7;
            Vector3 _screen = cam.ScreenToWorldPoint(_v);
            mousePos = new Vector3(_screen.x, _screen.y, _screen.z);
            exDecorationItemMoving.transform.position = new Vector3(mousePos.x, mousePos.y, exDecorationItemMoving.transform.position.z);
        }

        if (Input.GetMouseButtonUp(0))
        {
            exDecorationFlg = false;
        }
    }

    /// <summary>
    /// Stores the position under item id 3000 + type - 1, the reverse of the mapping in
    /// ExDecorationInitialize.
    /// </summary>
    public void ExDecorationItemRelease(ExDecorationItem dItem)
    {
        UserSave.UpdateItemUseOn(30, (3000 + dItem.type - 1), (int)dItem.transform.localPosition.x, (int)dItem.transform.localPosition.y);
    }
    #endregion

    //図鑑開いた処理
    public void PictureBookOpen()
    {
        // The intro icon shows on the first picture book opening only, and the flag is flushed at
        // once.
        if (UserSave.PictureBookFirstOpen == 0)
        {
            pictureBookFirstOpenIcon.gameObject.SetActive(true);
            UserSave.PictureBookFirstOpen = 1;
            PlayerPrefs.Save();
        }
    }

    /// <summary>
    /// The same slot purchase as GetGift's FishPlus branch, refused once StatusFishMaxBuy reaches
    /// 3.
    /// </summary>
    public void TestFishPlusBuy()
    {
        if (UserSave.StatusFishMaxBuy > 2)
        {
            return;
        }

            UserSave.StatusFishMaxBuy++;

            for (int i = 15 + (UserSave.StatusFishMaxBuy - 1) * 3, len = 15 + UserSave.StatusFishMaxBuy * 3; i < len; i++)
            {
                UserSave.oRMAccess.InsertUserSheep(i);
            }

            UserSave.UserSheepList = UserSave.oRMAccess.GetUserSheep();

            FishAddGenerateFlg = true;

    }

    /// <summary>
    /// Hands every fish to UserSave.TakeoverFish in the current fishList order.
    /// </summary>
    public void TakeoverFish()
    {
        for (int i = 0, len = fishList.Count; i < len; i++)
        {
            if (fishList[i] == null)
            {
                continue;
            }
            
            UserSave.TakeoverFish(fishList[i]);
        }
    }

    #region ヘルプ関連

    /// <summary>
    /// The dialog opens only while the value is 0, and the change is flushed before it opens.
    /// </summary>
    public void SlideHelpJudgeButton()
    {
        //なでなでヘルプ解説
        if (SlideHelp == 0)
        {
            SlideHelp = 1;
            PlayerPrefs.Save();
            slideHelpDialog.gameObject.SetActive(true);
        }
    }
    public void DiamondHelpJudgeButton()
    {
        //ダイヤモンドヘルプ解説
        if (DiamondHelp == 0)
        {
            DiamondHelp = 1;
            PlayerPrefs.Save();
            diamondHelpDialog.gameObject.SetActive(true);
        }
    }

    #endregion

    #region 金魚枠拡張セール
    //金魚ボタンセール用
    public void OutItemShopFishBuy()
    {
        // The 0.01 s wait moves the board check past the current frame.
        StartCoroutine( OutItemShopFishBuyIE(0.01f));
    }

    /// <summary>
    /// Shows the slot sale board while purchases remain. At 3 purchases it hides the board and
    /// resets the scroll view.
    /// </summary>
    IEnumerator OutItemShopFishBuyIE(float wait)
    {
        yield return new WaitForSeconds(wait);

        if (UserSave.StatusFishMaxBuy < 3)
        {
            fishBuyBoard.SetActive(true);
        }
        else
        {
            fishBuyBoard.SetActive(false);
            fishBuyBoardScrollView.ResetPosition();
        }
    }

    public void InitChartboostStaticInterstitial()
    {
    }

    public void ShowChartboostStaticInterstitialButton()
    {
    }

    void ChartBoostInterstitialOpenAction()
    {
    }

    void ChartBoostInterstitialCloseAction()
    {
    }
    #endregion

    /// <summary>
    /// int02 is the stock that ElementType.Diamond gifts add to.
    /// </summary>
    public void DebugDiamondPlus()
    {
        UserSave.NewUser2List[0].int02 += 100; 
    }

    /// <summary>
    /// Values follow declaration order from 0 (None 0, Coin 1 ... Diamond 13) and arrive in GetGift
    /// as plain ints. Inserting or reordering members changes what existing gift ids grant.
    /// </summary>
    public enum ElementType
    {
        None,
        Coin,
        ItemHasteGrowth,
        ItemSuperGrowth,
        ItemFeverGrowth,
        ItemDogsBone,
        FishPlus,
        Special,
        ItemGrowthThree,
        ItemRareFeverGrowth,
        ItemHighQualityGrowth,
        Asset1,
        Asset2,
        Diamond,
    }

    /// <summary>
    /// GetGift grants only for Item, which is 1.
    /// </summary>
    public enum PresetType
    {
        None,
        Item,
        Fish,
    }
}
