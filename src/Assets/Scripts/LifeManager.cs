/*
 * Keeps a persisted life count capped at 5 that regains one life every CureTime seconds. Times are
 * stored in PlayerPrefs as whole seconds, which are DateTime ticks divided by 10,000,000. PastTime
 * mirrors the saved start of the current recovery period. UseLife starts that period when spending
 * from full, and Update adds lives while the elapsed time covers a full period, moving the saved
 * start forward by CureTime each time.
 */
using System;
using UnityEngine;

public class LifeManager : MonoBehaviour
{
	private const string LifeSave = "LifeSave";

	public const int LifeMax = 5;

	private const long TickCorrect = 10000000L;

	public static int LifeDefault = 50;

	public static int CureTime = 900;

	private const string LifeUseTimeSave = "LifeUseTimeSave";

	public static long PastTime;

	private long nowTime;

	private int minuteTime;

	private int secondTime;

	private string minuteText;

	private string secondText;

	public static DateTime DefaultDate = default(DateTime);

	public static int RestTime;

	private bool cureFlg;

	private bool testFlg;

	private float testTimer = 5f;

	public static int Life
	{
		get
		{
			return PlayerPrefs.GetInt("LifeSave");
		}
		set
		{
			PlayerPrefs.SetInt("LifeSave", value);
		}
	}

	public static string LifeUseTime
	{
		get
		{
			return PlayerPrefs.GetString("LifeUseTimeSave");
		}
		set
		{
			PlayerPrefs.SetString("LifeUseTimeSave", value);
		}
	}

	private void Awake()
	{
		if (string.IsNullOrEmpty(LifeUseTime))
		{
			Life = 5;
			// On first run, lives are set to full and the start time is placed 7000 seconds in the
			// past.
			long num = NowTime().Ticks / 10000000L - 7000;
			LifeUseTime = num.ToString();
			PlayerPrefs.Save();
		}
		PastTime = long.Parse(LifeUseTime);
	}

	private void Update()
	{
		RestTime = CureTime - RecoveryTime();
		// The loop catches up on several periods after the app was closed. For example, 2000 s
		// elapsed gives a RestTime of -1100, so two lives are added and RestTime ends at 700.
		while (RestTime <= 0 && Life < 5)
		{
			RestTime += CureTime;
			Life++;
			SaveUseTime(long.Parse(LifeUseTime) + CureTime);
			PastTime = long.Parse(LifeUseTime);
		}
	}

	private int RecoveryTime()
	{
		int num = (int)(DateTime.Now.Ticks / 10000000L - PastTime);
		return num;
	}

	public static void SaveUseTime(long second)
	{
		LifeUseTime = second.ToString();
	}

	public static void UseLife()
	{
		if (Life == 5)
		{
			DateTime dateTime = NowTime();
			SaveUseTime(dateTime.Ticks / 10000000L);
			PastTime = NowTime().Ticks / 10000000L;
		}
		Life--;
		PlayerPrefs.Save();
	}

	public static DateTime NowTime()
	{
		DateTime defaultDate = default(DateTime);
		DefaultDate = defaultDate;
		DefaultDate = DateTime.Now;
		return DefaultDate;
	}
}
