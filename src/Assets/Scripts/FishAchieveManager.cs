/*
 * Holds the achievement tables, tracks progress against them, lists the achievements as UI cards,
 * and grants rewards when a target is reached. The static Initialize builds a reward table for
 * each achievement type in QUEST_List and must run before anything indexes it. On enable,
 * GenerateAchieveItem pairs each saved UserSave.UserAchieveList entry with its table row, then
 * stacks unfinished cards above finished ones. GetAchieveJudge is the per-event check: it compares
 * the current counter from NowNum with the next row's target, and on success saves the new stage,
 * adds the reward, shows a popup, and may log the grant to the web service.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Each saved achievement keeps its progress as is_clear, the count of stages already cleared,
/// which is used as a zero-based index into its table of stages.
/// </summary>
public class FishAchieveManager : MonoBehaviour {
    /// <summary>
    /// The type ids 0 to 5 are also positions in QUEST_List, and stored type_id values are compared
    /// against them.
    /// </summary>
    public const int QUEST_DOG_NADE = 0; //番犬をなでる.
    public const int QUEST_WOLF_REPULSE = 1; //ノラネコを追い払う.
    public const int QUEST_WOOL_SHEAR = 2; //赤きんぎょをすくう.
    public const int QUEST_WOOL_KEEP = 3; //～飼育数.
    public const int QUEST_WOOL_SHEAR_ALL = 4; //金魚をすくう.
    public const int QUEST_DOG_ESA = 5; //番犬に餌をあげる.
    /// <summary>
    /// QUEST_ITEM_USE and QUEST_ITEM_BUY are never used alone as QUEST_List indexes; a sub-index
    /// picks one of the three lists for each, starting at position 6.
    /// </summary>
    public const int QUEST_ITEM_USE = 6; //アイテム消費.
    public const int QUEST_ITEM_BUY = 7; //アイテムを購入.

    /// <summary>
    /// PlayerPrefs keys for the two counters kept only by this class and for the one-time
    /// carry-over flag.
    /// </summary>
    private const string AchieveRepulseSave = "AchieveRepulseSave";
    private const string AchieveDogFoodSave = "AchieveDogFoodSave";
    private const string TakeOverAchieveSave = "TakeOverAchieveSave";

    [SerializeField]
    private GoldFishManager goldFishManager;
    [SerializeField]
    private FishAchieve fishAchieve;
    [SerializeField]
    private List<Sprite> giftSpriteList;
    [SerializeField]
    private GameObject achieveGetDialog;
    [SerializeField]
    private UILabel achieveGetTitleUILabel;
    [SerializeField]
    private UISprite achieveGetItemUISprite;
    [SerializeField]
    private UILabel achieveGetNumUILabel;

    /// <summary>
    /// The card lists are rebuilt on each enable; fishAchieveAllList holds the displayed cards so
    /// the next rebuild can destroy them.
    /// </summary>
    private List<FishAchieve> fishAchieveAllList;
    private List<FishAchieve> fishAchieveClearList;
    private List<FishAchieve> fishAchieveNowList;

    [SerializeField]
    private List<GameObject> otherDialogList;

    #region 各アチーブメントの大筋の構造の記述

    /// <summary>
    /// One stage of an achievement: the target count in times, and the reward kind and amount paid
    /// when that target is reached.
    /// </summary>
    public class Dach{
        public int achieveType = 0;
        public int times = 0;
        public GiftType giftType;

        public int giftNum = 1;
        public Dach(int achieveType, int times, GiftType giftType, int giftNum) {
            this.achieveType = achieveType;
            this.times = times;
            this.giftType = giftType;
            this.giftNum = giftNum;
        }
    }
    /// <summary>
    /// The numeric values also index giftSpriteList, so the sprite list must follow this enum order
    /// (Diamond is 6, so it needs at least seven sprites); SHEEP appears in no table.
    /// </summary>
    public enum GiftType {
        COIN,
        MEDICINE_SOKU,
        MEDICINE_CHOU,
        MEDICINE_FEVER,
        MEDICINE_HONE,
        SHEEP,
        Diamond,
    }

    /// <summary>
    /// These start empty, so Initialize must run before any lookup, or indexing QUEST_List throws.
    /// </summary>
    public static List<Dach> QUEST_DOG_NADE_List = new List<Dach>(); //番犬をなでる.
    public static List<Dach> QUEST_WOLF_REPULSE_List = new List<Dach>(); //ノラネコを追い払う.
    public static List<Dach> QUEST_WOOL_SHEAR_List = new List<Dach>(); //赤きんぎょをすくう.
    public static List<Dach> QUEST_WOOL_KEEP_List = new List<Dach>();
    public static List<Dach> QUEST_WOOL_SHEAR_ALL_List = new List<Dach>(); //金魚をすくう.
    public static List<Dach> QUEST_DOG_ESA_List = new List<Dach>(); //番犬に餌をあげる.
    public static List<Dach> QUEST_ITEM_USE1_List = new List<Dach>(); //即成長剤を使く.
    public static List<Dach> QUEST_ITEM_USE2_List = new List<Dach>(); //超成長を使く.
    public static List<Dach> QUEST_ITEM_USE3_List = new List<Dach>(); //フィーバー成長を使く.
    public static List<Dach> QUEST_ITEM_BUY1_List = new List<Dach>(); //犬小屋を購入.
    public static List<Dach> QUEST_ITEM_BUY2_List = new List<Dach>(); //浄水器を購入.
    public static List<Dach> QUEST_ITEM_BUY3_List = new List<Dach>(); //ポンプを購入.

    /// <summary>
    /// The order of Adds in Initialize sets the index of each list: 0 to 5 match the type
    /// constants, 6 to 8 are the three use lists and 9 to 11 the three buy lists.
    /// </summary>
    public static List<List<Dach>> QUEST_List = new List<List<Dach>>();
    
    /// <summary>
    /// Replaces every list with a new one before filling it, so a repeat call rebuilds the tables
    /// rather than appending duplicate rows.
    /// </summary>
    public static void Initialize() {
        //初期化.
        QUEST_DOG_NADE_List = new List<Dach>();
        QUEST_WOLF_REPULSE_List = new List<Dach>();
        QUEST_WOOL_SHEAR_List = new List<Dach>();
        QUEST_WOOL_KEEP_List = new List<Dach>();
        QUEST_WOOL_SHEAR_ALL_List = new List<Dach>();
        QUEST_DOG_ESA_List = new List<Dach>();
        QUEST_ITEM_USE1_List = new List<Dach>();
        QUEST_ITEM_USE2_List = new List<Dach>();
        QUEST_ITEM_USE3_List = new List<Dach>();
        QUEST_ITEM_BUY1_List = new List<Dach>();
        QUEST_ITEM_BUY2_List = new List<Dach>();
        QUEST_ITEM_BUY3_List = new List<Dach>();

        QUEST_List = new List<List<Dach>>();

        // Rows are ordered by rising target, because stage n is simply row n; for example, with
        // is_clear 3 the next target is 100 pets, paid with one bone.
        QUEST_DOG_NADE_List.Add(new Dach(QUEST_DOG_NADE, 5, GiftType.COIN, 200)); //0
        QUEST_DOG_NADE_List.Add(new Dach(QUEST_DOG_NADE, 10, GiftType.COIN, 200));
        QUEST_DOG_NADE_List.Add(new Dach(QUEST_DOG_NADE, 30, GiftType.COIN, 200));
        QUEST_DOG_NADE_List.Add(new Dach(QUEST_DOG_NADE, 100, GiftType.MEDICINE_HONE, 1));
        QUEST_DOG_NADE_List.Add(new Dach(QUEST_DOG_NADE, 300, GiftType.Diamond, 1));
        QUEST_DOG_NADE_List.Add(new Dach(QUEST_DOG_NADE, 500, GiftType.Diamond, 2));
        QUEST_DOG_NADE_List.Add(new Dach(QUEST_DOG_NADE, 1000, GiftType.Diamond, 3));
        QUEST_DOG_NADE_List.Add(new Dach(QUEST_DOG_NADE, 1500, GiftType.MEDICINE_SOKU, 1));
        QUEST_DOG_NADE_List.Add(new Dach(QUEST_DOG_NADE, 3000, GiftType.Diamond, 5));
        QUEST_DOG_NADE_List.Add(new Dach(QUEST_DOG_NADE, 5000, GiftType.Diamond, 5));
        QUEST_DOG_NADE_List.Add(new Dach(QUEST_DOG_NADE, 7500, GiftType.Diamond, 5));
        QUEST_DOG_NADE_List.Add(new Dach(QUEST_DOG_NADE, 10000, GiftType.MEDICINE_CHOU, 1));
        QUEST_DOG_NADE_List.Add(new Dach(QUEST_DOG_NADE, 15000, GiftType.Diamond, 5));
        QUEST_DOG_NADE_List.Add(new Dach(QUEST_DOG_NADE, 25000, GiftType.MEDICINE_FEVER, 1));
        QUEST_DOG_NADE_List.Add(new Dach(QUEST_DOG_NADE, 40000, GiftType.MEDICINE_HONE, 1));
        QUEST_DOG_NADE_List.Add(new Dach(QUEST_DOG_NADE, 60000, GiftType.Diamond, 5));
        QUEST_DOG_NADE_List.Add(new Dach(QUEST_DOG_NADE, 85000, GiftType.MEDICINE_SOKU, 1));
        QUEST_DOG_NADE_List.Add(new Dach(QUEST_DOG_NADE, 115000, GiftType.Diamond, 10));
        QUEST_DOG_NADE_List.Add(new Dach(QUEST_DOG_NADE, 150000, GiftType.MEDICINE_FEVER, 1));
        QUEST_DOG_NADE_List.Add(new Dach(QUEST_DOG_NADE, 200000, GiftType.MEDICINE_HONE, 1));
        QUEST_DOG_NADE_List.Add(new Dach(QUEST_DOG_NADE, 250000, GiftType.MEDICINE_SOKU, 1));
        QUEST_DOG_NADE_List.Add(new Dach(QUEST_DOG_NADE, 300000, GiftType.MEDICINE_CHOU, 1));
        QUEST_DOG_NADE_List.Add(new Dach(QUEST_DOG_NADE, 350000, GiftType.Diamond, 10));
        QUEST_DOG_NADE_List.Add(new Dach(QUEST_DOG_NADE, 400000, GiftType.MEDICINE_HONE, 1));
        QUEST_DOG_NADE_List.Add(new Dach(QUEST_DOG_NADE, 450000, GiftType.Diamond, 10));
        QUEST_DOG_NADE_List.Add(new Dach(QUEST_DOG_NADE, 500000, GiftType.MEDICINE_CHOU, 1));
        QUEST_DOG_NADE_List.Add(new Dach(QUEST_DOG_NADE, 550000, GiftType.MEDICINE_FEVER, 1));
        QUEST_DOG_NADE_List.Add(new Dach(QUEST_DOG_NADE, 600000, GiftType.Diamond, 10));
        QUEST_DOG_NADE_List.Add(new Dach(QUEST_DOG_NADE, 650000, GiftType.MEDICINE_SOKU, 1));
        QUEST_DOG_NADE_List.Add(new Dach(QUEST_DOG_NADE, 700000, GiftType.Diamond, 10));
        QUEST_DOG_NADE_List.Add(new Dach(QUEST_DOG_NADE, 750000, GiftType.Diamond, 15));
        QUEST_DOG_NADE_List.Add(new Dach(QUEST_DOG_NADE, 800000, GiftType.Diamond, 15));
        QUEST_DOG_NADE_List.Add(new Dach(QUEST_DOG_NADE, 850000, GiftType.Diamond, 15));
        QUEST_DOG_NADE_List.Add(new Dach(QUEST_DOG_NADE, 900000, GiftType.Diamond, 20));
        QUEST_DOG_NADE_List.Add(new Dach(QUEST_DOG_NADE, 950000, GiftType.Diamond, 20));
        QUEST_DOG_NADE_List.Add(new Dach(QUEST_DOG_NADE, 1000000, GiftType.Diamond, 20));

        // Targets here are compared against the sum of sheard_count over all entries of
        // UserSave.UserWoolList (see NowNum).
        QUEST_WOOL_SHEAR_ALL_List.Add(new Dach(QUEST_WOOL_SHEAR_ALL, 10, GiftType.COIN, 100));
        QUEST_WOOL_SHEAR_ALL_List.Add(new Dach(QUEST_WOOL_SHEAR_ALL, 20, GiftType.COIN, 200));
        QUEST_WOOL_SHEAR_ALL_List.Add(new Dach(QUEST_WOOL_SHEAR_ALL, 50, GiftType.COIN, 200));
        QUEST_WOOL_SHEAR_ALL_List.Add(new Dach(QUEST_WOOL_SHEAR_ALL, 100, GiftType.Diamond, 1));
        QUEST_WOOL_SHEAR_ALL_List.Add(new Dach(QUEST_WOOL_SHEAR_ALL, 300, GiftType.MEDICINE_SOKU, 1));
        QUEST_WOOL_SHEAR_ALL_List.Add(new Dach(QUEST_WOOL_SHEAR_ALL, 600, GiftType.MEDICINE_CHOU, 1));
        QUEST_WOOL_SHEAR_ALL_List.Add(new Dach(QUEST_WOOL_SHEAR_ALL, 1000, GiftType.Diamond, 3));
        QUEST_WOOL_SHEAR_ALL_List.Add(new Dach(QUEST_WOOL_SHEAR_ALL, 1500, GiftType.Diamond, 3));
        QUEST_WOOL_SHEAR_ALL_List.Add(new Dach(QUEST_WOOL_SHEAR_ALL, 2000, GiftType.Diamond, 3));
        QUEST_WOOL_SHEAR_ALL_List.Add(new Dach(QUEST_WOOL_SHEAR_ALL, 2500, GiftType.MEDICINE_CHOU, 1));
        QUEST_WOOL_SHEAR_ALL_List.Add(new Dach(QUEST_WOOL_SHEAR_ALL, 3000, GiftType.MEDICINE_FEVER, 1));
        QUEST_WOOL_SHEAR_ALL_List.Add(new Dach(QUEST_WOOL_SHEAR_ALL, 3500, GiftType.MEDICINE_HONE, 1));
        QUEST_WOOL_SHEAR_ALL_List.Add(new Dach(QUEST_WOOL_SHEAR_ALL, 4000, GiftType.Diamond, 5));
        QUEST_WOOL_SHEAR_ALL_List.Add(new Dach(QUEST_WOOL_SHEAR_ALL, 5000, GiftType.MEDICINE_SOKU, 1));
        QUEST_WOOL_SHEAR_ALL_List.Add(new Dach(QUEST_WOOL_SHEAR_ALL, 6000, GiftType.Diamond, 5));
        QUEST_WOOL_SHEAR_ALL_List.Add(new Dach(QUEST_WOOL_SHEAR_ALL, 7000, GiftType.MEDICINE_HONE, 1));
        QUEST_WOOL_SHEAR_ALL_List.Add(new Dach(QUEST_WOOL_SHEAR_ALL, 8000, GiftType.Diamond, 5));
        QUEST_WOOL_SHEAR_ALL_List.Add(new Dach(QUEST_WOOL_SHEAR_ALL, 9000, GiftType.MEDICINE_SOKU, 1));
        QUEST_WOOL_SHEAR_ALL_List.Add(new Dach(QUEST_WOOL_SHEAR_ALL, 10000, GiftType.MEDICINE_CHOU, 1));
        QUEST_WOOL_SHEAR_ALL_List.Add(new Dach(QUEST_WOOL_SHEAR_ALL, 15000, GiftType.Diamond, 5));
        QUEST_WOOL_SHEAR_ALL_List.Add(new Dach(QUEST_WOOL_SHEAR_ALL, 18000, GiftType.Diamond, 5));
        QUEST_WOOL_SHEAR_ALL_List.Add(new Dach(QUEST_WOOL_SHEAR_ALL, 21000, GiftType.MEDICINE_SOKU, 1));
        QUEST_WOOL_SHEAR_ALL_List.Add(new Dach(QUEST_WOOL_SHEAR_ALL, 24000, GiftType.MEDICINE_CHOU, 1));
        QUEST_WOOL_SHEAR_ALL_List.Add(new Dach(QUEST_WOOL_SHEAR_ALL, 27000, GiftType.Diamond, 5));
        QUEST_WOOL_SHEAR_ALL_List.Add(new Dach(QUEST_WOOL_SHEAR_ALL, 30000, GiftType.Diamond, 10));
        QUEST_WOOL_SHEAR_ALL_List.Add(new Dach(QUEST_WOOL_SHEAR_ALL, 33000, GiftType.Diamond, 10));
        QUEST_WOOL_SHEAR_ALL_List.Add(new Dach(QUEST_WOOL_SHEAR_ALL, 36000, GiftType.Diamond, 10));
        QUEST_WOOL_SHEAR_ALL_List.Add(new Dach(QUEST_WOOL_SHEAR_ALL, 39000, GiftType.MEDICINE_FEVER, 1));
        QUEST_WOOL_SHEAR_ALL_List.Add(new Dach(QUEST_WOOL_SHEAR_ALL, 42000, GiftType.MEDICINE_HONE, 1));
        QUEST_WOOL_SHEAR_ALL_List.Add(new Dach(QUEST_WOOL_SHEAR_ALL, 45000, GiftType.Diamond, 10));
        QUEST_WOOL_SHEAR_ALL_List.Add(new Dach(QUEST_WOOL_SHEAR_ALL, 48000, GiftType.MEDICINE_CHOU, 1));
        QUEST_WOOL_SHEAR_ALL_List.Add(new Dach(QUEST_WOOL_SHEAR_ALL, 51000, GiftType.Diamond, 10));
        QUEST_WOOL_SHEAR_ALL_List.Add(new Dach(QUEST_WOOL_SHEAR_ALL, 54000, GiftType.MEDICINE_HONE, 1));
        QUEST_WOOL_SHEAR_ALL_List.Add(new Dach(QUEST_WOOL_SHEAR_ALL, 57000, GiftType.Diamond, 10));
        QUEST_WOOL_SHEAR_ALL_List.Add(new Dach(QUEST_WOOL_SHEAR_ALL, 60000, GiftType.MEDICINE_CHOU, 1));
        QUEST_WOOL_SHEAR_ALL_List.Add(new Dach(QUEST_WOOL_SHEAR_ALL, 63000, GiftType.MEDICINE_FEVER, 1));

        // Progress for this type comes from the AchieveRepulse PlayerPrefs counter rather than
        // from UserSave.
        QUEST_WOLF_REPULSE_List.Add(new Dach(QUEST_WOLF_REPULSE, 10, GiftType.COIN, 100));
        QUEST_WOLF_REPULSE_List.Add(new Dach(QUEST_WOLF_REPULSE, 20, GiftType.COIN, 200));
        QUEST_WOLF_REPULSE_List.Add(new Dach(QUEST_WOLF_REPULSE, 50, GiftType.COIN, 300));
        QUEST_WOLF_REPULSE_List.Add(new Dach(QUEST_WOLF_REPULSE, 80, GiftType.Diamond, 1));
        QUEST_WOLF_REPULSE_List.Add(new Dach(QUEST_WOLF_REPULSE, 150, GiftType.Diamond, 3));
        QUEST_WOLF_REPULSE_List.Add(new Dach(QUEST_WOLF_REPULSE, 300, GiftType.Diamond, 3));
        QUEST_WOLF_REPULSE_List.Add(new Dach(QUEST_WOLF_REPULSE, 500, GiftType.Diamond, 5));
        QUEST_WOLF_REPULSE_List.Add(new Dach(QUEST_WOLF_REPULSE, 1000, GiftType.MEDICINE_SOKU, 1));
        QUEST_WOLF_REPULSE_List.Add(new Dach(QUEST_WOLF_REPULSE, 2000, GiftType.MEDICINE_CHOU, 1));
        QUEST_WOLF_REPULSE_List.Add(new Dach(QUEST_WOLF_REPULSE, 3500, GiftType.Diamond, 5));
        QUEST_WOLF_REPULSE_List.Add(new Dach(QUEST_WOLF_REPULSE, 5000, GiftType.Diamond, 10));
        QUEST_WOLF_REPULSE_List.Add(new Dach(QUEST_WOLF_REPULSE, 7000, GiftType.MEDICINE_SOKU, 1));
        QUEST_WOLF_REPULSE_List.Add(new Dach(QUEST_WOLF_REPULSE, 10000, GiftType.MEDICINE_CHOU, 1));
        QUEST_WOLF_REPULSE_List.Add(new Dach(QUEST_WOLF_REPULSE, 15000, GiftType.Diamond, 20));
        QUEST_WOLF_REPULSE_List.Add(new Dach(QUEST_WOLF_REPULSE, 30000, GiftType.Diamond, 20));
        QUEST_WOLF_REPULSE_List.Add(new Dach(QUEST_WOLF_REPULSE, 50000, GiftType.Diamond, 20));

        // Progress for this type comes from the AchieveDogFood PlayerPrefs counter.
        QUEST_DOG_ESA_List.Add(new Dach(QUEST_DOG_ESA, 3, GiftType.COIN, 100));
        QUEST_DOG_ESA_List.Add(new Dach(QUEST_DOG_ESA, 10, GiftType.Diamond, 1));
        QUEST_DOG_ESA_List.Add(new Dach(QUEST_DOG_ESA, 30, GiftType.COIN, 200));
        QUEST_DOG_ESA_List.Add(new Dach(QUEST_DOG_ESA, 50, GiftType.COIN, 200));
        QUEST_DOG_ESA_List.Add(new Dach(QUEST_DOG_ESA, 100, GiftType.Diamond, 1));
        QUEST_DOG_ESA_List.Add(new Dach(QUEST_DOG_ESA, 300, GiftType.COIN, 500));
        QUEST_DOG_ESA_List.Add(new Dach(QUEST_DOG_ESA, 500, GiftType.Diamond, 3));
        QUEST_DOG_ESA_List.Add(new Dach(QUEST_DOG_ESA, 1200, GiftType.MEDICINE_SOKU, 1));
        QUEST_DOG_ESA_List.Add(new Dach(QUEST_DOG_ESA, 2000, GiftType.MEDICINE_CHOU, 1));
        QUEST_DOG_ESA_List.Add(new Dach(QUEST_DOG_ESA, 3000, GiftType.Diamond, 5));
        QUEST_DOG_ESA_List.Add(new Dach(QUEST_DOG_ESA, 5000, GiftType.Diamond, 5));
        QUEST_DOG_ESA_List.Add(new Dach(QUEST_DOG_ESA, 7500, GiftType.MEDICINE_SOKU, 1));
        QUEST_DOG_ESA_List.Add(new Dach(QUEST_DOG_ESA, 10000, GiftType.MEDICINE_CHOU, 1));
        QUEST_DOG_ESA_List.Add(new Dach(QUEST_DOG_ESA, 15000, GiftType.Diamond, 5));
        QUEST_DOG_ESA_List.Add(new Dach(QUEST_DOG_ESA, 30000, GiftType.Diamond, 10));
        QUEST_DOG_ESA_List.Add(new Dach(QUEST_DOG_ESA, 50000, GiftType.Diamond, 10));

        // Compared against the sheard_count of the UserWoolList entry whose _id is 1.
        QUEST_WOOL_SHEAR_List.Add(new Dach(QUEST_WOOL_SHEAR, 15, GiftType.Diamond, 1));
        QUEST_WOOL_SHEAR_List.Add(new Dach(QUEST_WOOL_SHEAR, 30, GiftType.COIN, 30));
        QUEST_WOOL_SHEAR_List.Add(new Dach(QUEST_WOOL_SHEAR, 50, GiftType.Diamond, 1));
        QUEST_WOOL_SHEAR_List.Add(new Dach(QUEST_WOOL_SHEAR, 100, GiftType.COIN, 60));
        QUEST_WOOL_SHEAR_List.Add(new Dach(QUEST_WOOL_SHEAR, 300, GiftType.Diamond, 3));
        QUEST_WOOL_SHEAR_List.Add(new Dach(QUEST_WOOL_SHEAR, 600, GiftType.COIN, 80));
        QUEST_WOOL_SHEAR_List.Add(new Dach(QUEST_WOOL_SHEAR, 1000, GiftType.Diamond, 3));
        QUEST_WOOL_SHEAR_List.Add(new Dach(QUEST_WOOL_SHEAR, 1500, GiftType.COIN, 100));
        QUEST_WOOL_SHEAR_List.Add(new Dach(QUEST_WOOL_SHEAR, 2000, GiftType.MEDICINE_SOKU, 1));
        QUEST_WOOL_SHEAR_List.Add(new Dach(QUEST_WOOL_SHEAR, 2500, GiftType.Diamond, 3));
        QUEST_WOOL_SHEAR_List.Add(new Dach(QUEST_WOOL_SHEAR, 3000, GiftType.Diamond, 3));
        QUEST_WOOL_SHEAR_List.Add(new Dach(QUEST_WOOL_SHEAR, 3500, GiftType.MEDICINE_SOKU, 1));
        QUEST_WOOL_SHEAR_List.Add(new Dach(QUEST_WOOL_SHEAR, 4000, GiftType.MEDICINE_CHOU, 1));
        QUEST_WOOL_SHEAR_List.Add(new Dach(QUEST_WOOL_SHEAR, 5000, GiftType.Diamond, 5));
        QUEST_WOOL_SHEAR_List.Add(new Dach(QUEST_WOOL_SHEAR, 6000, GiftType.Diamond, 5));
        QUEST_WOOL_SHEAR_List.Add(new Dach(QUEST_WOOL_SHEAR, 7000, GiftType.MEDICINE_SOKU, 1));
        QUEST_WOOL_SHEAR_List.Add(new Dach(QUEST_WOOL_SHEAR, 8000, GiftType.MEDICINE_CHOU, 1));
        QUEST_WOOL_SHEAR_List.Add(new Dach(QUEST_WOOL_SHEAR, 9000, GiftType.Diamond, 5));
        QUEST_WOOL_SHEAR_List.Add(new Dach(QUEST_WOOL_SHEAR, 10000, GiftType.Diamond, 5));
        QUEST_WOOL_SHEAR_List.Add(new Dach(QUEST_WOOL_SHEAR, 12000, GiftType.Diamond, 8));
        QUEST_WOOL_SHEAR_List.Add(new Dach(QUEST_WOOL_SHEAR, 14000, GiftType.Diamond, 8));
        QUEST_WOOL_SHEAR_List.Add(new Dach(QUEST_WOOL_SHEAR, 16000, GiftType.MEDICINE_FEVER, 1));
        QUEST_WOOL_SHEAR_List.Add(new Dach(QUEST_WOOL_SHEAR, 18000, GiftType.Diamond, 8));
        QUEST_WOOL_SHEAR_List.Add(new Dach(QUEST_WOOL_SHEAR, 20000, GiftType.Diamond, 8));
        QUEST_WOOL_SHEAR_List.Add(new Dach(QUEST_WOOL_SHEAR, 22000, GiftType.MEDICINE_CHOU, 1));
        QUEST_WOOL_SHEAR_List.Add(new Dach(QUEST_WOOL_SHEAR, 24000, GiftType.Diamond, 8));
        QUEST_WOOL_SHEAR_List.Add(new Dach(QUEST_WOOL_SHEAR, 26000, GiftType.MEDICINE_HONE, 1));
        QUEST_WOOL_SHEAR_List.Add(new Dach(QUEST_WOOL_SHEAR, 28000, GiftType.Diamond, 8));
        QUEST_WOOL_SHEAR_List.Add(new Dach(QUEST_WOOL_SHEAR, 30000, GiftType.MEDICINE_CHOU, 1));
        QUEST_WOOL_SHEAR_List.Add(new Dach(QUEST_WOOL_SHEAR, 32000, GiftType.Diamond, 8));

        // NowNum returns 0 for this type and both UI builders hide its cards, so these rows only
        // matter for saved entries that still carry this type.
        QUEST_WOOL_KEEP_List.Add(new Dach(QUEST_WOOL_KEEP, 5, GiftType.COIN, 30));
        QUEST_WOOL_KEEP_List.Add(new Dach(QUEST_WOOL_KEEP, 10, GiftType.COIN, 50));
        QUEST_WOOL_KEEP_List.Add(new Dach(QUEST_WOOL_KEEP, 15, GiftType.COIN, 100));

        //アイテム使用総数.
        QUEST_ITEM_USE1_List.Add(new Dach(QUEST_ITEM_USE, 1, GiftType.Diamond, 3));
        // Each use and buy list has a single row with target 1, so one event clears it;
        // GetAchieveJudge sets the current count to 1 for any non-zero subType.
        QUEST_ITEM_USE2_List.Add(new Dach(QUEST_ITEM_USE, 1, GiftType.Diamond, 5));
        QUEST_ITEM_USE3_List.Add(new Dach(QUEST_ITEM_USE, 1, GiftType.Diamond, 8));
        //アイテム購入.
        QUEST_ITEM_BUY1_List.Add(new Dach(QUEST_ITEM_BUY, 1, GiftType.Diamond, 3));
        // Buy entries are selected with sub-indexes 4 to 6, which map to positions 9 to 11 through
        // QUEST_ITEM_USE + subType - 1.
        QUEST_ITEM_BUY2_List.Add(new Dach(QUEST_ITEM_BUY, 1, GiftType.Diamond, 3));
        QUEST_ITEM_BUY3_List.Add(new Dach(QUEST_ITEM_BUY, 1, GiftType.Diamond, 3));

        // Adding in any other order would shift every type id onto the wrong table.
        QUEST_List.Add(QUEST_DOG_NADE_List);
        QUEST_List.Add(QUEST_WOLF_REPULSE_List);
        QUEST_List.Add(QUEST_WOOL_SHEAR_List);
        QUEST_List.Add(QUEST_WOOL_KEEP_List);
        QUEST_List.Add(QUEST_WOOL_SHEAR_ALL_List);
        QUEST_List.Add(QUEST_DOG_ESA_List);
        QUEST_List.Add(QUEST_ITEM_USE1_List);
        QUEST_List.Add(QUEST_ITEM_USE2_List);
        QUEST_List.Add(QUEST_ITEM_USE3_List);
        QUEST_List.Add(QUEST_ITEM_BUY1_List);
        QUEST_List.Add(QUEST_ITEM_BUY2_List);
        QUEST_List.Add(QUEST_ITEM_BUY3_List);

        //チュートリアル終了引継ぎ
        if (TakeOverAchieve == 1) {
            //追い払い回数と餌やり回数の復元.
            for (int i = 0; i < UserSave.UserAchieveList.Count; i++) {
                // Carry-over runs only while the flag is 1; it rebuilds the two PlayerPrefs
                // counters from saved stages, because those counters are not part of UserSave.
                if (UserSave.UserAchieveList[i] == null) {
                    continue;
                }
                // If the same type appears twice in the list, each match writes the counter and
                // the last one wins.
                if (UserSave.UserAchieveList[i].type_id == QUEST_WOLF_REPULSE) {
                    // With is_clear 0 nothing is cleared, and is_clear - 1 would index -1, so the
                    // counter stays as it is.
                    if (UserSave.UserAchieveList[i].is_clear != 0) { //最初だったら特に何もしない.
                        List<Dach> achieveDachList = FishAchieveManager.QUEST_List[FishAchieveManager.QUEST_WOLF_REPULSE];
                        // Clamps a stage count above the table length to the length, so that
                        // is_clear - 1 stays a valid index; the clamp is written back to the saved
                        // entry.
                        if (UserSave.UserAchieveList[i].is_clear > achieveDachList.Count) {
                            UserSave.UserAchieveList[i].is_clear = achieveDachList.Count;
                        }
                        // Sets the counter to the target of the last cleared stage; for example,
                        // is_clear 3 gives the row at index 2, so AchieveRepulse becomes 50.
                        AchieveRepulse = achieveDachList[UserSave.UserAchieveList[i].is_clear - 1].times;
                    }
                }
                // Same restoration for the feeding counter; for example, is_clear 2 gives
                // AchieveDogFood 10.
                if (UserSave.UserAchieveList[i].type_id == QUEST_DOG_ESA) {
                    if (UserSave.UserAchieveList[i].is_clear != 0) { //最初だったら特に何もしない.
                        List<Dach> achieveDachList = FishAchieveManager.QUEST_List[FishAchieveManager.QUEST_DOG_ESA];
                        if (UserSave.UserAchieveList[i].is_clear > achieveDachList.Count) {
                            UserSave.UserAchieveList[i].is_clear = achieveDachList.Count;
                        }
                        AchieveDogFood = achieveDachList[UserSave.UserAchieveList[i].is_clear - 1].times;
                    }
                }
            }
            // Setting the flag to 2 keeps later Initialize calls from overwriting counters that
            // have grown since.
            TakeOverAchieve = 2;
        }
    }

    /// <summary>
    /// Records achievements cleared by GetAchieveJudge since the last card rebuild;
    /// GenerateAchieveItem replaces it with an empty list.
    /// </summary>
    public static List<GetAchieve> GetAchieveList = new List<GetAchieve>();

    /// <summary>
    /// count stores the zero-based stage index that was just cleared, not a progress count.
    /// </summary>
    public class GetAchieve{
        public int achieveType = 0;
        public int subType = 0;
        public int count = 0;
        public GetAchieve(int achieveType, int subType, int count){
            this.achieveType = achieveType;
            this.subType = subType;
            this.count = count;
        }
    }
    
    /// <summary>
    /// PlayerPrefs.GetInt returns 0 for a missing key, so a fresh install starts these counters and
    /// the carry-over flag at 0.
    /// </summary>
    public static int AchieveRepulse {
        get { return PlayerPrefs.GetInt(AchieveRepulseSave); }
        set { PlayerPrefs.SetInt(AchieveRepulseSave, value); }
    }
    public static int AchieveDogFood {
        get { return PlayerPrefs.GetInt(AchieveDogFoodSave); }
        set { PlayerPrefs.SetInt(AchieveDogFoodSave, value); }
    }

    public static int TakeOverAchieve {
        get { return PlayerPrefs.GetInt(TakeOverAchieveSave); }
        set { PlayerPrefs.SetInt(TakeOverAchieveSave, value); }
    }

    #endregion

    /// <summary>
    /// Rebuilds the cards every time the object becomes active, so the list reflects progress made
    /// while it was hidden.
    /// </summary>
    void OnEnable() {
        //アチーブメントアイテムの生成.
        GenerateAchieveItem();
    }

    /// <summary>
    /// Builds up to two cards for each saved achievement: one for the next stage if any is left,
    /// and one for the last cleared stage if any. Unfinished cards are then laid out first and
    /// cleared ones after them.
    /// </summary>
    private void GenerateAchieveItem(){
        // Hiding the template first means each Instantiate copy starts inactive and stays hidden
        // until the layout loops turn it on.
        fishAchieve.gameObject.SetActive(false);

        //リストにアチーブのゲームオブジェクトがあれば一旦削除.
        if (fishAchieveAllList != null && fishAchieveAllList.Count > 0) {
            for (int i = 0; i < fishAchieveAllList.Count; i++) {
                Destroy(fishAchieveAllList[i].gameObject);
            }
        }
        // The clear list and the current list only hold cards from this rebuild.
        fishAchieveAllList = new List<FishAchieve>();
        fishAchieveClearList = new List<FishAchieve>();
        fishAchieveNowList = new List<FishAchieve>();
        
        //アチーブメントの表示.
        int achieveItemCount = 1;
        // achieveItemCount counts use and buy entries in list order, so the saved list must hold
        // the three use entries before the three buy entries for the sub-indexes 1 to 6 to line up
        // with NumString and QUEST_List.
        for (int i = 0; i < UserSave.UserAchieveList.Count; i++) {
            if (UserSave.UserAchieveList[i] == null) {
                continue;
            }
            // type_id indexes QUEST_List directly, so a stored value outside 0 to 11 would throw
            // here.
            int achieveType = UserSave.UserAchieveList[i].type_id;
            int nowClearCount = UserSave.UserAchieveList[i].is_clear;

            List<Dach> achieveDachList = FishAchieveManager.QUEST_List[achieveType];
            // For the nth use or buy entry, the table is at 6 + n - 1; for example, the fourth
            // such entry (the first buy) uses index 9.
            if (achieveType == FishAchieveManager.QUEST_ITEM_USE || achieveType == FishAchieveManager.QUEST_ITEM_BUY) {
                int questCount = FishAchieveManager.QUEST_ITEM_USE + achieveItemCount - 1;
                achieveDachList = FishAchieveManager.QUEST_List[questCount];
            }

            //クリア回数からアチーブ用に数値を取得.
            string achieveTitle = string.Empty;
            // These defaults are overwritten in each branch below that builds a card.
            int achieveNowNum = 0;
            int achieveMaxNum = 0;
            string giftImage = string.Empty;
            int giftImageNum = 0;
            bool achieveComplete = false;

            // False when every stage is cleared, so no next-stage card is made and only the
            // cleared card below appears.
            if (nowClearCount < achieveDachList.Count) {
                achieveTitle = NumString(achieveDachList[nowClearCount].times, achieveDachList[nowClearCount].achieveType, achieveItemCount);
                // Use and buy types return 0 here, so their next-stage card shows 0 of 1.
                achieveNowNum = NowNum(achieveType);
                achieveMaxNum = achieveDachList[nowClearCount].times;
                giftImage = giftSpriteList[(int)achieveDachList[nowClearCount].giftType].name;
                giftImageNum = achieveDachList[nowClearCount].giftNum;
                achieveComplete = false;
                //もしもAchieveNumが最大数に到達しているなら.
                if (achieveNowNum >= achieveMaxNum) {
                    // Caps the shown progress at the target; for example, 120 pets against a
                    // target of 100 display as 100/100.
                    achieveNowNum = achieveMaxNum;
                    achieveComplete = true;
                }
                // The copy takes the template's parent and scale; Instantiate alone does not put
                // it under the same UI parent.
                FishAchieve fa = Instantiate(fishAchieve) as FishAchieve;
                fa.transform.SetParent(fishAchieve.transform.parent);
                fa.transform.localScale = fishAchieve.transform.localScale;
                // The starting row of 92 units per list index is temporary; the layout loops after
                // the main loop set the final positions.
                fa.transform.localPosition = new Vector3(fishAchieve.transform.localPosition.x, fishAchieve.transform.localPosition.y - (i * 92f), fishAchieve.transform.localPosition.z);
                fa.Initialize(achieveTitle, achieveNowNum, achieveMaxNum, giftImage, giftImageNum, achieveComplete, false);
                // A finished but unclaimed next-stage card is added to neither list, so the layout
                // loops never activate it.
                if (achieveType == QUEST_WOOL_KEEP) { //羊はなくなった.
                    fa.gameObject.SetActive(false);
                }
                else if (!achieveComplete) { //完了済みじゃないなら.
                    fishAchieveNowList.Add(fa);
                }
            }

            //クリア済みのアチーブメントも作成.
            if (nowClearCount > 0) {
                // Clamps the count locally so nowClearCount - 1 stays inside the table; unlike
                // Initialize, this does not change the saved entry.
                if (nowClearCount > achieveDachList.Count) {
                    nowClearCount = achieveDachList.Count;
                }
                // The cleared card shows the stage at index nowClearCount - 1; for example,
                // is_clear 3 shows the 30-pet stage for petting.
                achieveTitle = NumString(achieveDachList[nowClearCount - 1].times, achieveDachList[nowClearCount - 1].achieveType, achieveItemCount);
                achieveNowNum = NowNum(achieveType);
                achieveMaxNum = achieveDachList[nowClearCount - 1].times;
                giftImage = giftSpriteList[(int)achieveDachList[nowClearCount - 1].giftType].name;
                giftImageNum = achieveDachList[nowClearCount - 1].giftNum;
                achieveComplete = false;
                //もしもAchieveNumが最大数に到達しているなら.
                achieveNowNum = achieveMaxNum;
                // Cleared cards always display as full and complete, whatever the live counter
                // says.
                achieveComplete = true;
                // Built the same way as the next-stage card, so an achievement that is midway can
                // show both a current and a cleared row.
                FishAchieve fa1 = Instantiate(fishAchieve) as FishAchieve;
                fa1.transform.SetParent(fishAchieve.transform.parent);
                fa1.transform.localScale = fishAchieve.transform.localScale;
                fa1.transform.localPosition = new Vector3(fishAchieve.transform.localPosition.x, fishAchieve.transform.localPosition.y - (i * 92f), fishAchieve.transform.localPosition.z);
                fa1.Initialize(achieveTitle, achieveNowNum, achieveMaxNum, giftImage, giftImageNum, achieveComplete, false);
                if (achieveType == QUEST_WOOL_KEEP) { //羊はなくなった.
                    fa1.gameObject.SetActive(false);
                }
                else {
                    fishAchieveClearList.Add(fa1);
                }
            }

            // Increments after the lookups above, so the first use entry is handled with sub-index
            // 1.
            if (achieveType == QUEST_ITEM_BUY || achieveType == QUEST_ITEM_USE) {
                ++achieveItemCount;
            }
        }
        //実際にアチーブメントを並び替える.
        int rate = 0;
        // rate counts rows already placed, so unfinished cards take rows 0, 1, 2 and so on, and
        // cleared cards continue below them.
        for(int i = 0, iMax = fishAchieveNowList.Count; i < iMax; i++) {
            if(fishAchieveNowList[i] == null){
                continue;
            }
            // Row offset is rate × 92 below the template; for example, the third card placed sits
            // 184 units lower.
            fishAchieveNowList[i].transform.localPosition = new Vector3(fishAchieve.transform.localPosition.x, fishAchieve.transform.localPosition.y - (rate * 92f), fishAchieve.transform.localPosition.z);
            fishAchieveNowList[i].gameObject.SetActive(true);
            fishAchieveAllList.Add(fishAchieveNowList[i]);
            ++rate;
        }
        // Keeps counting from where the unfinished cards stopped, so no two rows overlap.
        for(int i = 0, iMax = fishAchieveClearList.Count; i < iMax; i++) {
            if(fishAchieveClearList[i] == null){
                continue;
            }
            fishAchieveClearList[i].transform.localPosition = new Vector3(fishAchieve.transform.localPosition.x, fishAchieve.transform.localPosition.y - (rate * 92f), fishAchieve.transform.localPosition.z);
            fishAchieveClearList[i].gameObject.SetActive(true);
            fishAchieveAllList.Add(fishAchieveClearList[i]);
            ++rate;
        }

        // Clears the log of recent grants, since the rebuilt cards already show those stages as
        // cleared.
        GetAchieveList = new List<GetAchieve>();
    }

    /// <summary>
    /// Checks one achievement after an event and, if its next target is met, claims that single
    /// stage; a counter that passes several targets at once advances one stage per call. subType is
    /// 0 for counted types, 1 to 3 for use and 4 to 6 for buy.
    /// </summary>
    public void GetAchieveJudge(int achieveType, int subType) {
        // No achievement progress is claimed during the tutorial.
        if (GoldFishManager.TutorialFlg) {
            return;
        }

        int type = achieveType;
        // If no saved entry matches, step stays 0 and the first stage is checked.
        int step = 0;
        for (int i = 0; i < UserSave.UserAchieveList.Count; i++) {
            if (UserSave.UserAchieveList[i] == null) {
                continue;
            }
            // Counted types match on type_id alone; if there are duplicates, the last match wins.
            if (subType == 0) {
                if (UserSave.UserAchieveList[i].type_id == type) {
                    step = UserSave.UserAchieveList[i].is_clear;
                }
            }
            else {
                // Sub-typed entries must also have _id equal to 6 + subType; for example, subType
                // 4 matches the buy entry with _id 10.
                if (UserSave.UserAchieveList[i].type_id == type && UserSave.UserAchieveList[i]._id == 6 + subType) {
                    step = UserSave.UserAchieveList[i].is_clear;
                }
            }
        }

        List<Dach> achieveDachList = FishAchieveManager.QUEST_List[type];
        // Uses the same subType-to-table mapping as GenerateAchieveItem; subType 2 for use gives
        // index 7.
        if (type == QUEST_ITEM_USE || type == QUEST_ITEM_BUY) {
            int questCount = FishAchieveManager.QUEST_ITEM_USE + subType - 1;
            achieveDachList = FishAchieveManager.QUEST_List[questCount];
        }
        // Returns when every stage is cleared, which also covers a stored stage count larger than
        // the table.
        if (step >= achieveDachList.Count) {
            return;
        }

        string achieveTitle = string.Empty;
        int achieveNowNum = 0;
        int achieveMaxNum = 0;
        string giftImage = string.Empty;
        int giftImageNum = 0;
        bool achieveComplete = false;

        // For use and buy, the subType passed here picks the title text.
        achieveTitle = NumString(achieveDachList[step].times, achieveDachList[step].achieveType, subType);
        achieveNowNum = NowNum(type);
        achieveMaxNum = achieveDachList[step].times;
        giftImage = giftSpriteList[(int)achieveDachList[step].giftType].name;
        giftImageNum = achieveDachList[step].giftNum;
        achieveComplete = false;
        // Use and buy targets are always 1, so forcing the count to 1 makes any call with a
        // non-zero subType clear the stage.
        if (subType != 0)
        {
            achieveNowNum = 1;
        }
        //もしもAchieveNumが最大数に到達しているなら.
        if (achieveNowNum >= achieveMaxNum) {
            // culture holds the reward name sent as the history record's name; it stays empty if
            // the reward kind matches no case.
            string culture = string.Empty;
            //アチーブメンセーブ.
            if (subType == 0) {
                // Saves step + 1 as the new clear count before the reward is added, so a later
                // call checks the next row.
                UserSave.SaveAchieve(type, step + 1);
            }
            else {
                // Sub-typed entries are saved through SaveAchieve2, which also receives the
                // subType.
                UserSave.SaveAchieve2(type, step + 1, subType);
            }

            //報酬付与.
            switch (achieveDachList[step].giftType) {
                // Adds giftNum of the matching kind to the saved totals; for example, the
                // 80-repulse stage adds one to the Diamond total.
                case GiftType.COIN:
                    UserSave.StatusCoin += giftImageNum;
                    culture = "コイン";
                    break;
                case GiftType.MEDICINE_SOKU:
                    UserSave.StatusConsumeItemHasteGrowthHave += giftImageNum;
                    culture = "即成長剤";
                    break;
                case GiftType.MEDICINE_CHOU:
                    UserSave.StatusConsumeItemSuperGrowthHave += giftImageNum;
                    culture = "超成長剤";
                    break;
                case GiftType.MEDICINE_FEVER:
                    UserSave.StatusConsumeItemFeverGrowthHave += giftImageNum;
                    culture = "フィーバー成長剤";
                    break;
                case GiftType.MEDICINE_HONE:
                    UserSave.StatusConsumeItemDogsBoneHave += giftImageNum;
                    culture = "骨";
                    break;
                case GiftType.Diamond:
                    // The Diamond reward goes into int02 of the first NewUser2List entry, so that
                    // list must not be empty.
                    UserSave.NewUser2List[0].int02 += giftImageNum;
                    culture = "虹の雫";
                    break;
            }
            // Persists the saved stage and the reward together.
            UserSave.SaveUserAll();
            //アチーブポップアップ.
            achieveGetTitleUILabel.text = achieveTitle;
            // The popup shows the achievement title, the reward sprite and an "x" count, such as
            // x200.
            achieveGetItemUISprite.spriteName = giftImage;
            achieveGetNumUILabel.text = "x" + giftImageNum;

            // The popup is skipped while the new-fish effect is showing; the tutorial check
            // repeats the early return above.
            if (!goldFishManager.newFishGetEffect.gameObject.activeSelf && !GoldFishManager.TutorialFlg)
            {
                // Any active dialog from otherDialogList blocks the popup; null entries are
                // ignored.
                bool popFlg = true;
                //ほかのものが表示されているなら表示しない.
                for (int i = 0, iMax = otherDialogList.Count; i < iMax; i++) {
                    if (otherDialogList[i] == null) {
                        continue;
                    }
                    if (otherDialogList[i].gameObject.activeSelf) {
                        popFlg = false;
                    }
                }

                // With popFlg false, this also hides a popup that is already open.
                achieveGetDialog.gameObject.SetActive(popFlg);
            }

            // Reloads the saved achievement data after the stage has been saved.
            UserSave.LoadAchieve();
            // Records the grant for the current session; count is the cleared stage index, not the
            // new clear count.
            GetAchieveList.Add(new GetAchieve(achieveType, subType, step));

            // In debug mode the reward is still added and saved locally, but nothing is reported
            // to the server.
            if (!GoldFishManager.DebugMode) { //デバッグモード＝アチーブ報酬をサーバに送らないように.
                // Sends a history record with type 3, a fresh id, the reward name, the reward kind
                // as a number in other01 and its amount in other02.
                Cross.WebService.Service.InsertCommonHistory(
                    (int?)3,                                        //common_history_type
                    Utility.GenerateId,                                         //logic_uuid
                    culture,                                        //name
                    null,                                           //reason
                    (int?)0,                                        //color_type
                    (int?)achieveDachList[step].giftType,           //other01
                    (int?)giftImageNum,                              //other02
                    (int?)0,                                        //other03
                    null,                    //other04
                    null,                    //other05
                    null,                    //other06
                    null,                    //other07
                    null,                    //other08
                    null,                    //other09
                    null,                    //other10
                    null,                    //other11
                    null,                    //other12
                    null,                    //other13
                    null,                    //other14
                    null,                    //other15
                    null,                    //other16
                    null,                    //other17
                    null,                    //other18
                    null,                    //other19
                    null,                    //other20
                    null,                    //other21
                    null,                    //other22
                    null,                    //other23
                    null,                    //other24
                    null,                    //other25
                    null,                    //other26
                    null,                    //other27
                    null,                    //other28
                    null,                    //other29
                    null,                    //other30
                    Utility.VersionCode,                            //application_version
                    null,                                           //os
                    null,                                           //device
                    null                                            //description
                    );
            }
        }
    }

    /// <summary>
    /// Builds the title text for a stage, in Japanese when LanguageType is 1 and in English
    /// otherwise, with num inserted as the target count.
    /// </summary>
    private string NumString(int num, int type, int subType) {
        // Switches on the row's achieveType, not on the table position, so all three use rows
        // share one case and are told apart by subType.
        switch (type) {
            case QUEST_DOG_NADE:
                if (LocalizeData.LanguageType == 1) {
                    return ("番犬を" + num + "回なでよう！");
                }
                else {
                    return ("Pet the guard dog " + num + " times!");
                }
            case QUEST_WOLF_REPULSE:
                if (LocalizeData.LanguageType == 1) {
                    return ("ノラネコを" + num + "回追い払おう！");
                }
                else {
                    return ("Shoo away the stray cat " + num + " times!");
                }
            case QUEST_WOOL_SHEAR:
                if (LocalizeData.LanguageType == 1) {
                    return ("赤きんぎょを" + num + "匹すくおう！");
                }
                else {
                    return ("Scoop up " + num + " Red!");
                }
            case QUEST_WOOL_KEEP:
                if (LocalizeData.LanguageType == 1) {
                    return (UserSave.DogName + " " + num + " ");
                }
                else {
                    return (UserSave.DogName + " " + num + " ");
                }
            case QUEST_WOOL_SHEAR_ALL:
                if (LocalizeData.LanguageType == 1) {
                    return ("金魚を" + num + "匹すくおう！");
                }
                else {
                    return ("Scoop up " + num + " goldfish!");
                }
            case QUEST_DOG_ESA:
                if (LocalizeData.LanguageType == 1) {
                    return ("番犬に" + num + "回餌をあげよう！");
                }
                else {
                    return ("Feed the guard dog " + num + " times!");
                }
            // Use titles need subType 1 to 3, and buy titles need 4 to 6; these match the running
            // item count used by GenerateAchieveItem.
            case QUEST_ITEM_USE:
                switch (subType) {
                    case 1:
                        if (LocalizeData.LanguageType == 1) {
                            return ("即成長剤を" + num + "回使ってみよう！");
                        }
                        else {
                            return ("Try using the instant\ngrowth agent " + num + " times!");
                        }
                    case 2:
                        if (LocalizeData.LanguageType == 1) {
                            return ("超成長剤を" + num + "回使ってみよう！");
                        }
                        else {
                            return ("Try using the super\ngrowth agent " + num + " times!");
                        }
                    case 3:
                        if (LocalizeData.LanguageType == 1) {
                            return ("フィーバー成長剤を" + num + "回使ってみよう！");
                        }
                        else {
                            return ("Try using the fever\ngrowth agent " + num + " times!");
                        }
                }
                // A subType outside the expected range falls through to the empty string at the
                // end.
                break;
            case QUEST_ITEM_BUY:
                switch (subType) {
                    case 4:
                        if (LocalizeData.LanguageType == 1) {
                            return ("犬小屋を買ってみよう！");
                        }
                        else {
                            return ("Try guying a dog house!");
                        }
                    case 5:
                        if (LocalizeData.LanguageType == 1) {
                            return ("浄水器を買ってみよう！");
                        }
                        else {
                            return ("Try buying a water purifier!");
                        }
                    case 6:
                        if (LocalizeData.LanguageType == 1) {
                            return ("ポンプを買ってみよう！");
                        }
                        else {
                            return ("Try buying a pump!");
                        }
                }
                break;
        }
        // Returned for any unmatched type or subType, which leaves the card title blank.
        return string.Empty;
    }

    /// <summary>
    /// Returns the live progress counter for a type; types cleared by a single event return 0,
    /// because their progress is forced in GetAchieveJudge.
    /// </summary>
    private int NowNum(int type) {
        switch (type) {
            case QUEST_DOG_NADE:
                return UserSave.DogStroke;
            case QUEST_WOLF_REPULSE:
                return AchieveRepulse;
            case QUEST_WOOL_SHEAR:
                // If several entries have _id 1, the last one's count is used.
                int woolCount = 0;
                for (int i = 0, iMax = UserSave.UserWoolList.Count; i < iMax; i++) {
                    if (UserSave.UserWoolList[i] == null) {
                        continue;
                    }
                    // Only the entry with _id 1 counts toward this type; all others are ignored.
                    if (UserSave.UserWoolList[i]._id == 1) {
                        woolCount = UserSave.UserWoolList[i].sheard_count;
                    }
                }
                return woolCount;
            case QUEST_WOOL_KEEP:
                return 0;
            case QUEST_WOOL_SHEAR_ALL:
                // Sums all non-null entries; for example, counts of 40 and 70 give 110, which
                // clears the 100 target.
                int sheardAllCount = 0;
                for (int i = 0, iMax = UserSave.UserWoolList.Count; i < iMax; i++) {
                    if (UserSave.UserWoolList[i] == null) {
                        continue;
                    }
                    sheardAllCount += UserSave.UserWoolList[i].sheard_count;
                }
                return sheardAllCount;
            case QUEST_DOG_ESA:
                return AchieveDogFood;
            case QUEST_ITEM_USE:
                return 0;
            case QUEST_ITEM_BUY:
                return 0;
        }
        // Any type not listed, including 8 to 11, reports no progress.
        return 0;
    }
}
