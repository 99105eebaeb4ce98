// Stand-in for Unity's uGUI (UnityEngine.UI): Graphic, Image, Text and RawImage as plain state, no drawing.
namespace UnityEngine.UI
{
	public class Graphic : MonoBehaviour
	{
		[SerializeField] private Color colorValue = Color.white;

		public Color color { get { return colorValue; } set { colorValue = value; } }
		public RectTransform rectTransform { get { return transform as RectTransform ?? gameObject.AddComponent<RectTransform>(); } }
	}

	public class Image : Graphic
	{
		[SerializeField, HideInInspector] private Sprite spriteValue;

		public Sprite sprite { get { return spriteValue; } set { spriteValue = value; } }
	}

	public class Text : Graphic
	{
		[SerializeField] private string textValue = "";

		public string text { get { return textValue; } set { textValue = value ?? ""; } }
	}

	public class RawImage : Graphic
	{
		[SerializeField, HideInInspector] private Texture textureValue;

		public Texture texture { get { return textureValue; } set { textureValue = value; } }
		/// <summary>
		/// A null texture gives null here, while uGUI's RawImage falls back to the material's
		/// texture or a white texture.
		/// </summary>
		public Texture mainTexture { get { return textureValue; } }

		public void SetNativeSize()
		{
			if (textureValue != null) rectTransform.sizeDelta = new Vector2(textureValue.width, textureValue.height);
		}
	}
}
