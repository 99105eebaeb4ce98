/*
 * On click, sets the target, or this GameObject when unassigned, active or inactive according to
 * active.
 */
using UnityEngine;

[ExecuteInEditMode]
public class ObjectSetActive : MonoBehaviour {

	[SerializeField]
	private GameObject target;
	[SerializeField]
	private bool active;

	void OnEnable () {
		if (target == null) {
			target = this.gameObject;
		}
	}

	public void OnClick () {
		if (target == null) {
			return;
		}

		target.SetActive (active);
	}
}
