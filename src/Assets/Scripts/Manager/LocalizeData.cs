/*
 * Chooses between two languages and keeps the choice in PlayerPrefs. SetLanguage turns the stored
 * value into the static LanguageType, and the button toggles it and refreshes the sprite.
 */
using UnityEngine;

public class LocalizeData : MonoBehaviour
{
	[SerializeField]
	private UISprite localizeUISprite;

	[SerializeField]
	private Sprite spriteJp;
	[SerializeField]
	private Sprite spriteUs;

	public const string LanguageSave = "LanguageSave";

	public enum LangType { Japanese = 1 }
	public static int LanguageType = 1;

	public static int Language
	{
		get
		{
			// Returns 0 when nothing was saved yet, which SetLanguage reads as unset.
			return PlayerPrefs.GetInt (LanguageSave);
		}
		set
		{
			PlayerPrefs.SetInt (LanguageSave, value);
		}
	}

	public static void SetLanguage()
	{
		// Unset follows the device language; stored 1 is Japanese, any other value is 2.
		if (Language == 0)
		{
			if (Utility.Japanese == true)
			{
				LanguageType = 1;
			}
			else
			{
				LanguageType = 2;	
			}
		}
		else if(Language == 1)
		{
			LanguageType = 1;
		}
		else
		{
			LanguageType = 2;
		}
	}

	public void ChangeLanguageButton()
	{
		if(LanguageType == 1)
		{
			LanguageType = 2;
			Language = 2;
		}
		else
		{
			LanguageType = 1;
			Language = 1;
		}
		
		PlayerPrefs.Save ();

		// Reapplies the sprite immediately for the new language.
		OnEnable ();
	}

	void OnEnable()
	{
		if (LanguageType == 1)
		{
			if (localizeUISprite != null)
			{
				localizeUISprite.spriteName = spriteJp.name;
			}
		}
		else
		{
			if (localizeUISprite != null)
			{
				localizeUISprite.spriteName = spriteUs.name;
			}
		}
	}
}
