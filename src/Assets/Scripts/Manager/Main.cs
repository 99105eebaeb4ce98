/*
 * Loads the Title scene as soon as this object starts.
 */
using UnityEngine;

	public class Main : MonoBehaviour
	{
	void Start ()
	{
		Application.LoadLevel ("Title");
	}
	}
