/*
 * Extends ImageChange so its sprite animation waits firstTime seconds before running. On reaching
 * the last frame it spawns a copy of generateObject below itself, rewinds to frame 0 and waits
 * finalTime seconds before animating again.
 */
using UnityEngine;

public class ImageChangeCustom : ImageChange
{
	[SerializeField]
	private GameObject generateObject;

	[SerializeField]
	private float firstTime;

	[SerializeField]
	private float yHosei = 0.4f;

	[SerializeField]
	private float waitTime = 0.2f;

	[SerializeField]
	private float finalTime;

	private float finalWaitTimer;

	private float timer;

	private void Start()
	{
		finalWaitTimer = firstTime;
	}

	protected override void Update()
	{
		finalWaitTimer -= Time.deltaTime;
		if (finalWaitTimer > 0f)
		{
			return;
		}
		base.Update();
		if (count == 1 && 0f < finalWaitTimer)
		{
			finalWaitTimer = finalTime;
		}
		timer -= Time.deltaTime;
		// The waitTime throttle means timer must fall below zero before another drop, even if the
		// last frame comes round again sooner.
		if (count == motionList.Count - 1 && timer < 0f)
		{
			timer = waitTime;
			GenerateDrop();
			count = 0;
			image.sprite = motionList[count];
			finalWaitTimer = finalTime;
		}
	}

	private void GenerateDrop()
	{
		GameObject val = Object.Instantiate<GameObject>(generateObject);
		val.transform.transform.SetParent(generateObject.transform.parent, true);
		val.transform.localScale = new Vector3(1f, 1f, 1f);
		// The drop appears yHosei world units below this object; for example, y 1.0 with a yHosei
		// of 0.4 gives 0.6.
		val.transform.position = new Vector3(transform.position.x, transform.position.y - yHosei, transform.position.z);
		val.gameObject.SetActive(true);
	}
}
