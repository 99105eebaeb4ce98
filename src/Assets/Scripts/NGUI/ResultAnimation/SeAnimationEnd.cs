/*
 * Once firstTutaAnim's layer-0 state reaches 0.8 normalized time, audio plays, and secondAudio too
 * if secondSeFlg is set; check latches so this happens only once.
 */
using UnityEngine;

public class SeAnimationEnd : MonoBehaviour {

	[SerializeField] private Audio audio;
	[SerializeField] private Audio secondAudio;
	
	[SerializeField] private Animator firstTutaAnim;
	protected AnimatorStateInfo firstTutaAnimInfo;
	
	[SerializeField] private bool secondSeFlg;
	
	private bool check;
	
	//-----------------------------------------------
	
	void Update () {
	
		firstTutaAnimInfo = firstTutaAnim.GetCurrentAnimatorStateInfo(0);

		if (!check && firstTutaAnimInfo.normalizedTime >= 0.8f) {
			check = true;
			AudioManager.Play (audio);
			
			if (secondSeFlg) {
			AudioManager.Play (secondAudio);
			}
		}
	
	}
	
	
	
}
