/*
 * Tracks daily and per-session counters in PlayerPrefs. Start compares today's date with the
 * stored day and, on a newer day, resets the daily mini-game and best-score counters and refills
 * the video life limit from the server value. Each start then zeroes the session counters; Update
 * keeps the elapsed time and quit adds it to OneLoginSecond.
 */
using UnityEngine;

public class LoginTimer : MonoBehaviour
{
    private const string OneLoginSecondSave = "OneLoginSecondSave";
    public const string OnePlayCountSave = "OnePlayCountSave";
    public const string DailyBestSave = "DailyBestSave";

    private const string YearSave = "YearSave";
    private const string MonthSave = "MonthSave";
    private const string DaySave = "DaySave";

    public const string VideoCoolTimeSave = "VideoCoolTimeSave";

    private float time;

    public static int OneLoginSecond
    {
        get { return PlayerPrefs.GetInt(OneLoginSecondSave); }
        set { PlayerPrefs.SetInt(OneLoginSecondSave, value); }
    }

    public static int OnePlayCount
    {
        get { return PlayerPrefs.GetInt(OnePlayCountSave); }
        set { PlayerPrefs.SetInt(OnePlayCountSave, value); }
    }

    public static int DailyBest
    {
		get { return PlayerPrefs.GetInt(DailyBestSave); }
        set { PlayerPrefs.SetInt(DailyBestSave, value); }
    }

    public static int Year
    {
        get { return PlayerPrefs.GetInt(YearSave); }
        set { PlayerPrefs.SetInt(YearSave, value); }
    }
    public static int Month
    {
        get { return PlayerPrefs.GetInt(MonthSave); }
        set { PlayerPrefs.SetInt(MonthSave, value); }
    }
    public static int Day
    {
        get { return PlayerPrefs.GetInt(DaySave); }
        set { PlayerPrefs.SetInt(DaySave, value); }
    }

    public static int VideoCoolTime
    {
        get { return PlayerPrefs.GetInt(VideoCoolTimeSave); }
        set { PlayerPrefs.SetInt(VideoCoolTimeSave, value); }
    }

    void Start ()
    {
        // A stored year of 0 means first run, so today is stored as the last day.
        if (Year == 0)
        {
            Year = System.DateTime.Today.Year;
            Month = System.DateTime.Today.Month;
			Day = System.DateTime.Today.Day;
			PlayerPrefs.Save ();
        }

        var y1 = System.DateTime.Today.Year.ToString();
        // Month and day are padded to two digits so the joined string compares as a number; e.g.
        // month 3 day 7 ends in "0307", which stays below month 11 day 1 ending in "1101".
        var m1 = System.DateTime.Today.Month.ToString("00");
        var d1 = System.DateTime.Today.Day.ToString("00");
        var today = y1 + m1 + d1;
        var y2 = Year.ToString();
        var m2 = Month.ToString("00");
        var d2 = Day.ToString("00");
        var old = y2 + m2 + d2;

        // Only a later date resets; the same day or an earlier device date keeps the counters.
        if ((int.Parse(today)) > (int.Parse(old)))
        {
            //付与回数の更新
            NGUILifeRepairManager.LifeWatchLimit = ServerKeyGet.ServerVideoCountLimitLife;

            MiniGameDataManager.PlayToday = 0;
            MiniGameDataManager.WinToday = 0;
            MiniGameDataManager.LoseToday = 0;
            MiniGameDataManager.UpSendCheck = 0;
            MiniGameDataManager.DownSendCheck = 0;
            DailyBest = 0;

            Year = System.DateTime.Today.Year;
			Month = System.DateTime.Today.Month;
			Day = System.DateTime.Today.Day;
            PlayerPrefs.Save();
        }
        Debug.Log(today);
        Debug.Log(old);

        // Reset each start, so OneLoginSecond holds only the current session's seconds.
        OneLoginSecond = 0;
        OnePlayCount = 0;
        PlayerPrefs.Save();
    }
	
	void Update ()
    {
		// Time.time is seconds since launch, kept so quit can use the last value.
		time = Time.time;
	}

    void OnApplicationQuit ()
    {
        // Whole seconds only; e.g. 95.8 adds 95.
        OneLoginSecond += Mathf.FloorToInt(time);

        PlayerPrefs.Save();

        OnePlayCount = 0;
    }
	void OnApplicationPause (bool pause)
	{
	}
	private void DataSend()
	{
	}
}
