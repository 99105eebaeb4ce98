/*
 * While a Fish stays in this trigger, passes the wall's vec to WallHitCall every physics step.
 */
using UnityEngine;

public class PondWall : MonoBehaviour {
	[SerializeField]
	private int vec = 1;

	void OnTriggerStay(Collider col)
	{
		Fish f = col.gameObject.GetComponent<Fish>();
		if(f == null)
			return;

		f.WallHitCall(vec);
	}
}
