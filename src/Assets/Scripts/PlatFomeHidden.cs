/*
 * On every Awake, shows the Android object and hides the iOS one, whatever the platform.
 */
using UnityEngine;

public class PlatFomeHidden : MonoBehaviour {

	public GameObject androi_obj;
	public GameObject iOS_obj;

	void Awake () {

		androi_obj.SetActive (true);
		iOS_obj.SetActive (false);


	}
	
}
