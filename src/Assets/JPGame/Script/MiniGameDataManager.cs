using UnityEngine;

/// <summary>
/// ミニゲーム固有データを扱うクラス
/// </summary>
public class MiniGameDataManager : MonoBehaviour {
    /// <summary>
    /// 最大ゲーム数
    /// </summary>
    public const int GameMax = 14;

    /// <summary>
    /// 初回フラグのセーブデータキー
    /// </summary>
    public const string FirstSave = "FirstSave";

    /// <summary>
    /// ユーザー挨拶メッセージのセーブデータキー
    /// </summary>
    public const string UserGreetingSave = "UserGreetingSave";

    /// <summary>
    /// 階級のセーブデータキー
    /// </summary>
    public const string GradeSave = "GradeSave";

    /// <summary>
    /// 勝率対策用レートのセーブデータキー
    /// </summary>
    public const string RateSave = "RateSave";

    /// <summary>
    /// ユーザー得点のセーブデータキー
    /// </summary>
    public const string PointSave = "PointSave";

    /// <summary>
    /// アイコンデータのセーブデータキー
    /// </summary>
    public const string IconSave = "IconSave";

    /// <summary>
    /// 累計プレイ回数のセーブデータキー
    /// </summary>
    public const string PlaySave = "PlaySave";

    /// <summary>
    /// 勝利回数のセーブデータキー
    /// </summary>
    public const string WinSave = "WinSave";

    /// <summary>
    /// 敗北回数のセーブデータキー
    /// </summary>
    public const string LoseSave = "LoseSave";

    /// <summary>
    /// 本日プレイ回数のセーブデータキー
    /// </summary>
    public const string PlayTodaySave = "PlayTodaySave";

    /// <summary>
    /// 本日勝利回数のセーブデータキー
    /// </summary>
    public const string WinTodaySave = "WinTodaySave";

    /// <summary>
    /// 本日敗北回数のセーブデータキー
    /// </summary>
    public const string LoseTodaySave = "LoseTodaySave";

    /// <summary>
    /// 週間プレイ回数のセーブデータキー
    /// </summary>
    public const string PlayWeekSave = "PlayWeekSave";

    /// <summary>
    /// 週間勝利回数のセーブデータキー
    /// </summary>
    public const string WinWeekSave = "WinWeekSave";

    /// <summary>
    /// 週間敗北回数のセーブデータキー
    /// </summary>
    public const string LoseWeekSave = "LoseWeekSave";

    /// <summary>
    /// 最終ログイン時間のセーブデータキー
    /// </summary>
    public const string LastLoginTimeSave = "LastLoginTimeSave";

    /// <summary>
    /// 最終昇格時間のセーブデータキー
    /// </summary>
    public const string LastGradeUpTimeSave = "LastGradeUpSave";

    /// <summary>
    /// トータルスコアのセーブデータキー
    /// </summary>
    public const string TotalScoreSave = "TotalScoreSave";

    /// <summary>
    /// ベストスコアのセーブデータキー
    /// </summary>
    private const string BestSave = "BestSave";

    /// <summary>
    /// 平均スコアのセーブデータキー
    /// </summary>
    private const string AvgSave = "AvgSave";

    /// <summary>
    /// 実施回数のセーブデータキー
    /// </summary>
    private const string CountSave = "CountSave";

    /// <summary>
    /// チュートリアル回数のセーブデータキー
    /// </summary>
    private const string TutorialSave = "TutorialSave";

    /// <summary>
    /// ロック回数のセーブデータキー
    /// </summary>
    private const string RockSave = "RockSave";

    /// <summary>
    /// ロック時刻のセーブデータキー
    /// </summary>
    private const string RockTimeSave = "RockTimeSave";

    /// <summary>
    /// ギブのセーブデータキー
    /// </summary>
    public const string TotalSendCoinSave = "TotalSendCoinSave";

    /// <summary>
    /// 修理依頼送信回数のセーブデータキー
    /// </summary>
    public const string TotalSendRepairSave = "TotalSendRepairSave";

    /// <summary>
    /// リトライ依頼送信回数のセーブデータキー
    /// </summary>
    public const string TotalSendRetrySave = "TotalSendRetrySave";

    /// <summary>
    /// ロック解除依頼送信回数のセーブデータキー
    /// </summary>
    public const string TotalSendReleaseSave = "TotalSendReleaseSave";

    /// <summary>
    /// キープ状態セーブデータキー
    /// </summary>
    public const string KeepRankSave = "KeepRankSave";

    /// <summary>
    /// 昇格チェック状態データキー
    /// </summary>
    public const string RankUpSendCheckSave = "RankUpSendCheckSave";

    /// <summary>
    /// 降格チェック状態データキー
    /// </summary>
    public const string RankDownSendCheckSave = "RankDownSendCheckSave";

    /// <summary>
    /// アイコン取得状態のセーブデータキー
    /// </summary>
    private const string UserIconGetSave = "UserIconGetSave";

    /// <summary>
    /// 送信数
    /// </summary>
	public static int SendPracticeCount, SendLifeCount, SendRetryCount, SendRankStateUp, SendRankStateDown, SendRankStateBuyCount;

    /// <summary>
    /// 初回フラグ
    /// </summary>
    /// <value>The first.</value>
    public static int First
    {
        get
        {
            // Returns 0 when the key has never been written, so a fresh install reads First as 0.
            return PlayerPrefs.GetInt (FirstSave);
        }

        set
        {
            // PlayerPrefs holds the value in memory and writes it to disk only on PlayerPrefs.Save
            // or a normal quit, so a crash before then loses it.
            PlayerPrefs.SetInt (FirstSave, value);
        }
    }

    /// <summary>
    /// ユーザー挨拶
    /// </summary>
    /// <value>The user greeting.</value>
    public static string UserGreeting
    {
        get
        {
            // Returns an empty string, not null, before any greeting has been saved.
            return PlayerPrefs.GetString (UserGreetingSave);
        }

        set
        {
            PlayerPrefs.SetString (UserGreetingSave, value);
        }
    }

    /// <summary>
    /// 階級
    /// </summary>
    /// <value>The grade.</value>
    public static int Grade
    {
        get
        {
            // An unset grade reads as 0, so grade 0 is both the starting value and what a cleared
            // save looks like.
            return PlayerPrefs.GetInt (GradeSave);
        }

        set
        {
            PlayerPrefs.SetInt (GradeSave, value);
        }
    }

    /// <summary>
    /// 最低階級時レート
    /// </summary>
    /// <value>The rate.</value>
    public static int Rate
    {
        get
        {
            return PlayerPrefs.GetInt (RateSave);
        }

        set
        {
            PlayerPrefs.SetInt (RateSave, value);
        }
    }

    /// <summary>
    /// ミニゲーム累計勝利ポイント
    /// </summary>
    /// <value>The point.</value>
    public static int Point
    {
        get
        {
            return PlayerPrefs.GetInt (PointSave);
        }

        set
        {
            // Point is a 32-bit int; adding past int.MaxValue wraps to a negative value before it
            // is stored.
            PlayerPrefs.SetInt (PointSave, value);
        }
    }


    /// <summary>
    /// ミニゲーム取得アイコン
    /// </summary>
    /// <value>The icon.</value>
    public static int Icon
    {
        get
        {
            return PlayerPrefs.GetInt (IconSave);
        }

        set
        {
            PlayerPrefs.SetInt (IconSave, value);
        }
    }

    /// <summary>
    /// 累計プレイ回数
    /// </summary>
    /// <value>The play count.</value>
    public static int Play
    {
        get
        {
            // Each read queries PlayerPrefs again, so Play++ is a read followed by a write of the
            // incremented value.
            return PlayerPrefs.GetInt (PlaySave);
        }

        set
        {
            PlayerPrefs.SetInt (PlaySave, value);
        }
    }

    /// <summary>
    /// 累計勝利回数
    /// </summary>
    /// <value>The win count.</value>
    public static int Win
    {
        get
        {
            // Win and Lose use separate keys with no check against Play, so callers must update
            // all three for the totals to agree.
            return PlayerPrefs.GetInt (WinSave);
        }

        set
        {
            PlayerPrefs.SetInt (WinSave, value);
        }
    }

    /// <summary>
    /// 累計敗戦回数
    /// </summary>
    /// <value>The lose count.</value>
    public static int Lose
    {
        get
        {
            return PlayerPrefs.GetInt (LoseSave);
        }

        set
        {
            PlayerPrefs.SetInt (LoseSave, value);
        }
    }

    /// <summary>
    /// 本日プレイ回数
    /// </summary>
    /// <value>The play today.</value>
    public static int PlayToday
    {
        get
        {
            // The daily and weekly counters are never reset in this class; they change only when a
            // caller assigns them.
            return PlayerPrefs.GetInt (PlayTodaySave);
        }

        set
        {
            PlayerPrefs.SetInt (PlayTodaySave, value);
        }
    }

    /// <summary>
    /// 本日勝利回数
    /// </summary>
    /// <value>The win today.</value>
    public static int WinToday
    {
        get
        {
            return PlayerPrefs.GetInt (WinTodaySave);
        }

        set
        {
            PlayerPrefs.SetInt (WinTodaySave, value);
        }
    }

    /// <summary>
    /// 本日敗戦回数
    /// </summary>
    /// <value>The lose today.</value>
    public static int LoseToday
    {
        get
        {
            return PlayerPrefs.GetInt (LoseTodaySave);
        }

        set
        {
            PlayerPrefs.SetInt (LoseTodaySave, value);
        }
    }

    /// <summary>
    /// 週間プレイ回数
    /// </summary>
    /// <value>The play week.</value>
    public static int PlayWeek
    {
        get
        {
            return PlayerPrefs.GetInt (PlayWeekSave);
        }

        set
        {
            PlayerPrefs.SetInt (PlayWeekSave, value);
        }
    }

    /// <summary>
    /// 週間勝利回数
    /// </summary>
    /// <value>The win week.</value>
    public static int WinWeek
    {
        get
        {
            return PlayerPrefs.GetInt (WinWeekSave);
        }

        set
        {
            PlayerPrefs.SetInt (WinWeekSave, value);
        }
    }

    /// <summary>
    /// 週間敗戦回数
    /// </summary>
    /// <value>The lose week.</value>
    public static int LoseWeek
    {
        get
        {
            return PlayerPrefs.GetInt (LoseWeekSave);
        }

        set
        {
            PlayerPrefs.SetInt (LoseWeekSave, value);
        }
    }

    /// <summary>
    /// 最終ログイン日時
    /// </summary>
    /// <value>The date.</value>
    public static string LastLoginTime
    {
        get
        {
            // The time is kept as text in whatever format the caller writes. It reads as an empty
            // string until first written, so parsing code must handle that case.
            return PlayerPrefs.GetString (LastLoginTimeSave);
        }

        set
        {
            PlayerPrefs.SetString (LastLoginTimeSave, value);
        }
    }

    /// <summary>
    /// 最終昇格日時
    /// </summary>
    /// <value>The last grade up time.</value>
    public static string LastGradeUpTime
    {
        get
        {
            // The stored key is "LastGradeUpSave", not the constant's name. Changing this string,
            // or any key here, makes previously saved values read as defaults.
            return PlayerPrefs.GetString (LastGradeUpTimeSave);
        }

        set
        {
            PlayerPrefs.SetString (LastGradeUpTimeSave, value);
        }
    }

    /// <summary>
    /// トータルスコア
    /// </summary>
    /// <value>The total score.</value>
    public static int TotalScore
    {
        get
        {
            // Per-stage scores are floats, and storing one into this int needs a cast that
            // truncates, e.g. 12.9 becomes 12.
            return PlayerPrefs.GetInt (TotalScoreSave);
        }

        set
        {
            PlayerPrefs.SetInt (TotalScoreSave, value);
        }
    }

    #region ベストスコア関連
    /// <summary>
    /// ベストスコア（記録用）
    /// </summary>
    /// <param name="stageNum">ステージ数</param>
    /// <param name="value">記録する値</param>
    public static void BestRecord (int stageNum, float value)
    {
        // The key is the prefix followed by the stage number, e.g. stage 3 is stored under
        // "BestSave3", and a negative stage gives "BestSave-3".
        PlayerPrefs.SetFloat (BestSave + stageNum.ToString (), value);
    }

    /// <summary>
    /// ベストスコア（読み込み用）
    /// </summary>
    /// <param name="stageNum">ステージ数</param>
    public static float BestLoad (int stageNum)
    {
        // A stage with no saved value returns 0f, so a stage never played cannot be told apart
        // from a best score of 0.
        return PlayerPrefs.GetFloat (BestSave + stageNum.ToString ());
    }
    #endregion

    #region 平均スコア関連
    /// <summary>
    /// 平均スコア（記録用）
    /// </summary>
    /// <param name="stageNum">ステージ数</param>
    /// <param name="value">記録する値</param>
    public static void AvgRecord (int stageNum, float value)
    {
        // The value is stored as given. No averaging happens here, so the caller must compute it.
        PlayerPrefs.SetFloat (AvgSave + stageNum.ToString (), value);
    }

    /// <summary>
    /// 平均スコア（読み込み用）
    /// </summary>
    /// <param name="stageNum">ステージ数</param>
    public static float AvgLoad (int stageNum)
    {
        return PlayerPrefs.GetFloat (AvgSave + stageNum.ToString ());
    }    
    #endregion

    #region 実施回数関連
    /// <summary>
    /// 実施回数（記録用）
    /// </summary>
    /// <param name="stageNum">ステージ数</param>
    /// <param name="value">記録する値</param>
    public static void CountRecord (int stageNum, int value)
    {
        // Each prefix forms its own key for the same stage number, so "CountSave3" and "BestSave3"
        // never collide.
        PlayerPrefs.SetInt (CountSave + stageNum.ToString (), value);
    }

    /// <summary>
    /// 実施回数（読み込み用）
    /// </summary>
    /// <param name="stageNum">ステージ数</param>
    public static int CountLoad (int stageNum)
    {
        return PlayerPrefs.GetInt (CountSave + stageNum.ToString ());
    } 
    #endregion

    #region チュートリアル関連
    /// <summary>
    /// チュートリアル（記録用）
    /// </summary>
    /// <param name="stageNum">ステージ数</param>
    /// <param name="value">記録する値</param>
    public static void TutorialRecord (int stageNum, int value)
    {
        // Reads as 0 for any stage whose tutorial value was never recorded.
        PlayerPrefs.SetInt (TutorialSave + stageNum.ToString (), value);
    }

    /// <summary>
    /// チュートリアル（読み込み用）
    /// </summary>
    /// <param name="stageNum">ステージ数</param>
    public static int TutorialLoad (int stageNum)
    {
        return PlayerPrefs.GetInt (TutorialSave + stageNum.ToString ());
    } 
    #endregion

    #region ロック関連
    /// <summary>
    /// ロック（記録用）
    /// </summary>
    /// <param name="stageNum">ステージ数</param>
    /// <param name="value">記録する値</param>
    public static void RockRecord (int stageNum, int value)
    {
        // Rock and RockTime use distinct prefixes, so a stage's count and its time are saved
        // independently, and writing one does not touch the other.
        PlayerPrefs.SetInt (RockSave + stageNum.ToString (), value);
    }

    /// <summary>
    /// ロック読み込み用
    /// </summary>
    /// <param name="stageNum">ステージ数</param>
    public static int RockLoad (int stageNum)
    {
        return PlayerPrefs.GetInt (RockSave + stageNum.ToString ());
    } 
    #endregion

    #region ロック時刻関連
    /// <summary>
    /// ロック時刻（記録用）
    /// </summary>
    /// <param name="stageNum">ステージ数</param>
    /// <param name="value">記録する時刻</param>
    public static void RockTimeRecord (int stageNum, string value)
    {
        // The time is stored as an unparsed string. RockTimeLoad returns an empty string for a
        // stage with no recorded time.
        PlayerPrefs.SetString (RockTimeSave + stageNum.ToString (), value);
    }

    /// <summary>
    /// ロック時刻読み込み用
    /// </summary>
    /// <param name="stageNum">ステージ数</param>
    public static string RockTimeLoad (int stageNum)
    {
        return PlayerPrefs.GetString (RockTimeSave + stageNum.ToString ());
    }
    #endregion

    /// <summary>
    /// ギブ送信回数
    /// </summary>
    /// <value>The total send coin.</value>
    public static int TotalSendCoin
    {
        get
        {
            return PlayerPrefs.GetInt (TotalSendCoinSave);
        }

        set
        {
            // TotalSendCoin and the other send counters are plain ints, and no upper bound is
            // checked here.
            PlayerPrefs.SetInt (TotalSendCoinSave, value);
        }
    }

    /// <summary>
    /// 修理依頼送信回数
    /// </summary>
    /// <value>The total send repair.</value>
    public static int TotalSendRepair
    {
        get
        {
            return PlayerPrefs.GetInt (TotalSendRepairSave);
        }

        set
        {
            PlayerPrefs.SetInt (TotalSendRepairSave, value);
        }
    }

    /// <summary>
    /// リトライ依頼送信回数
    /// </summary>
    /// <value>The total send retry.</value>
    public static int TotalSendRetry
    {
        get
        {
            return PlayerPrefs.GetInt (TotalSendRetrySave);
        }

        set
        {
            PlayerPrefs.SetInt (TotalSendRetrySave, value);
        }
    }

    /// <summary>
    /// ロック解除依頼送信回数
    /// </summary>
    /// <value>The total send release.</value>
    public static int TotalSendRelease
    {
        get
        {
            return PlayerPrefs.GetInt (TotalSendReleaseSave);
        }

        set
        {
            PlayerPrefs.SetInt (TotalSendReleaseSave, value);
        }
    }

    /// <summary>
    /// キープランク
    /// </summary>
    /// <value>The keep rank.</value>
    public static int KeepRank
    {
        get
        {
            return PlayerPrefs.GetInt (KeepRankSave);
        }

        set
        {
            // KeepRank, UpSendCheck and DownSendCheck read as 0 until set, so 0 must be treated as
            // the initial state.
            PlayerPrefs.SetInt (KeepRankSave, value);
        }
    }

    /// <summary>
    /// 昇格チェック状態
    /// </summary>
    /// <value>The up send check.</value>
    public static int UpSendCheck
    {
        get
        {
            return PlayerPrefs.GetInt (RankUpSendCheckSave);
        }

        set
        {
            // The up and down flags use separate keys, so both can be set at once; nothing here
            // keeps them exclusive.
            PlayerPrefs.SetInt (RankUpSendCheckSave, value);
        }
    }

    /// <summary>
    /// 降格チェック状態
    /// </summary>
    /// <value>The down send check.</value>
    public static int DownSendCheck
    {
        get
        {
            return PlayerPrefs.GetInt (RankDownSendCheckSave);
        }

        set
        {
            PlayerPrefs.SetInt (RankDownSendCheckSave, value);
        }
    }

    /// <summary>
    /// ユーザーデータ送信（処理なし）
    /// </summary>
    public static void SendUserData ()
    {
    }

    /// <summary>
    /// ユーザーアイコン取得状態（記録用）
    /// </summary>
    /// <param name="iconNum">アイコン数</param>
    /// <param name="value">記録する値</param>
    public static void UserIconGetRecord (int iconNum, int value)
    {
        // The key is the prefix plus the icon number, e.g. icon 5 is "UserIconGetSave5"; icons
        // never recorded read as 0.
        PlayerPrefs.SetInt (UserIconGetSave + iconNum.ToString (), value);
    }

    /// <summary>
    /// ユーザーアイコン取得状態（読み込み用）
    /// </summary>
    /// <param name="iconNum">アイコン数</param>
    public static int UserIconGetLoad (int iconNum)
    {
        return PlayerPrefs.GetInt (UserIconGetSave + iconNum.ToString ());
    }
}
