/*
 * Persists, as DateTime strings in PlayerPrefs, when a life video and a boost video were last
 * used. Awake seeds each missing key with the default DateTime, the earliest possible value, so no
 * use is recorded yet. UseLifeVideo and UseBoostVideo store the current local time and save
 * immediately.
 */
using System;
using UnityEngine;

public class VideoTimer : MonoBehaviour
{
	private const string VideoLifeUseTimeSave = "VideoLifeUseTimeSave";

	private const string VideoBoostUseTimeSave = "VideoBoostUseTimeSave";

	public static DateTime DefaultDate = default(DateTime);

	public static string VideoLifeUseTime
	{
		get
		{
			return PlayerPrefs.GetString("VideoLifeUseTimeSave");
		}
		set
		{
			PlayerPrefs.SetString("VideoLifeUseTimeSave", value);
		}
	}

	public static string VideoBoostUseTime
	{
		get
		{
			return PlayerPrefs.GetString("VideoBoostUseTimeSave");
		}
		set
		{
			PlayerPrefs.SetString("VideoBoostUseTimeSave", value);
		}
	}

	private void Awake()
	{
		if (string.IsNullOrEmpty(VideoLifeUseTime))
		{
			DateTime defaultDate = default(DateTime);
			VideoLifeUseTime = defaultDate.ToString();
			PlayerPrefs.Save();
		}
		if (string.IsNullOrEmpty(VideoBoostUseTime))
		{
			DateTime defaultDate2 = default(DateTime);
			VideoBoostUseTime = defaultDate2.ToString();
			PlayerPrefs.Save();
		}
	}

	public static void UseLifeVideo()
	{
		// The stored text follows the current culture's date format.
		VideoLifeUseTime = NowTime().ToString();
		PlayerPrefs.Save();
	}

	public static void UseBoostVideo()
	{
		VideoBoostUseTime = NowTime().ToString();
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
