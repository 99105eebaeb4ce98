/*
 * Exposes three public egg GameObject references assigned in the inspector.
 */
using UnityEngine;

public class LoginBonusIcon : MonoBehaviour
{
	public GameObject egg1;

	public GameObject egg2;

	public GameObject egg3;
}
