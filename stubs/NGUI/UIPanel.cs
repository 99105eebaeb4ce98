// Stand-in for NGUI's panels and scrolling (UIPanel, UIDrawCall.Clipping, UIScrollView, UICenterOnChild, SpringPanel,
// UIRoot). A panel's clip region stays put while the panel moves: moving it by d shifts its clipOffset by -d.
using UnityEngine;

public class UIDrawCall
{
	public enum Clipping { None, SoftClip }
}

public class UIRoot : MonoBehaviour { }

public class UIPanel : UIRect
{
	[SerializeField] private float alphaValue = 1f;
	public UIDrawCall.Clipping clipping = UIDrawCall.Clipping.None;
	public Vector2 clipOffset;

	public override float alpha { get { return alphaValue; } set { alphaValue = Mathf.Clamp01(value); } }
}

public class UIScrollView : MonoBehaviour
{
	public enum Movement { Horizontal, Vertical, Unrestricted }

	public Movement movement = Movement.Horizontal;
	private bool startKept;
	private Vector3 startPosition;
	private Vector2 startOffset;

	public UIPanel panel { get { return GetComponent<UIPanel>(); } }
	public bool canMoveHorizontally { get { return movement != Movement.Vertical; } }
	public bool canMoveVertically { get { return movement != Movement.Horizontal; } }

	void Awake()
	{
		KeepStart();
	}

	private void KeepStart()
	{
		if (startKept) return;
		startKept = true;
		startPosition = transform.localPosition;
		if (panel != null) startOffset = panel.clipOffset;
	}

	// Back to the start of the content: where the panel stood when the scroll view began.
	public void ResetPosition()
	{
		KeepStart();
		SpringPanel spring = GetComponent<SpringPanel>();
		if (spring != null) spring.enabled = false;
		transform.localPosition = startPosition;
		if (panel != null) panel.clipOffset = startOffset;
	}
}

// Moves a panel to a target position, easing in like a spring, then stops.
public class SpringPanel : MonoBehaviour
{
	public Vector3 target;
	public float strength = 10f;

	public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
	{
		SpringPanel sp = go.GetComponent<SpringPanel>();
		if (sp == null) sp = go.AddComponent<SpringPanel>();
		sp.target = pos;
		sp.strength = strength;
		sp.enabled = true;
		return sp;
	}

	void Update()
	{
		Vector3 before = transform.localPosition;
		Vector3 after = Vector3.Lerp(before, target, 1f - Mathf.Exp(-strength * Time.deltaTime));
		if ((target - after).sqrMagnitude < 0.0001f)
		{
			after = target;
			enabled = false;
		}
		transform.localPosition = after;
		UIPanel panel = GetComponent<UIPanel>();
		if (panel != null) panel.clipOffset -= (Vector2)(after - before);
	}
}

// Centers the clicked child in its panel's clip region.
public class UICenterOnChild : MonoBehaviour
{
	public float springStrength = 8f;

	public void CenterOn(Transform target)
	{
		UIPanel panel = NGUITools.FindInParents<UIPanel>(gameObject);
		if (panel == null || target == null) return;
		Vector3 offset = panel.cachedTransform.InverseTransformPoint(target.position) - (Vector3)panel.clipOffset;
		UIScrollView scrollView = panel.GetComponent<UIScrollView>();
		if (scrollView != null && !scrollView.canMoveHorizontally) offset.x = 0f;
		if (scrollView != null && !scrollView.canMoveVertically) offset.y = 0f;
		offset.z = 0f;
		SpringPanel.Begin(panel.cachedGameObject, panel.cachedTransform.localPosition - offset, springStrength);
	}
}
