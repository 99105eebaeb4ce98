/*
 * Displays one achievement row: its title, its progress text with a unit suffix for the current
 * language, the reward sprite and amount, and a claim button whose look depends on getType.
 * AchieveManager creates each row and calls Initialize. The row's button calls AchieveGetButton,
 * which sends the stored values back to AchieveManager.AchieveGet only when the row is claimable.
 */
using UnityEngine;

public class Achieve:MonoBehaviour
{
	public int number;
	[SerializeField]
	private AchieveManager achieveManager;

	[SerializeField]
	private UILabel achieveTitleUILabel;
	[SerializeField]
	private UILabel achieveTitleNumUILabel;
	public AchieveManager.AchieveType achieveType;
	public int achieveNum;

	[SerializeField]
	private UISprite achieveGetUISprite;
	[SerializeField]
	private UILabel achieveGetNumUILabel;
	public AchieveManager.AchieveGiveType achieveGiveType;
	public int achieveGiveNum;

	//達成している項目かを調べるフラグ
	//0何もない 1獲得ボタンがある 2獲得済み
	public int getType;
	[SerializeField]
	private GameObject achieveClearObject;

	[SerializeField]
	private GameObject getButtonobject;
	[SerializeField]
	private Animator getButtonAnimation;
	[SerializeField]
	private UISprite getButtonUISprite;
	[SerializeField]
	private Sprite getButtonSpriteOn;
	[SerializeField]
	private Sprite getButtonSpriteOff;

	[SerializeField]
	private GameObject gotButtonObject;

	[SerializeField]
	private GameObject starObject;

	/// <summary>
	/// アチーブの内容の処理
	/// </summary>
	public void Initialize(int num,AchieveManager.AchieveType aType,int aNum,AchieveManager.AchieveGiveType aGiveType,int aGiveNum,string titleString,Sprite getSprite , int gType , int nowNum)
	{
		//内容
		number = num;
		achieveType = aType;
		achieveNum = aNum;
		achieveGiveType = aGiveType;
		achieveGiveNum = aGiveNum;
		getType = gType;

		string langString = string.Empty;
		// LanguageType 1 picks the Japanese suffixes and any other value the English ones; kinds
		// not listed, such as BubbleErase, keep an empty suffix. starObject is only switched on in
		// the Japanese StarGet case and is never switched off here.
		if (LocalizeData.LanguageType == 1) {
			switch (achieveType) {
			case AchieveManager.AchieveType.TotalDay:
				langString = "日";
				break;
			case AchieveManager.AchieveType.StageLevel:
				langString = "";
				break;
			case AchieveManager.AchieveType.StagePlayCount:
				langString = "回";
				break;
			case AchieveManager.AchieveType.StarGet:
				langString = "個";
				starObject.SetActive (true);
				break;
			}
		} else {
			switch (achieveType) {
			case AchieveManager.AchieveType.TotalDay:
				langString = " days";
				break;
			case AchieveManager.AchieveType.StageLevel:
				langString = "";
				break;
			case AchieveManager.AchieveType.StagePlayCount:
				langString = " times";
				break;
			case AchieveManager.AchieveType.StarGet:
				langString = "";
				break;
			}		
		}
		//タイトル
		achieveTitleUILabel.text = titleString;
		//もし報酬を獲得できていないなら現在値を表示
		if(getType != 2)
		{
			// Example: progress 7, target 10, TotalDay in English gives "7/10 days".
			achieveTitleNumUILabel.text = nowNum + "/" + achieveNum + langString;

			//もし現在値が取得するために必要な値を超えていたら達成値を最大値とする
			//そうしないと99/100とか表示されて達成してないと勘違いさせてしまう
			if(nowNum >= achieveNum)
			{
				// Progress above the target is capped, so 12 of 10 shows "10/10".
				achieveTitleNumUILabel.text = achieveNum + "/" + achieveNum + langString;
			}
		}
		else{
			achieveTitleNumUILabel.text = achieveNum + "/" + achieveNum + langString;
		}
		switch(achieveType)
		{
		case AchieveManager.AchieveType.TotalDay:
			break;
		case AchieveManager.AchieveType.StageLevel:
			if (LocalizeData.LanguageType == 1) {
				// StageLevel replaces the progress text entirely, so its current value is never
				// shown.
				achieveTitleNumUILabel.text = $"{achieveNum}をクリア";
			} else {
				achieveTitleNumUILabel.text = $"{achieveNum} cleared";
			}
			break;
		case AchieveManager.AchieveType.StagePlayCount:
			break;
		case AchieveManager.AchieveType.StarGet:
			break;
		}


		//報酬
		achieveGetUISprite.spriteName = getSprite.name;
		achieveGetNumUILabel.text ="x" + achieveGiveNum;

		// getType 1 shows an active, animated button. The else branch hides it for 0 and 2, and
		// the block below shows it again, greyed and still, for 0.
		if(getType == 1)
		{
			getButtonobject.SetActive(true);
			getButtonUISprite.spriteName = getButtonSpriteOn.name;
			getButtonAnimation.enabled = true;
		}
		else{
			getButtonobject.SetActive(false);
			getButtonUISprite.spriteName = getButtonSpriteOff.name;
			getButtonAnimation.enabled = false;
		}

		if(getType == 0)
		{
			getButtonobject.SetActive(true);
			getButtonUISprite.spriteName = getButtonSpriteOff.name;
			getButtonAnimation.enabled = false;
		}

		//獲得済みの演出
		if(getType == 2)
		{
			achieveClearObject.SetActive(true);
			gotButtonObject.SetActive(true);
		}
		else
		{
			achieveClearObject.SetActive(false);
			gotButtonObject.SetActive(false);
		}
		// Both claimable and claimed rows get the clear marker; only claimed rows also get the got
		// marker.
		if(getType == 1 || getType == 2)
		{
			achieveClearObject.SetActive(true);
		}
	}
	public void AchieveGetButton()
	{
		// Blocks claims on rows that are not yet reached (0) or already claimed (2).
		if(getType != 1)
		{
			return;
		}
		AchieveGet();
	}

	private void AchieveGet()
	{
		achieveManager.AchieveGet(number,achieveType,achieveNum,achieveGiveType,achieveGiveNum);
	}
}
