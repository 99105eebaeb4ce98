/*
 * Moves a spawned fragment in a straight line at a random speed along a fixed angle, destroying it
 * once it leaves a local box of ±270 by ±460. Initialize should run after the fragment is placed,
 * since it records the start position, randomizes rotation and uniform scale, and picks the speed.
 */
using UnityEngine;

public class Fragment : MonoBehaviour
{
	private int angle;

	private float speed = 0.2f;

	private float firstTimer;

	private Vector3 target;

	private bool firstFlg;

	private float add;

	public void Initialize(int angle, float sizeMin, float sizeMax, float speedMin, float speedMax)
	{
		this.angle = angle;
		target = transform.position;
		int num = Random.Range(0, 2);
		float num2 = Random.Range(-360f, 360f);
		transform.localRotation = Quaternion.Euler(new Vector3(0f, 0f, transform.localRotation.z + num2));
		float num3 = Random.Range(sizeMin, sizeMax);
		transform.localScale = new Vector2(num3, num3);
		firstTimer = 5f;
		speed = Random.Range(speedMin, speedMax);
	}

	private void Update()
	{
		if (!firstFlg)
		{
			firstTimer -= Time.deltaTime;
		}
		// The angle in degrees becomes a unit direction; for example, 90 gives (0, 1, 0), so the
		// fragment moves straight up by speed units per second.
		float num = (float)angle * Mathf.Deg2Rad;
		Vector3 val = new Vector3(Mathf.Cos(num), Mathf.Sin(num), 0f);
		transform.position = transform.position + val * speed * Time.deltaTime;
		Vector3 localPosition = transform.localPosition;
		// Bounds are checked on the local position, so they are relative to the parent; crossing
		// any side destroys the object.
		if (localPosition.x < -270f)
		{
			Object.Destroy(gameObject);
		}
		else
		{
			Vector3 localPosition2 = transform.localPosition;
			if (localPosition2.x > 270f)
			{
				Object.Destroy(gameObject);
			}
			else
			{
				Vector3 localPosition3 = transform.localPosition;
				if (localPosition3.y < -460f)
				{
					Object.Destroy(gameObject);
				}
				else if (transform.localPosition.y > 460f)
				{
					Object.Destroy(gameObject);
				}
			}
		}
	}

	/// <summary>
	/// Works like the straight move, but add grows by 0.008 radians per call, so the heading turns
	/// gradually and the path curves.
	/// </summary>
	private void RotateMove()
	{
		firstTimer -= Time.deltaTime;
		add += 0.008f;
		float num = (float)angle * Mathf.Deg2Rad + add;
		Vector3 val = new Vector3(Mathf.Cos(num), Mathf.Sin(num), 0f);
		transform.position = transform.position + val * speed * Time.deltaTime;
	}
}
