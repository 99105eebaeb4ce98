using UnityEngine;

namespace Cross {

	/// <summary>
	/// シーンをまたいで残る、一つだけのMonoBehaviour
	/// </summary>
	public class SingletonDontDestroy<T> : MonoBehaviour where T : MonoBehaviour {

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
			if (Instance != this) {
				Destroy(gameObject);
				return;
			}
			DontDestroyOnLoad(gameObject);
		}
	}
}
