/*
 * Plays the serialized audio entry through AudioManager when OnClick is called.
 */
using UnityEngine;

public class AudioPlayer : MonoBehaviour
{
	[SerializeField]
	private Audio audio;

	public void OnClick()
	{
		AudioManager.Play(audio);
	}
}
