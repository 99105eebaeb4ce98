/*
 * Stores stage progress in PlayerPrefs and sets up the stage select buttons. Level is the count of
 * cleared stages, and stars are kept per stage under StarSave plus the stage number. Start numbers
 * each button from 1 and unlocks it when its index is at most Level.
 */
using UnityEngine;

public class StageSelectManager : MonoBehaviour
{
	public const string LevelSave = "LevelSave";

	public static bool SceneChange;
	public static bool PushFlg;
	public static Vector3 downPositin;
	//選んだステージ
	public static int StageNum = 1;
	public static bool ScrollSetFlg;
	public static bool ReleaseFlg;
	public static bool NextFlg;
	public static int NextStageNumber;

	public bool lifeFlg;

	[SerializeField]
	System.Collections.Generic.List<StageSelectButton> stageButtonList = new System.Collections.Generic.List<StageSelectButton>();

	//クリアしたステージ数
	public static int Level
	{
		set { PlayerPrefs.SetInt(LevelSave, value); }
		get { return PlayerPrefs.GetInt(LevelSave); }
	}

	//星
	static public void StarRecord(int stageNum, int value)
	{
		string saveUserName = "StarSave";
		PlayerPrefs.SetInt(saveUserName + stageNum, value);
	}
	static public int StarLoad(int stageNum)
	{
		string saveUserName = "StarSave";
		return PlayerPrefs.GetInt(saveUserName + stageNum);
	}

	void Start()
	{
		SceneChange = false;
		for (int i = 0; i < stageButtonList.Count; i++)
		{
			stageButtonList[i].InitializeFirst(i + 1);
			// Index i is stage i+1, so Level 2 opens stages 1 to 3, and unset keys read as 0,
			// which opens only stage 1.
			stageButtonList[i].Initialize(i <= Level, i + 1, StarLoad(i + 1));
		}
	}
}
