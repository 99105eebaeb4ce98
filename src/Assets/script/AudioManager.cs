/*
 * Plays, stops and pauses AudioSources from a serialized list through the scene's singleton
 * AudioManager, using the integer value of an Audio enum member as the list index. Each public
 * static method casts the enum and calls a private helper, which returns null when the singleton
 * or list is missing or empty, or when that slot is null. One background-music source is
 * remembered: sources routed to the BGM mixer group become playingBgmAudioSource when played, and
 * starting another one stops the previous one.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Audio;

public class AudioManager : SingletonMonoBehaviour<AudioManager> {

	public const string BgmNumberSave = "BgmNumberSave";
	/// <summary>
	/// Reads 0 when nothing has been saved under the key.
	/// </summary>
	public static int BgmNumber {
		get { return PlayerPrefs.GetInt (BgmNumberSave); }
		set { PlayerPrefs.SetInt (BgmNumberSave, value); }
	}

	[SerializeField] private List<AudioSource> audioSourceList;
	[SerializeField] private AudioMixer mixer;
	[SerializeField] private AudioMixerGroup mixerMaster;
	[SerializeField] private AudioMixerGroup mixerBgmGroup;
	[SerializeField] private AudioMixerGroup mixerSeGroup;
	[SerializeField] private AudioMixerGroup mixerVoiceGroup;

	private AudioSource playingBgmAudioSource;

	public static AudioSource Play(Audio name) {
		return AudioSourcePlay ((int)name);
	}

	public static AudioSource PlayResume(Audio name) {
		return AudioSourcePlayResume ((int)name);
	}

	/// <summary>
	/// Returns null rather than restarting when the source is already playing, so repeated calls
	/// keep one continuous playback.
	/// </summary>
	public static AudioSource PlayLoop(Audio name) {
		var list = AudioSourceList;
		if (list == null) {
			return null;
		}
		if (list [(int)name] == null) {
			return null;
		}
		if (list [(int)name].isPlaying) {
			return null;
		}
		return AudioSourcePlay ((int)name);
	}

	public static AudioSource Stop(Audio name) {
		return AudioSourceStop ((int)name);
	}

	public static AudioSource Pause(Audio name) {
		return AudioSourcePause ((int)name);
	}

	static AudioSource AudioSourcePlay(int num) {
		
		var list = AudioSourceList;
		if (list == null) {
			return null;
		}
		if (list [(int)num] == null) {
			return null;
		}

		// Skipped when this source is already the remembered BGM, so replaying the current BGM
		// leaves it running; the source is still returned.
		if (SingletonMonoBehaviour<AudioManager>.Instance.playingBgmAudioSource != list [(int)num]) {
			list [num].Play ();
			// Only a new BGM-group source stops the previously remembered BGM; effects and voices
			// play over it.
			if (list [num].outputAudioMixerGroup == SingletonMonoBehaviour<AudioManager>.Instance.mixerBgmGroup &&
			    SingletonMonoBehaviour<AudioManager>.Instance.playingBgmAudioSource != null) {
				SingletonMonoBehaviour<AudioManager>.Instance.playingBgmAudioSource.Stop ();
			}

			list [num].Play ();

		}

		// Sources outside the BGM group leave playingBgmAudioSource unchanged.
		if (list [num].outputAudioMixerGroup == SingletonMonoBehaviour<AudioManager>.Instance.mixerBgmGroup) {
			SingletonMonoBehaviour<AudioManager>.Instance.playingBgmAudioSource = list [num];
		}
		return list [num];
	}

	static AudioSource AudioSourcePlayResume(int num) {

		var list = AudioSourceList;
		if (list == null) {
			return null;
		}
		if (list [(int)num] == null) {
			return null;
		}

		// Unlike AudioSourcePlay, calls Play even when this is the remembered BGM and stops no
		// earlier BGM.
		list [num].Play ();

		if (list [num].outputAudioMixerGroup == SingletonMonoBehaviour<AudioManager>.Instance.mixerBgmGroup) {
			SingletonMonoBehaviour<AudioManager>.Instance.playingBgmAudioSource = list [num];
		}
		return list [num];
	}

	static AudioSource AudioSourceStop(int num) {

		var list = AudioSourceList;
		if (list == null) {
			return null;
		}
		if (list [(int)num] == null) {
			return null;
		}

		// Clearing the remembered BGM lets a later Play of the same source pass the check in
		// AudioSourcePlay.
		list [num].Stop ();
		if (SingletonMonoBehaviour<AudioManager>.Instance.playingBgmAudioSource == list [num]) {
			SingletonMonoBehaviour<AudioManager>.Instance.playingBgmAudioSource = null;
		}
		return list [num];
	}

	static AudioSource AudioSourcePause(int num) {

		var list = AudioSourceList;
		if (list == null) {
			return null;
		}
		if (list [(int)num] == null) {
			return null;
		}

		// Pause keeps playingBgmAudioSource set, so Play on a paused BGM does nothing and
		// PlayResume is the path that plays it again.
		list [num].Pause ();
		return list [num];
	}

	public static List<AudioSource> AudioSourceList {
		get {
			// The enum value must also be a valid index into the returned list.
			if (SingletonMonoBehaviour<AudioManager>.Instance == null ||
			    SingletonMonoBehaviour<AudioManager>.Instance.audioSourceList == null ||
			    SingletonMonoBehaviour<AudioManager>.Instance.audioSourceList.Count <= 0) {
				return null;
			}
			return SingletonMonoBehaviour<AudioManager>.Instance.audioSourceList;
		}
	}
}
