/*
 * Holds shared constants: a fixed sprite name, several sprite name prefixes, and the lower and
 * upper grid size bounds, 3 and 5.
 */
using UnityEngine;
using BigInt;

/// <summary>
/// ゲーム共通定義、設定パラメーター類
/// </summary>
public class Define : MonoBehaviour {
    public const string WhiteSpriteName = "white";

    public const string TutorialSpriteBaseName = "bg_tutorial_";

    public const string IconSpriteBaceName = "user_icon_";

    public const string FavoriteSpriteBaceName = "favorite_";
    public const string CheckSpriteBaceName = "check_";

    public const string BasePointSpriteBaceName = "g_point_";
    public const string StartPointSpriteBaceName = "g_point_start_";
    public const string CurrentPointSpriteBaceName = "g_point_now_";
    public const string LineSpriteBaceName = "g_line_";



    public const int GridMin = 3, GridMax = 5;
}
