/*
 * Stores the selected theme in PlayerPrefs and notifies registered listeners whenever it is set.
 */
using UnityEngine;
using System;
using Cross;

/// <summary>
/// ゲーム大域
/// </summary>
[System.Serializable]
public static class  Global {
    public const string ThemeKey = "Global.ThemeKey";

    #region テーマ設定
    static Theme theme;
    public static Theme Theme {
        get {
            // Reads PlayerPrefs on every access, defaulting to value 0 when nothing is stored.
            return (Theme)PlayerPrefs.GetInt(ThemeKey, 0);
        }
        set {
            theme = value;
            PlayerPrefs.SetInt(ThemeKey, (int)theme);
            PlayerPrefs.Save();
            UpdateTheme ();
        }
    }
    static Action<Theme> registerTheme = null;
    public static void RegisterTheme(Action<Theme> registerTheme) {
        // Removing before adding keeps one delegate from being registered twice, so repeated
        // registration still notifies it once.
        Global.registerTheme -= registerTheme;
        Global.registerTheme += registerTheme;
    }
    public static void UpdateTheme() {
        if (registerTheme == null) { return; }
        // Listeners receive the value reread through the Theme getter.
        registerTheme (Theme);
    }
    #endregion テーマ設定
}
