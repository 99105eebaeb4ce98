/*
 * Runs ImageChange's sprite animation unchanged; Update only forwards to the base.
 */
using UnityEngine;

public class ImageChangeCustomB : ImageChange
{
	private void Start()
	{
	}

	protected override void Update()
	{
		base.Update();
	}
}
