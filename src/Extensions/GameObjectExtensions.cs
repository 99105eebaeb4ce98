/*
 * Creates, clones and destroys GameObjects. CreateFromResources loads an asset by its Resources
 * path, instantiates it and keeps the asset's name in place of Unity's "(Clone)" suffix. The Clone
 * overloads do the same for an existing object and attach the copy to a parent. Destroy removes an
 * object at once in the editor; at runtime it first hides, detaches and strips the object, then
 * hands it to Unity's delayed Destroy.
 */
using UnityEngine;

using Object = UnityEngine.Object;

namespace JALNEDOR
{
	/// <summary>
	/// GameObject拡張
	/// </summary>
	public static class GameObjectExtensions
	{
		/// <summary>
		/// Resourcesファイルから.prefabファイルを取得。
		/// 該当するPrefabがない場合はNull。
		/// ファイル名は、取得した.prefabファイルのファイル名でInspector上に表示されます。
		/// 第一引数はPath。
		/// 最後は、<Resourcesファイル以下のパス指定>/<ファイル名>
		/// 拡張子は不要。
		/// </summary>
		/// <example>
		/// GameObjectExtenssions.CreateFromResources("Test/Test")
		/// (Resources/Test/Test.prefabを取得)
		/// </example>
		/// 
		/// <param name="path">Resourcesファイル以下のパス指定</param>
		/// <returns>取得した.prefabファイルのクローン</returns>
		public static GameObject CreateFromResources(string path)
		{
			// The path is relative to a Resources folder and has no extension; a missing asset
			// gives null and is only logged.
			Object original = Resources.Load(path);
			
			if(original == null)
			{
				Debug.Log("Prefabが存在しないか、Pathが間違っています。\nPath : " + path);
				
				return null;
			}
			
			Object obj = Object.Instantiate(original);
			
			// The as cast gives null when the loaded asset is not a GameObject, for example a
			// texture at that path.
			GameObject gameObject = obj as GameObject;
			
			if(gameObject == null)
			{
				Debug.Log("指定されたPrefabはGameObjectではありません。");
				
				return null;
			}
			
			// Replaces the "(Clone)" name Unity gives instances, so "Test/Test" yields an object
			// named "Test".
			gameObject.name = original.name;
			
			return gameObject;
		}
		
		/// <summary>
		/// エディッタはDestroyImmediate、それ以外はDestroyを実行
		/// </summary>
		public static void Destroy(this GameObject gameObject)
		{
			Destroy(gameObject, 0f);
		}
		
		/// <summary>
		/// エディッタはDestroyImmediate、それ以外はDestroyを実行
		/// </summary>
		public static void Destroy(this GameObject gameObject, float time)
		{
			if(gameObject == null)
			{
				return;
			}
			
			// エディッタ
			if(Application.isEditor)
			{
				// The time argument is not used on this path; the object is removed at once.
				Object.DestroyImmediate(gameObject);
			}
			else
			{
				// ゲーム実行時
				// ゲームのトランスフォーム数を減らす為のアクロバティックな混合技
				// あまりに最適化とは言えないトランスフォームが多い状況になると、描画処理が遅くなる問題の対策
				gameObject.SetActive(false);
				// The object lives until Unity destroys it after time seconds, so in the meantime
				// it is renamed, moved to the scene root and shrunk to zero scale.
				gameObject.name = "__DestroyGameObject";
				gameObject.transform.parent = null;
				gameObject.transform.localScale = Vector3.zero;
				gameObject.transform.localPosition = Vector3.zero;
				
				if(gameObject != null && gameObject.GetComponent<Renderer>() != null && gameObject.GetComponent<Renderer>().material != null)
				{
					gameObject.GetComponent<Renderer>().material.mainTexture = null;
					gameObject.GetComponent<Renderer>().material = null;
				}
				
				Object.Destroy(gameObject, time);
			}
		}

		/// <summary>
		/// 複製
		/// 名前・親もクローンしたGameObjectへコピーされる
		/// </summary>
		/// <param name="gameObject">The <see cref="GameObject"/>.</param>
		/// <returns>名前・親もクローンしたGameObjectへコピーされる</returns>
		public static GameObject Clone(this GameObject gameObject)
		{
			// A null parent makes the three-argument overload reuse the source's own parent, so
			// the clone becomes a sibling.
			return gameObject.Clone(null as Transform);
		}

		/// <summary>
		/// 複製
		/// 名前・親もクローンしたGameObjectへコピーされる
		/// </summary>
		/// <param name="gameObject">The <see cref="GameObject"/>.</param>
		/// <returns>名前・親もクローンしたGameObjectへコピーされる</returns>
		public static T Clone<T>(this GameObject gameObject) where T : class
		{
			return gameObject.Clone<T>(null as Transform);
		}
		
		/// <summary>
		/// 複製
		/// 名前もクローンしたGameObjectにコピーされる
		/// </summary>
		/// <param name="gameObject">The <see cref="GameObject"/>.</param>
		/// <returns>名前もクローンしたGameObjectへコピーされる</returns>
		public static GameObject Clone(this GameObject gameObject, Transform parent)
		{
			if(gameObject == null)
			{
				return null;
			}

			GameObject clone = Object.Instantiate(gameObject);
			
			clone.name = gameObject.name;
			
			if(parent == null)
			{
				// With worldPositionStays false, the copied local position, rotation and scale
				// stay relative to the new parent, so a sibling clone sits exactly over the
				// source.
				clone.transform.SetParent(gameObject.transform.parent, false);
			}
			else
			{
				clone.transform.SetParent(parent.transform, false);
			}
			
			return clone;
		}

		/// <summary>
		/// 複製
		/// 名前もクローンしたGameObjectにコピーされる
		/// </summary>
		/// <param name="gameObject">The <see cref="GameObject"/>.</param>
		/// <returns>名前もクローンしたGameObjectへコピーされる</returns>
		public static T Clone<T>(this GameObject gameObject, Transform parent) where T : class
		{
			if(gameObject == null)
			{
				return null as T;
			}
			
			GameObject clone = Object.Instantiate(gameObject);
			
			clone.name = gameObject.name;
			
			if(parent == null)
			{
				clone.transform.SetParent(gameObject.transform.parent, false);
			}
			else
			{
				clone.transform.SetParent(parent.transform, false);
			}
			
			// Only the T component is returned, and it is null when none is attached; the cloned
			// GameObject stays in the scene either way.
			return clone.GetComponent<T>();
		}
	}
}
