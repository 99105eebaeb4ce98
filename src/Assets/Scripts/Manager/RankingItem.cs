/*
 * Fills one ranking row and counts rows the first time each is enabled. Initialize sets ordinal,
 * score with unit, name and country; OnEnable bumps RankingManager.GenerateCount once per item.
 */
using UnityEngine;
using System;

public class RankingItem : MonoBehaviour {

	[SerializeField]
	private UILabel numberUILabel;

	[SerializeField]
	private UILabel scoreUILabel;

	[SerializeField]
	private UILabel nameUILabel;

	[SerializeField]
	private UILabel countryUILabel;

	[SerializeField]
	private UISprite countryUISprite;

	public GameObject itemChild;

	private int count = 0;

	public void Initialize(int number, int score, string name, DateTime date, string country, int rankingType)
	{
		// 1 to 3 get "st", "nd", "rd"; above 3 appends "th"; zero or less leaves the label as it
		// was.
		if(number == 1)
		{
			numberUILabel.text = "1st";
		}
		if(number == 2)
		{
			numberUILabel.text = "2nd" ;
		}
		if(number == 3)
		{
			numberUILabel.text = "3rd" ;
		}
		if(number > 3)
		{
			numberUILabel.text = number + "th";
		}

		var stringResult = "";
        // Only language 1 adds a unit suffix, chosen by rankingType 0 or any other value;
        // otherwise the score is bare.
        if (LocalizeData.LanguageType == 1)
        {
			if (rankingType == 0)
			{
				stringResult = "匹";
			}
			else
			{
				stringResult = "回";
			}
        }
		scoreUILabel.text = "" + score + stringResult;

        if (string.IsNullOrEmpty(name))
		{
			nameUILabel.text = "NO NAME";
		}
		else
		{
			nameUILabel.text = name;
		}
		countryUILabel.text = "" + country.ToUpper() + "";
		// The upper-cased country code doubles as the flag sprite name.
		countryUISprite.spriteName = country.ToUpper();
	}

	void OnEnable ()
	{
		// count keeps re-enables from adding to GenerateCount again.
		if (count == 0)
		{
			RankingManager.GenerateCount++;
		}
		count++;
	}
}
