/*
 * Spreads itself from a root object onto every object below it that has a Renderer or
 * ParticleSystem, and each copy destroys its own renderer's material instances when it is
 * destroyed.
 */
using UnityEngine;

/// <summary>
/// メモリが解放されていないレンダラーの Material を削除する。
/// </summary>
public class AutoDestroyMaterials : MonoBehaviour {

	/// <summary>
	/// もしかしたらルートやないかもしれんから小まめに確認するわな！
	/// </summary>
	[System.NonSerialized]
	public bool IsRoot = true;
	
	// Use this for initialization
	private void Start () {
		
		if (IsRoot) {
		
			// レンダラー
			foreach(Renderer _renderer in GetComponentsInChildren<Renderer>()) {
			
				// IsRoot is cleared right after AddComponent, before the new copy's Start runs, so
				// the copies never spread further.
				var AutoDestroyMaterials = _renderer.gameObject.AddComponent<AutoDestroyMaterials>();
				AutoDestroyMaterials.IsRoot = false;
			}

			// パーティクル
			foreach(ParticleSystem _particle in GetComponentsInChildren<ParticleSystem>()) {

				var AutoDestroyMaterials = _particle.gameObject.AddComponent<AutoDestroyMaterials>();
				AutoDestroyMaterials.IsRoot = false;
			}			
			
		}
		
	}
	
	/// <summary>
	/// 破棄された
	/// </summary>
	private void OnDestroy() {
	
		// 自身のレンダラーがあれば解放する
		var renderer = GetComponent<Renderer>();
		
		if (renderer != null && renderer.materials != null) {
	
			foreach(var m in renderer.materials) {	
				DestroyImmediate(m);
			}
	
		}
		
	}
	
}
