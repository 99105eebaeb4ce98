/*
 * Performs one form POST with Unity's WWW inside a coroutine begun by Start and keeps the reply
 * text. A brace-wrapped reply calls success and then finally, and any other reply calls failure
 * and then finally; GetJson maps the kept text later.
 */
using UnityEngine;
using System;
using System.Collections;
using LitJson;

namespace Cross
{
	/// <summary>
	/// 1回のJson通信
	/// 成功時はsuccess、finallyにこのインスタンスを、失敗時はfailureにこのインスタンス、finallyにnullを渡す
	/// </summary>
	public class JsonOperation
	{
		private string url;
		private Action<JsonOperation> success;
		private Action<JsonOperation> failure;
		private Action<JsonOperation> @finally;
		private object[] keysAndValues;
		private string text;

		public JsonOperation(string url, Action<JsonOperation> success, Action<JsonOperation> failure, Action<JsonOperation> @finally, object[] keysAndValues)
		{
			this.url = url;
			this.success = success;
			this.failure = failure;
			this.@finally = @finally;
			this.keysAndValues = keysAndValues ?? new object[0];
		}

		public void Start()
		{
			JsonManager.Run(Connect());
		}

		IEnumerator Connect()
		{
			WWWForm form = new WWWForm();
			// Keys sit at even indexes with each value right after its key; a trailing key with no
			// value is dropped and null values are skipped, so 5 items give at most two fields.
			for (int i = 0; i + 1 < keysAndValues.Length; i += 2)
			{
				if (keysAndValues[i + 1] != null)
				{
					form.AddField(keysAndValues[i].ToString(), keysAndValues[i + 1].ToString());
				}
			}

			string error;
			using (WWW www = new WWW(url, form))
			{
				yield return www;
				text = www.text;
				error = www.error;
			}

			// Only a reply with no error that starts with { and ends with } counts as success; a
			// JSON array reply goes to failure.
			if (string.IsNullOrEmpty(error) && text.StartsWith("{") && text.EndsWith("}"))
			{
				if (success != null) success(this);
				if (@finally != null) @finally(this);
			}
			else
			{
				Debug.Log("JsonOperation : " + url + " : " + error);
				if (failure != null) failure(this);
				if (@finally != null) @finally(null);
			}
		}

		/// <summary>
		/// 受信したJsonを指定の型に変換する。変換できなければnull
		/// </summary>
		public T GetJson<T>()
		{
			try
			{
				return JsonMapper.ToObject<T>(text);
			}
			catch
			{
				return default(T);
			}
		}
	}
}
