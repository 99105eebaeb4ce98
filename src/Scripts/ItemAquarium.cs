/*
 * Keeps a draggable aquarium decoration inside a box of ±214 on x and -280 to 280 on y in local
 * space. Press and release are passed to AquariumManager. LateUpdate clamps the position after all
 * Update calls in the frame have moved it.
 */
using UnityEngine;

public class ItemAquarium : MonoBehaviour {

	[SerializeField]
	private AquariumManager aquariumManager;
	public UISprite uiSprite;

	public int type = 1;

	private float limitX = 214.0f;
	private float limitTopY  = 280.0f;
	private float limitBottomY = -280.0f;

	void OnPress(bool isDown) {
		if(isDown) {
			aquariumManager.DecorationItemTap(this);
		} else {
			aquariumManager.DecorationItemRelease(this);
		}
	}

	void LateUpdate() {
		LimitCheck();
	}

	/// <summary>
	/// Unlike LimitCheck, this clamps only the first axis found out of range and returns false, and
	/// true means the item was already inside. A corner overshoot such as (300, 400) fixes only x
	/// on this call.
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

	private void LimitCheck() {
		// Separate checks fix both axes in one pass, e.g. (300, 400) becomes (214, 280).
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
