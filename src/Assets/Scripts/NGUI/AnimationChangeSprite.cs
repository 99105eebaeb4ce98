/*
 * Steps through spriteList, handing each sprite to a UISprite by name and to a UI2DSprite
 * directly. Setting next triggers one step in LateUpdate, and next is then cleared.
 */
using UnityEngine;
using System.Collections.Generic;

public class AnimationChangeSprite : MonoBehaviour {

	[SerializeField] private List<Sprite> spriteList;
	
	[HideInInspector] private UISprite uiSprite;
	[HideInInspector] private UI2DSprite ui2DSprite;

	private int count;

	public bool next;

	//---------------------------------------------------------------------
	void OnEnable ()
	{
		uiSprite = gameObject.GetComponent<UISprite>();
		ui2DSprite = gameObject.GetComponent<UI2DSprite>();

		count = 0;

	}
	
	void LateUpdate ()
	{

		if (next) {
			AnimationNext();
			next = false;
		
		}
	}
	
	public void AnimationNext()
	{
	
		if (spriteList == null || spriteList.Count == 0) {
			return;
		}
	
		// The index wraps before it is used, so with three sprites successive calls show 0, 1, 2,
		// 0.
		if (count >= spriteList.Count) {
			count = 0;
		}
		
		if (uiSprite != null) {
			uiSprite.spriteName = spriteList[count].name;
		}
		
		if (ui2DSprite != null) {
			ui2DSprite.nextSprite = spriteList[count];
		}
		
		count ++;
	
	}


}
