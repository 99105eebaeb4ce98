/*
 * Holds four integer and four string values set in the inspector; the strings default to empty.
 */
using UnityEngine;

public class BtEvent : MonoBehaviour
{
	public int Integer1;

	public int Integer2;

	public int Integer3;

	public int Integer4;

	public string String1 = string.Empty;

	public string String2 = string.Empty;

	public string String3 = string.Empty;

	public string String4 = string.Empty;
}
