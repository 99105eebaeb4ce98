/*
 * Each frame sizes the label to jpSize when LanguageType is 1 and to usSize otherwise; it does
 * nothing without a label.
 */
using Cross;
using UnityEngine;

public class LocalizeUILabelWidget : MonoBehaviour
{
	[SerializeField]
	private UILabel uiLabel;

	[SerializeField]
	private Point jpSize;

	[SerializeField]
	private Point usSize;

	private void Update()
	{
		if (uiLabel != null)
		{
			if (LocalizeData.LanguageType == 1)
			{
				uiLabel.SetDimensions(jpSize.x, jpSize.y);
				return;
			}
			uiLabel.SetDimensions(usSize.x, usSize.y);
		}
	}
}
