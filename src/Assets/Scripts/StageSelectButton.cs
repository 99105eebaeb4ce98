/*
 * Handles one stage button in a scrollable stage list. OnDown stores the press position and stage
 * number in StageSelectManager. OnUp starts the stage only if the pointer stayed within 3 pixels
 * of that press, the stage is unlocked and no scene change has begun. Starting spends a life when
 * a no-life dialog is assigned, blocks further presses through SceneChange, and loads the Game
 * scene after a 0.3 s fade to black.
 */
using UnityEngine;

public class StageSelectButton : MonoBehaviour {
	
	bool releaseFlg;

	public UILabel numberUILabel;

	[SerializeField]
	int stageNumber;

	[SerializeField]
	GameObject noLifeDialog;

	/// <summary>
	/// Only the unlock flag is kept; number and star are not read here.
	/// </summary>
	public void Initialize(bool release,int number,int star)
	{
		releaseFlg = release;
	}

	/// <summary>
	/// Sets the stage number and adds a copy of the label template as a child that shows that
	/// number.
	/// </summary>
	public void InitializeFirst(int number)
	{
		stageNumber = number;
		UILabel label = (UILabel)Instantiate(numberUILabel);
		label.transform.SetParent(transform,true);
		label.transform.localScale = new Vector3(1,1,1);
		label.transform.localPosition = new Vector3(0,0,0);
		label.text = number.ToString();
		label.gameObject.SetActive(true);
	}


	public void OnClick()
	{
		this.OnDown();
	}

	public void OnDown()
	{
		if (!releaseFlg || StageSelectManager.SceneChange) {
			return;
		}
		
		StageSelectManager.downPositin = Input.mousePosition;
		
		StageSelectManager.StageNum = stageNumber;
		
		StageSelectManager.PushFlg = true;
	}
	
	static ScreenFadeManager.OnComplete mz;
	Vector3 downPositin = Vector3.zero;
	Vector3 upPositin = Vector3.zero;
	
	public void OnUp()
	{
		upPositin = Input.mousePosition;
		
		// A zero press position counts as no press, and a move of more than 3 px counts as a drag.
		// Pressing at (100,200) and releasing at (102,201) is 2.2 px and starts the stage;
		// releasing at (110,200) does not.
		if (StageSelectManager.downPositin == Vector3.zero || Vector3.Distance (StageSelectManager.downPositin, upPositin) > 3f) 
		{
			return;
		}

		if (!releaseFlg || StageSelectManager.SceneChange) 
		{
			return;
		}

		// Without a no-life dialog, lives are neither checked nor spent.
		if (noLifeDialog != null)
		{
			if (LifeManager.Life == 0)
			{
				noLifeDialog.SetActive(true);
				return;
			}
			LifeManager.UseLife();
		}

		//開始初期化
		StageSelectManager.SceneChange = true;
		ScreenFadeManager screenFadeManager = ScreenFadeManager.Instance;
        screenFadeManager.FadeOut(0.3f, Color.black, () =>
        {
            Application.LoadLevel("Game");
        });
		
		Debug.Log(Vector3.Distance(this.downPositin, this.upPositin));
	}	

	public void ToCenter()
	{
		UICenterOnChild centerOnChild = NGUITools.FindInParents<UICenterOnChild>(gameObject);
		UIPanel panel = NGUITools.FindInParents<UIPanel>(gameObject);
		
		if (centerOnChild != null)
		{
			if (centerOnChild.enabled)
			{
				centerOnChild.CenterOn(transform);
			}
		}
		else if (panel != null && panel.clipping != UIDrawCall.Clipping.None)
		{
			UIScrollView scrollView = panel.GetComponent<UIScrollView>();
			
			// Negating the child's panel-local position moves the panel so the child sits at its
			// origin; any axis the scroll view cannot move keeps its current value.
			Vector3 vector = -panel.cachedTransform.InverseTransformPoint(transform.position);
			
			if (!scrollView.canMoveHorizontally)
			{
				Vector3 _v = panel.cachedTransform.localPosition;
				vector.x = _v.x;
			}
			if (!scrollView.canMoveVertically)
			{
				vector.y = panel.cachedTransform.localPosition.y;
			}
			
			SpringPanel.Begin(panel.cachedGameObject, vector, 6f);
		}
	}
}
