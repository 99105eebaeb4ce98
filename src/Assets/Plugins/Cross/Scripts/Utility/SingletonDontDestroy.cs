/*
 * Builds on Singleton: in Awake a duplicate destroys its own GameObject, and the kept instance is
 * marked to survive scene loads.
 */
using UnityEngine;

namespace Cross {

	/// <summary>
	/// シーンをまたいで残る、一つだけのMonoBehaviour
	/// </summary>
	public class SingletonDontDestroy<T> : Singleton<T> where T : MonoBehaviour {

		protected override void Awake() {
			if (Instance != this) {
				Destroy(gameObject);
				return;
			}
			DontDestroyOnLoad(gameObject);
		}
	}
}
