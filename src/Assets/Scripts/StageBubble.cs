/*
 * Reads the stage and map text assets once, in the static constructor, before the class is first
 * used.
 */
using UnityEngine;

public partial class StageBubble : MonoBehaviour
{
    public static string MapFloor;                              //マップの床

    //ステージデータの読み込み
    static StageBubble()
    {
        StageInt = 9;
        // Carriage returns are removed first, so CRLF files split cleanly; commas and newlines
        // both end a cell.
        StageResource = Resources.Load<TextAsset>("BubbleStage").text.Replace("\r", "").Split(',', '\n');
        // Split on newlines only, giving one string per map row.
        MapResource = Resources.Load<TextAsset>("BubbleMap").text.Replace("\r", "").Split('\n');
    }


}
