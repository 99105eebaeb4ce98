// Stand-in for NGUI's UIInput and UIPopupList: the typed value, shown on the label (the default text while empty),
// and a popup list that is open from its click until a value is chosen.
using System.Collections.Generic;
using UnityEngine;

public class UIInput : MonoBehaviour
{
	public UILabel label;
	[SerializeField] private string valueText = "";
	[SerializeField] private string defaultTextValue = "";

	public string value { get { return valueText; } set { valueText = value ?? ""; UpdateLabel(); } }
	public string defaultText { get { return defaultTextValue; } set { defaultTextValue = value ?? ""; UpdateLabel(); } }

	// what the keyboard types (NGUI's UIInput.Insert)
	protected virtual void Insert(string text) { value += text; }

	private void UpdateLabel()
	{
		if (label != null) label.text = valueText.Length == 0 ? defaultTextValue : valueText;
	}
}

public class UIPopupList : MonoBehaviour
{
	private static UIPopupList openList;
	public List<string> items = new List<string>();
	[SerializeField] private string valueText = "";

	public static bool isOpen { get { return openList != null; } }

	public string value
	{
		get { return valueText; }
		set
		{
			valueText = value ?? "";
			if (openList == this) openList = null;
		}
	}

	void OnClick()
	{
		openList = openList == this ? null : this;
	}

	void OnDisable()
	{
		if (openList == this) openList = null;
	}
}
