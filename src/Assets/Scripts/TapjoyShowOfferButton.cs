/*
 * Opens the offer wall through TapjoyPlacement.ShowWall on OnClick.
 */
using UnityEngine;
using TapjoyUnity;

public class TapjoyShowOfferButton : MonoBehaviour 
{
	void OnClick ()
	{
		TapjoyPlacement.ShowWall ();
	}
}
