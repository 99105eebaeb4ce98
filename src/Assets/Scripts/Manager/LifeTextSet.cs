/*
 * Refreshes the life display every frame: the count, "FULL" at five or more, otherwise the time to
 * the next life as mm:ss, plus a plus icon shown only below five.
 */
using UnityEngine;
using UnityEngine.UI;

public class LifeTextSet : MonoBehaviour
{
	[SerializeField]
	private Text lifeText;

	[SerializeField]
	private Text lifeNumText;

	[SerializeField]
	private GameObject plusIcon;
	
	// Update is called once per frame
	void Update ()
    {
		TextSet ();
		if (plusIcon != null)
		{
			if(LifeManager.Life >= 5)
			{
				plusIcon.SetActive (false);
			}
			else
			{
				plusIcon.SetActive (true);
			}
		}

        // Negative life is clamped back to zero after the text is set.
        if (LifeManager.Life < 0)
        {
            LifeManager.Life = 0;
        }
    }
    
    private void TextSet()
    {
        lifeNumText.text = LifeManager.Life.ToString();

        if(LifeManager.Life >= 5)
			lifeText.text = "FULL";

        if (LifeManager.Life < 5)
        {
            var first = string.Empty;
            var second = string.Empty;
			// RestTime is in seconds; e.g. 125 gives 2 minutes and 5 seconds, shown as "02:05".
			int restMinuite = LifeManager.RestTime / 60;
			int restSecond = LifeManager.RestTime - restMinuite * 60;
            // A negative RestTime leaves the previous text in place.
            if (LifeManager.RestTime >= 0)
            {
				if (restMinuite.ToString().Length == 1)
                {
					if (restSecond.ToString().Length == 1)
                    {
						first = "0" + restMinuite;
						second = "0" + restSecond;
                    }
                    else
                    {
						first = "0" + restMinuite;
						second = string.Empty + restSecond;
                    }
                }
                else
                {
					if (restSecond.ToString().Length == 1)
                    {
						first = string.Empty + restMinuite;
						second = "0" + restSecond;
                    }
                    else
                    {
						first = string.Empty + restMinuite;
						second = string.Empty + restSecond;
                    }
                }
                lifeText.text = first + ":" + second;
            }
        }
    }

}
