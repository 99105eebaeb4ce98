/*
 * Re-enables this object 0.05 seconds after ActiveTrue, re-running its enable callbacks.
 */
using UnityEngine;

public class ActiveGameObject : MonoBehaviour
{
	public void ActiveTrue()
	{
		Invoke("TrueSet", 0.05f);
	}

	private void TrueSet()
	{
		gameObject.SetActive(false);
		gameObject.SetActive(true);
	}
}
