/*
 * Pins the object to a stored world position after each frame's movement, optionally leaving its z
 * free.
 */
using UnityEngine;

public class KeepWorldPosition : MonoBehaviour {

	[SerializeField]
	private bool zKeep;

	public Vector3 vecKeep;

	// Use this for initialization
	void Start () {
		// A zero vector counts as unset, so the position at start is used instead.
		if (vecKeep == default(Vector3)) 
		{
			vecKeep = this.transform.position;
		}
	}

	void LateUpdate () {
		if (zKeep == false) {
			this.transform.position = vecKeep;
		} else {
			this.transform.position = new Vector3 (vecKeep.x, vecKeep.y, this.transform.position.z);
		}
	}
}
