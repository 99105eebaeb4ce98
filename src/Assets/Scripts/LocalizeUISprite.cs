/*
 * Swaps a UISprite's sprite name or a UI2DSprite's sprite by language: jpSprite when LanguageType
 * is 1, usSprite otherwise. Targets that are not assigned are looked up on the same object, both
 * in the editor through OnValidate and at enable time. Update reruns OnEnable every frame, so a
 * language change takes effect without re-enabling the object.
 */
using UnityEngine;

public class LocalizeUISprite : MonoBehaviour
{
	[SerializeField]
	private bool set;

	[SerializeField]
	private UISprite targetUISprite;

	[SerializeField]
	private UI2DSprite targetUI2DSprite;

	[SerializeField]
	private Sprite jpSprite;

	[SerializeField]
	private Sprite usSprite;

	private void OnValidate()
	{
		if (set)
		{
			set = false;
		}
		if (targetUISprite == null)
		{
			targetUISprite = gameObject.GetComponent<UISprite>();
		}
		if (targetUI2DSprite == null)
		{
			targetUI2DSprite = gameObject.GetComponent<UI2DSprite>();
		}
	}

	private void OnEnable()
	{
		// The lookup runs only when both targets are missing, and a null sprite for the current
		// language leaves the existing one in place.
		if (targetUISprite == null && targetUI2DSprite == null)
		{
			targetUISprite = gameObject.GetComponent<UISprite>();
			targetUI2DSprite = gameObject.GetComponent<UI2DSprite>();
		}
		if (targetUISprite != null)
		{
			if (LocalizeData.LanguageType == 1)
			{
				if (jpSprite != null)
				{
					// UISprite is set by name, so only the sprite's name is used here.
					targetUISprite.spriteName = jpSprite.name;
				}
			}
			else if (usSprite != null)
			{
				targetUISprite.spriteName = usSprite.name;
			}
		}
		if (targetUI2DSprite != null)
		{
			if (LocalizeData.LanguageType == 1)
			{
				if (jpSprite != null)
				{
					targetUI2DSprite.sprite2D = jpSprite;
				}
			}
			else if (usSprite != null)
			{
				targetUI2DSprite.sprite2D = usSprite;
			}
		}
	}

	private void Update()
	{
		OnEnable();
	}
}
