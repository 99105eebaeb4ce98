/*
 * Hides its GameObject once the current state on layer 0 has played through once, re-enabling the
 * Animator first.
 */
using UnityEngine;

public class AnimationActiveFalseToObject : MonoBehaviour {

	public Animator anim;
	protected AnimatorStateInfo animInfo;

	void Update () {
		if (anim.runtimeAnimatorController != null) {
			animInfo = anim.GetCurrentAnimatorStateInfo (0);
			if (animInfo.normalizedTime >= 1.0f) {
				anim.enabled = true;
				gameObject.SetActive (false);
			}
		}
	}
}
