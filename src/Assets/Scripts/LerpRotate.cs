/*
 * Records the starting local rotation, local position and Rigidbody on Start; Update does nothing.
 */
using UnityEngine;

public class LerpRotate : MonoBehaviour
{
	private Quaternion to;

	private Vector3 lp;

	private Rigidbody r;

	private void Start()
	{
		to = transform.localRotation;
		lp = transform.localPosition;
		r = GetComponent<Rigidbody>();
	}

	private void Update()
	{
	}
}
