/*
 * Cycles a UI Image through motionList, showing the next sprite each time coolTime seconds pass,
 * in edit mode as well.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode]
public class ImageChange : MonoBehaviour {

	[SerializeField]
	protected Image image;

	[SerializeField]
	protected List<Sprite> motionList = new List<Sprite> ();

	[SerializeField]
	protected bool randomStart;

	[SerializeField]
	protected float coolTime = 0.1f;
	protected float changeTimer;

	public int count;

	protected void OnEnable () {
		if (image == null) {
			image = GetComponent<Image> ();
		}
		if (randomStart) {
			// A random delay of up to one second staggers copies that would otherwise switch
			// frames in step.
			changeTimer = Random.Range (0, 1f);
		}
	}

	// Update is called once per frame
	protected virtual void Update () {
		changeTimer -= Time.deltaTime;
		if (changeTimer < 0) {
			// count is the index shown next and wraps after the last sprite: with three sprites it
			// runs 0, 1, 2, 0.
			image.sprite = motionList [count];
			count++;
			if (count >= motionList.Count)
				count = 0;
			changeTimer = coolTime;
		}
	}
}
