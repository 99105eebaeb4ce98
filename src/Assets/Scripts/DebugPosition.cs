/*
 * Logs the world position every frame, either as name plus vector or as separate X, Y and Z values
 * when detail is set.
 */
using UnityEngine;

public class DebugPosition : MonoBehaviour
{
	[SerializeField]
	private bool detail;

	private void Update()
	{
		if (!detail)
		{
			Debug.Log(gameObject.name + " : " + transform.position);
		}
		else
		{
			Debug.Log("X : " + transform.position.x + ", Y : " + transform.position.y + ", Z : " + transform.position.z);
		}
	}
}
