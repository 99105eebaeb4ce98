/*
 * Gives each MonoBehaviour subclass T one shared instance. Awake records the first object of T to
 * wake. Before that, Instance searches the loaded scene with FindObjectOfType and caches the
 * result, getting null and searching again if there is none.
 */
using UnityEngine;

namespace Cross {

	/// <summary>
	/// シーンに一つのMonoBehaviour
	/// </summary>
	public class Singleton<T> : MonoBehaviour where T : MonoBehaviour {

		private static T instance;

		public static T Instance {
			get {
				if (instance == null) {
					instance = (T)FindObjectOfType(typeof(T));
				}
				return instance;
			}
		}

		protected virtual void Awake() {
			if (instance == null) {
				instance = this as T;
			}
		}
	}
}
