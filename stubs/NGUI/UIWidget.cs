// Stand-in for NGUI's widgets (UIRect, UIWidget, UILabel, UISprite, UI2DSprite, UIAtlas): plain state, no drawing.
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
	public abstract float alpha { get; set; }
	public Transform cachedTransform { get { return transform; } }
	public GameObject cachedGameObject { get { return gameObject; } }
}

public class UIWidget : UIRect
{
	[SerializeField] private Color colorValue = Color.white;
	[SerializeField] private int depthValue;
	[SerializeField] private int widthValue = 100;
	[SerializeField] private int heightValue = 100;

	public Color color { get { return colorValue; } set { colorValue = value; } }
	public override float alpha { get { return colorValue.a; } set { colorValue.a = value; } }
	public int depth { get { return depthValue; } set { depthValue = value; } }
	/// <summary>
	/// Any width or height is kept here, even zero or negative, while NGUI's UIWidget raises a
	/// value below minWidth or minHeight to that minimum.
	/// </summary>
	public int width { get { return widthValue; } set { widthValue = value; } }
	public int height { get { return heightValue; } set { heightValue = value; } }

	public void SetDimensions(int w, int h)
	{
		width = w;
		height = h;
	}
}

public class UILabel : UIWidget
{
	[SerializeField] private string textValue = "";

	public string text { get { return textValue; } set { textValue = value ?? ""; } }
}

public class UIAtlas : MonoBehaviour { }

public class UIBasicSprite : UIWidget
{
	[SerializeField] private float fillAmountValue = 1f;

	public float fillAmount { get { return fillAmountValue; } set { fillAmountValue = Mathf.Clamp01(value); } }
}

public class UISprite : UIBasicSprite
{
	[SerializeField] private string spriteNameValue = "";

	public string spriteName { get { return spriteNameValue; } set { spriteNameValue = value ?? ""; } }
}

// nextSprite is for animations: the widget takes it on its next update.
public class UI2DSprite : UIBasicSprite
{
	[System.NonSerialized] public Sprite nextSprite;
	[SerializeField, HideInInspector] private Sprite spriteValue;

	public Sprite sprite2D { get { return spriteValue; } set { spriteValue = value; } }

	void Update()
	{
		if (nextSprite == null) return;
		sprite2D = nextSprite;
		nextSprite = null;
	}
}
