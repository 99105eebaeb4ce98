/*
 * Activates the target object once the configured seconds have passed since enable; the countdown
 * waits while no target is set.
 */
using UnityEngine;

public class TimerActiveTrueObject : MonoBehaviour {

	[SerializeField]
	GameObject targetObject;

	[SerializeField]
	float timer = 1f;
	
	float nowTimer = 1f;
	void OnEnable()
	{
		nowTimer = timer;
	}
	
	void Update()
	{
		if (targetObject == null)
		{
			return;
		}
		nowTimer -= Time.deltaTime;
		if (nowTimer < 0f)
		{
			
			targetObject.gameObject.SetActive(true);
		}
	}
}
