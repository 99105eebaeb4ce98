/*
 * Exposes device and user details as static properties, most read once from Cross.Android.UserData
 * and cached in a static field. When the device gives back nothing usable, values fall back: the
 * version code becomes 1, the country becomes JP or US by system language, and the device model
 * comes from Unity's SystemInfo. GenerateId is not cached but lives in PlayerPrefs, and
 * LocalGenerateIdUseFlg turns "is it set" into 1 or 0.
 */
using UnityEngine;
using Cross.Android;

/// <summary>
/// 端末とユーザーの情報
/// 端末の情報はCross.Android.UserDataから一度だけ取得し、端末が答えないときは言語などから決める
/// </summary>
public static class Utility
{
	private const string GenerateIdKey = "Cross.Utility.GenerateIdKey";

	private static int versionCode;
	private static string countryCode;
	private static string countryCodeSim;
	private static string deviceModel;

	/// <summary>
	/// サーバーのユーザーID (端末に保存)
	/// </summary>
	public static string GenerateId
	{
		get { return PlayerPrefs.GetString(GenerateIdKey, string.Empty); }
		set { PlayerPrefs.SetString(GenerateIdKey, value); }
	}

	/// <summary>
	/// 端末に保存したGenerateIdを使っているか (1:使用 0:未取得)
	/// </summary>
	public static int LocalGenerateIdUseFlg
	{
		get { return string.IsNullOrEmpty(GenerateId) ? 0 : 1; }
	}

	public static int VersionCode
	{
		get
		{
			// Zero or below means "not fetched yet", so a device answer of 0 or less is replaced
			// by 1 and not asked again.
			if (versionCode <= 0)
			{
				versionCode = UserData.VersionCode;
				if (versionCode <= 0) versionCode = 1;
			}
			return versionCode;
		}
	}

	/// <summary>
	/// 国コード(大文字)。端末が答えないときは言語から
	/// </summary>
	public static string CountryCode
	{
		get
		{
			if (countryCode == null)
			{
				// The null check limits this to one run, and a null answer becomes empty before
				// upper-casing, e.g. "jp" is stored as "JP".
				countryCode = (UserData.CountryCode ?? string.Empty).ToUpper();
				if (countryCode == string.Empty)
					countryCode = (Application.systemLanguage == SystemLanguage.Japanese ? global::CountryCode.JP : global::CountryCode.US).ToString();
			}
			return countryCode;
		}
	}

	/// <summary>
	/// SIMの国コード(大文字)。SIMがなければ空
	/// </summary>
	public static string CountryCodeSim
	{
		get
		{
			// An empty result is cached too, so a device with no SIM is asked only once.
			if (countryCodeSim == null)
				countryCodeSim = (UserData.CountryCodeSim ?? string.Empty).ToUpper();
			return countryCodeSim;
		}
	}

	public static string CountryCodeSimOrLanguage
	{
		// Prefers the SIM country; e.g. with no SIM this returns CountryCode, which may itself be
		// the language fallback.
		get { return !string.IsNullOrEmpty(CountryCodeSim) ? CountryCodeSim : CountryCode; }
	}

	public static string DeviceModel
	{
		get
		{
			// Emptiness, not null, is the marker here, so if both sources give an empty model the
			// lookup repeats on every call.
			if (string.IsNullOrEmpty(deviceModel))
			{
				deviceModel = UserData.DeviceModel;
				if (string.IsNullOrEmpty(deviceModel)) deviceModel = SystemInfo.deviceModel;
			}
			return deviceModel;
		}
	}

	public static bool Japanese
	{
		// Compares with the enum name "JP", so a Japanese system language counts whenever the
		// device gives no country.
		get { return CountryCode == global::CountryCode.JP.ToString(); }
	}
}
