/*
 * Creates JsonOperation requests and runs their coroutines, which need a MonoBehaviour, on a
 * single hidden JsonManager that is made on first use and kept across scene loads.
 */
using UnityEngine;
using System;
using System.Collections;

namespace Cross
{
	/// <summary>
	/// Json通信(JsonOperation)の生成と、通信用コルーチンの実行先
	/// </summary>
	public class JsonManager : MonoBehaviour
	{
		private static JsonManager instance;

		/// <summary>
		/// URLにkeyとvalueを交互に並べたフォームをPostするJsonOperationを返す。通信はStartで始まる
		/// </summary>
		public static JsonOperation Create(string url, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally, params object[] keysAndValues)
		{
			return new JsonOperation(url, success, failure, @finally, keysAndValues);
		}

		/// <summary>
		/// 隠れた常駐オブジェクトで通信用コルーチンを実行する
		/// </summary>
		public static void Run(IEnumerator routine)
		{
			// Also true after the host is destroyed, because Unity compares destroyed objects
			// equal to null, so a new host is made.
			if (instance == null)
			{
				GameObject go = new GameObject("JsonManager");
				go.hideFlags = HideFlags.HideInHierarchy;
				DontDestroyOnLoad(go);
				instance = go.AddComponent<JsonManager>();
			}
			instance.StartCoroutine(routine);
		}
	}
}
