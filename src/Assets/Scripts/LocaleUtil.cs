/*
 * Wraps native iOS functions for a device identifier, a country code and native logging. Only the
 * macOS editor is excluded, where the getters return an empty string and printing is skipped;
 * every other platform calls into __Internal.
 */
using UnityEngine;
using System.Runtime.InteropServices;

public class LocaleUtil {
    // iOS
    [DllImport("__Internal")] private static extern string _uniqueDeviceIdentifier();
    [DllImport("__Internal")] private static extern string _countryCode();
    [DllImport("__Internal")] private static extern void _printNativeIOS(string str);

    public static string getUniqueDeviceIdentifier() {
        if (Application.platform != RuntimePlatform.OSXEditor) {
            return _uniqueDeviceIdentifier ();
        } else {
            return string.Empty;
        }
    }

    public static string getCountryCode() {
        if (Application.platform != RuntimePlatform.OSXEditor) {
            return _countryCode ();
        } else {
            return string.Empty;
        }
    }

    public static void printNativeIOS(string str) {
        if (Application.platform != RuntimePlatform.OSXEditor) {
            _printNativeIOS(str);
        }
    }
}
