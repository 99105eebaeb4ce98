/*
 * Sets a label's text to one of two strings by LocalizeData.LanguageType, refreshed every frame.
 */
using UnityEngine;

public class LocalizeText : MonoBehaviour
{
	[SerializeField]
	private bool set;

	[SerializeField]
	private UILabel targetUILabel;

	[Multiline]
	[SerializeField]
	private string jpString;

	[Multiline]
	[SerializeField]
	private string usString;
	
    private void OnValidate()
    {
		if(set == true)
		{
			// Resets at once in the editor; the only effect kept is filling an empty label
			// reference from this object.
			set = false;
		}

        if (targetUILabel == null)
        {
			targetUILabel = gameObject.GetComponent<UILabel> ();
        }
    }

	void OnEnable()
	{
        if (targetUILabel == null)
        {
            targetUILabel = gameObject.GetComponent<UILabel>();
        }

        if (targetUILabel != null)
		{
			if (LocalizeData.LanguageType == 1)
			{
                // An empty string leaves the label's current text untouched.
                if (!string.IsNullOrEmpty(jpString))
                    targetUILabel.text = jpString;
			}
			else
			{
                if (!string.IsNullOrEmpty(usString))
                    targetUILabel.text = usString;
			}
        }
    }

    private void Update()
    {
        // Rerunning every frame keeps the label in step with language changes made elsewhere.
        OnEnable();
    }
}
