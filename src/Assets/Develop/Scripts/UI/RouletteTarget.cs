/*
 * Keeps a roulette slot's item display upright by clearing its world rotation every frame.
 */
using UnityEngine;

public class RouletteTarget : MonoBehaviour {
	public GameObject itemObject = null;
	public UISprite itemSprite= null;
	public UILabel itemNum= null;
	public UI2DSprite frameSprite= null;

	private Vector3 rot = Vector3.zero;

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// World angles are zeroed, not local ones, so any rotation inherited from a spinning
		// parent is cancelled.
		itemObject.gameObject.transform.eulerAngles = Vector3.zero;
	}
}
