using UnityEngine;

/// <summary>
/// Reapplies the stored world rotation in every update phase, so rotation inherited or animated is
/// undone each step.
/// </summary>
public class RotateStop : MonoBehaviour {

	Vector3 vec;
	Vector3 firstPosition;

	[SerializeField]
	bool zero;
	// Use this for initialization
	void Start () 
	{
		// With zero set the rotation is held at identity. Otherwise the starting rotation is
		// frozen.
		if (zero == false) {
			vec = transform.eulerAngles;
		} else {
			vec = Vector3.zero;
		}
	}
	
	// Update is called once per frame
	void Update () {
		transform.eulerAngles = vec;
	}

	void FixedUpdate()
	{
		transform.eulerAngles = vec;
	}

	void LateUpdate()
	{
		transform.eulerAngles = vec;
	}
}
