/*
 * Keeps a decoration sprite inside a fixed rectangle of local positions and tells the
 * GoldFishManager when it is pressed or released. Every frame LateUpdate clamps the position, and
 * LimitJudge offers a one-step clamp that also reports whether the item was inside.
 */
using UnityEngine;

public class ExDecorationItem : MonoBehaviour {

	[SerializeField]
	private GoldFishManager goldFishManager;
	public UISprite uiSprite;
	
	// タップフラグ
	private bool tapFlg = false;

	public int type = 1;
	
	/// <summary>
	/// The allowed local area is x from -214 to 214 and y from -280 to 280.
	/// </summary>
	private float limitX = 214.0f;
	private float limitTopY  = 280.0f;
	private float limitBottomY = -280.0f;
	
	// ゲームビュー内にボタンが押された時の処理
	void OnPress(bool isDown) {

		if(isDown) {
			goldFishManager.ExDecorationItemTap(this);
			tapFlg = true;
		} else {
			goldFishManager.ExDecorationItemRelease(this);
			tapFlg = false;
		}
	
	}

	/// <summary>
	/// LateUpdate runs after every Update call, so moves made this frame are clamped before
	/// rendering.
	/// </summary>
	void LateUpdate() {
		LimitCheck();
	}

	/// <summary>
	/// Fixes only the first bound broken, in the order right, left, top, bottom, and returns false;
	/// (300, 400) becomes (214, 400), leaving y outside.
	/// </summary>
	public bool LimitJudge() {
		if (transform.localPosition.x > limitX) {
			transform.localPosition = new Vector3(limitX, transform.localPosition.y, transform.localPosition.z);
			return false;
			
		} else if (transform.localPosition.x < -limitX) {
			transform.localPosition = new Vector3(-limitX, transform.localPosition.y, transform.localPosition.z);
			return false;
			
		} else if (transform.localPosition.y > limitTopY) {
			transform.localPosition = new Vector3(transform.localPosition.x, limitTopY, transform.localPosition.z);
			return false;
			
		} else if (transform.localPosition.y < limitBottomY) {
			transform.localPosition = new Vector3(transform.localPosition.x, limitBottomY, transform.localPosition.z);
			return false;
		}

		return true;
	}
	
	/// <summary>
	/// Clamps both axes in one pass, so (300, 400) becomes (214, 280).
	/// </summary>
	public void LimitCheck() {
		if (transform.localPosition.x > limitX) {
			transform.localPosition = new Vector3(limitX, transform.localPosition.y, transform.localPosition.z);
		}
		if (transform.localPosition.x < -limitX) {
			transform.localPosition = new Vector3(-limitX, transform.localPosition.y, transform.localPosition.z);
		}
		if (transform.localPosition.y > limitTopY) {
			transform.localPosition = new Vector3(transform.localPosition.x, limitTopY, transform.localPosition.z);
		}
		if (transform.localPosition.y < limitBottomY) {
			transform.localPosition = new Vector3(transform.localPosition.x, limitBottomY, transform.localPosition.z);
		}
	}
}
