/*
 * Marker storing a bubble's x, y, type, sub color and score; Initialize sets all but textScore and
 * moves the marker to pos.
 */
using UnityEngine;

//消えるバブルの印
public class EraseBubble : MonoBehaviour
{
	public int x;
	public int y;
	public int bubbleType;
	public int subColorType;
	public int textScore;

	public void Initialize(int x, int y, int type, int colorSubType, Vector3 pos)
	{
		this.x = x;
		this.y = y;
		this.bubbleType = type;
		this.subColorType = colorSubType;
		transform.position = pos;
	}
}
