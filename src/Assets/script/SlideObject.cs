/*
 * Slides the local position linearly from start to target once startTime has counted down.
 */
using UnityEngine;

public class SlideObject : MonoBehaviour {

	[SerializeField]
	private Vector3 start = new Vector3();
	[SerializeField]
	private Vector3 target = new Vector3();

	private float startTime;
	private float time = 0;
	private float aSpeed = 2;

	void Update () {
		startTime -= Time.deltaTime;
		if (startTime > 0) {
			return;
		}

		// With aSpeed 2, time reaches 1 after 0.5 seconds.
		time += (Time.deltaTime * aSpeed);
		if (time > 1) {
			time = 1;
		}
		transform.localPosition = Vector3.Lerp (start, target, time);
	}
}
