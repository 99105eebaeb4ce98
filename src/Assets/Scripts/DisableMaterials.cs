/*
 * Each time the component is disabled, every entry of this object's Renderer.materials is
 * destroyed with DestroyImmediate.
 */
using UnityEngine;

/// <summary>
/// 消えてるときはマテリアル解放しよう。
/// </summary>
public class DisableMaterials : MonoBehaviour {

	//------------------------------------------------------------
	// コールバック

	/// <summary>
	/// 非アクティブになった！
	/// </summary>
	private void OnDisable () {

		// 自身のレンダラーがあれば解放する
		var renderer = GetComponent<Renderer>();

		if (renderer != null && renderer.materials != null) {

			foreach(var material in renderer.materials) {
				DestroyImmediate(material);
			}

		}
		
	}
	
}
