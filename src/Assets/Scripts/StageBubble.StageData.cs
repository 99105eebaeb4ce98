/*
 * Loads one stage's settings into static fields from StageResource, a flat string array in which
 * entry 0 is skipped and each stage then takes StageInt consecutive entries. The map name comes
 * from MapResource.
 */
using UnityEngine;
 
public partial class StageBubble : MonoBehaviour {
	public static string MapGimmick;//ギミックマップの名前
	public static int SkillMax;//移動回数又は時間
	public static int Star2;
	public static int Star3;
	public static int StageInt;//何項目かゆ
	public static int StageMax;//最大ステージ数
	public static int StageNum;//現在のステージ
    public static int DeathMoves;
	public static int ClearScore;//クリアスコア
	public static int CharacterType;//キャラクタータイプ
	public static int StageType;//ステージのタイプ
	public static string Hall;//初期盤面
	public static string[] StageResource;
	public static string[] MapResource;


	 public static void StageSet(int stageNum) {

	        // Example: 28 entries with StageInt 9 gives (28 - 1) / 9 = 3 stages.
	        StageMax = (StageResource.Length - 1) / StageInt;
	        // Stage numbers start at 1. Stage 2 with StageInt 9 starts at 18 - 8 = 10, and its
	        // nine fields fill entries 10 to 18.
	        StageNum = int.Parse(StageResource[stageNum * StageInt - (StageInt - 1)]);
            DeathMoves = int.Parse(StageResource[stageNum * StageInt - (StageInt - 2)]);
	        ClearScore = int.Parse(StageResource[stageNum * StageInt - (StageInt - 3)]);
	        StageType = int.Parse(StageResource[stageNum * StageInt - (StageInt - 4)]);
	        CharacterType = int.Parse(StageResource[stageNum * StageInt - (StageInt - 5)]);
	        SkillMax = int.Parse(StageResource[stageNum * StageInt - (StageInt - 6)]);
			Star2 = int.Parse(StageResource[stageNum * StageInt - (StageInt - 7)]);
			Star3 = int.Parse(StageResource[stageNum * StageInt - (StageInt - 8)]);
	        Hall = StageResource[stageNum * StageInt - (StageInt - 9)];
	        
	        MapGimmick = MapResource[stageNum];

	}
	
}
