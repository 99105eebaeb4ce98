// Stand-in for NGUI's tweens (UITweener, TweenScale): while enabled, a tween runs from its start to its end over its
// duration (after its delay), driven by Update, then disables itself.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public float delay;
	public float duration = 1f;
	private float factor;
	private float delayLeft;

	void Start()
	{
		delayLeft = delay;
	}

	public void ResetToBeginning()
	{
		factor = 0f;
		delayLeft = delay;
		OnUpdate(factor);
	}

	public void PlayForward()
	{
		enabled = true;
	}

	void Update()
	{
		if (delayLeft > 0f)
		{
			delayLeft -= Time.deltaTime;
			return;
		}
		float step = duration > 0f ? Time.deltaTime / duration : 1f;
		factor = Mathf.Clamp01(factor + step);
		OnUpdate(factor);
		if (factor >= 1f) enabled = false;
	}

	protected abstract void OnUpdate(float factor);
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one;
	public Vector3 to = Vector3.one;

	protected override void OnUpdate(float factor)
	{
		transform.localScale = Vector3.LerpUnclamped(from, to, factor);
	}
}
