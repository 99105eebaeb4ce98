/*
 * Each frame reads the animator's layer-0 state and sets firstFlg once its normalized time reaches
 * soundTimer; OnEnable clears the flag.
 */
using UnityEngine;

public class AnimationEndAction : MonoBehaviour
{
	[SerializeField]
	private Animator firstTutaAnim;

	protected AnimatorStateInfo firstTutaAnimInfo;

	[SerializeField]
	private float soundTimer;

	private bool firstFlg;

	private void OnEnable()
	{
		firstFlg = false;
	}

	private void Update()
	{
		firstTutaAnimInfo = firstTutaAnim.GetCurrentAnimatorStateInfo(0);
		if (firstTutaAnimInfo.normalizedTime >= soundTimer && !firstFlg)
		{
			firstFlg = true;
		}
	}
}
