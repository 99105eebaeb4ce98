/*
 * Opens the serialized url with Application.OpenURL whenever Open is called.
 */
using UnityEngine;

public class OpenUrl : MonoBehaviour {

	[SerializeField]
	private string url;

	public void Open(){
		Application.OpenURL (url);
	}
}
