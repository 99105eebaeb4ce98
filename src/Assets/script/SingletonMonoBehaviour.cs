/*
 * Gives each subclass one lazily found scene instance kept across scene loads; later duplicates
 * destroy their whole GameObject on Awake.
 */
using UnityEngine;

public class SingletonMonoBehaviour<T> : MonoBehaviour where T : MonoBehaviour {
	private static T instance;

	public static T Instance {
		get {
			if (instance == null) {
				instance = (T)FindObjectOfType (typeof(T));
			}
			return instance;
		}
	}

	void Awake () {
		if (this != Instance) {
			Destroy (this.gameObject);
		} else {
			DontDestroyOnLoad (this.gameObject);
		}
	}
}
