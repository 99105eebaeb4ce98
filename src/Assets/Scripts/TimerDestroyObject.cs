/*
 * Destroys its GameObject once the serialized number of seconds has run out.
 */
using UnityEngine;

public class TimerDestroyObject : MonoBehaviour {
	
	[SerializeField]
	float timer = 1f;

	[System.NonSerialized]
	public bool IsRoot = true;

	void Update () {
		timer -= Time.deltaTime;
		if(timer < 0f)
		{
			Destroy(this.gameObject);
		}
	}
}
