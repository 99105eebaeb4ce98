/*
 * Deactivates its own GameObject once the configured seconds have passed since it was last
 * enabled.
 */
using UnityEngine;

public class TimerActiveFalseObject : MonoBehaviour {

	[SerializeField]
	float timer = 1f;

	float nowTimer = 1f;
	void OnEnable()
	{
		nowTimer = timer;
	}

	void Update()
	{
		nowTimer -= Time.deltaTime;
		if (nowTimer < 0f)
		{
			this.gameObject.SetActive(false);
		}
	}
}
