/*
 * Posts form data to a URL and turns the JSON reply into a Result object. Each controller starts
 * its request in the constructor, as a coroutine on a hidden, persistent host object. The
 * coroutine waits frame by frame until the request finishes or a wall-clock timeout passes, then
 * calls the success or the failure callback. Parameters arrive as alternating key and value pairs;
 * they are flattened into a WWWForm and into a dictionary used only for logging. Callers poll
 * IsComplete, CurrentStatus and Log, which are written as the request moves on.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

namespace JALNEDOR.Json
{
	[System.Serializable]
	public class JsonBase
	{
		public bool eof;
		public string error;
		public string serverDateTime;
	}

	public class JsonController<Result> where Result : class
	{
		#region field

		/// <summary>
		/// デフォルトのタイムアウト上限
		/// </summary>
		public const float DefaultTimeLimit = 30.0f;

		/// <summary>
		/// This field is static in a generic class, so each Result type gets its own field and its
		/// own "Json Thread" host object.
		/// </summary>
		static MonoBehaviour monoBehaviour;

		#endregion field

		#region property

		public bool IsComplete{ get; private set; }

		public JsonConnectionStatus CurrentStatus{ get; private set; }

		public string Log{ get; private set; }

		#endregion property

		#region constructor

		/// <summary>
		/// タイムアウトあり通信
		/// </summary>
		public JsonController(string url, Action<Result> success, Action failure, params object[] parameter)
		{
			Initialise(url, DefaultTimeLimit, success, failure, parameter);
		}

		/// <summary>
		/// タイムアウトあり通信
		/// </summary>
		public JsonController(string url, float? timeLimit, Action<Result> success, Action failure, params object[] parameter)
		{
			Initialise(url, timeLimit, success, failure, parameter);
		}

		#endregion constructor

		#region method
	
		/// <summary>
		/// 初期化
		/// </summary>
		void Initialise(string url, float? timeLimit, Action<Result> success, Action failure, params object[] parameter)
		{
			if(string.IsNullOrEmpty(url))
			{
				Debug.LogError("urlが設定されていません。");
				return;
			}
			
			Log = string.Empty;

			// Starting here means the request begins as soon as the object is built; an empty url
			// returns above without calling either callback.
			StartCoroutine(ConnectThread(url, timeLimit, success, failure, parameter));
		}



		/// <summary>
		/// 実体
		/// </summary>
		IEnumerator ConnectThread(string url, float? timeLimit, Action<Result> success, Action failure, params object[] parameter)
		{
			WWWForm form;
			Dictionary<string, string> post;

			// For example, ("id", 5, "tags", new[]{"a","b"}) posts id=5 once and tags twice; an
			// odd count or no parameters fails with JsonLack.
			if(!DictionaryToWWWForm(out form, out post, parameter))
			{
				CurrentStatus = JsonConnectionStatus.JsonLack;

				if(failure != null)
				{
					failure();
				}

				yield break;
			}

			using(WWW www = new WWW(url, form))
			{
				DateTime start = System.DateTime.Now;
				
				while(!www.isDone)
				{
					// A null timeLimit waits with no limit. Otherwise elapsed wall time is checked
					// once per frame, so with the default of 30 the request is dropped on the
					// first frame after 30 seconds.
					if(timeLimit.HasValue)
					{
						TimeSpan span = System.DateTime.Now - start;
						
						if(span.TotalSeconds > timeLimit)
						{
							OnTimeOut(www, post, failure);
							IsComplete = true;
							yield break;
						}
					}
					
					yield return null;
				}


				// Both exits set IsComplete only after the callback has run.
				OnWWWIsDone(www, post, success, failure);		
				IsComplete = true;
			}
		}

		/// <summary>
		/// リクエストの結果返却
		/// </summary>
		void OnWWWIsDone(WWW www, Dictionary<string, string> post, Action<Result> success, Action failure)
		{			
			bool isDebugError = false;			
			
			try
			{
				// Jsonの形式になっているか
				if(string.IsNullOrEmpty(www.error) && !IsJson(www))
				{
					// Jsonのフォーマットになっていない
					isDebugError = true;

					// This branch is reached only for replies with no transport error whose text
					// is not wrapped in braces.
					CurrentStatus = JsonConnectionStatus.JsonLack;

					if(failure != null)
					{
						failure();
					}
				}
				else if(!string.IsNullOrEmpty(www.error))
				{
					// WWWのエラー
					isDebugError = true;

					CurrentStatus = JsonConnectionStatus.WWWError;

					if(failure != null)
					{
						failure();	
					}
				}
				else
				{
					// Jsonのデシリアライズ
					Result result = GetJsonObject(www.text);

					if(result == null)
					{
						// Jsonのデシリアライズ失敗
						isDebugError = true;

						// GetJsonObject may have set JsonDeserializationFailure, but it is
						// replaced here, so callers see Failure both for parse exceptions and for
						// null results.
						CurrentStatus = JsonConnectionStatus.Failure;

						if(failure != null)
						{
							failure();	
						}
					}
					else
					{
						// Jsonのデシリアライズ成功
						JsonBase jsonBase = result as JsonBase;

						// Success also needs Result to derive from JsonBase, with eof true and an
						// empty error; a reply without eof counts as a failure even if its data is
						// valid.
						if(jsonBase == null || !string.IsNullOrEmpty(jsonBase.error) || !jsonBase.eof)
						{
							// jsonの失敗
							isDebugError = true;

							CurrentStatus = JsonConnectionStatus.Failure;

							if(failure != null)
							{
								failure();
							}
						}
						else
						{
							// jsonの成功
							CurrentStatus = JsonConnectionStatus.Success;

							if(success != null)
							{
								success(result);
							}
						}
					}
				}
			}
			finally
			{
				// Log is built in finally, so it is filled even when a callback throws; the
				// exception still leaves the coroutine afterwards.
				Log = "JsonController : " + CurrentStatus + "\n" + ToLog(www, post);
				
				if(isDebugError)
				{
					Debug.LogError(Log);
				}
				else
				{
					Debug.Log(Log);
				}
			}
		}


		
		/// <summary>
		/// タイムアウト
		/// </summary>
		void OnTimeOut(WWW www, Dictionary<string, string> post, Action failure)
		{
			CurrentStatus = JsonConnectionStatus.TimeOut;
			
			// Unlike OnWWWIsDone, this does not update the Log property.
			Debug.Log("JsonController : TimeOut" + "\n" + ToLog(www, post));
			
			if(failure != null)
			{
				failure();
			}
		}


		/// <summary>
		/// Json用Thread開始
		/// </summary>
		void StartCoroutine(IEnumerator routine)
		{
			if(monoBehaviour == null)
			{
				GameObject json_thread = new GameObject("Json Thread");
				
				// The host is kept across scene loads, so pending requests are not stopped when
				// the scene changes.
				UnityEngine.Object.DontDestroyOnLoad(json_thread);

				monoBehaviour = json_thread.AddComponent<JsonThread>();
			}

			monoBehaviour.StartCoroutine(routine);
		}


		/// <summary>
		/// Dictionaryから、WWWFormへキャスト
		/// </summary>
		bool DictionaryToWWWForm(out WWWForm form, out Dictionary<string, string> post, params object[] paramater)
		{
			form = null;
			post = null;
			
			if(paramater != null && 0 < paramater.Length)
			{
				if(paramater.Length % 2 == 0)
				{
					int i = 0;
					form = new WWWForm();
					post = new Dictionary<string, string>();
					
					for(; i < paramater.Length - 1; i += 2)
					{
						// A pair with a null value is skipped entirely; neither key nor value is
						// sent.
						if(paramater[i + 1] != null)
						{
							if(paramater[i + 1] is Array)
							{
								SetFromArray(ref form, ref post, paramater[i].ToString(), paramater[i + 1] as Array);
							}
							else
							{
								form.AddField(paramater[i].ToString(), paramater[i + 1].ToString());
								// Each scalar key must be unique, because Dictionary.Add throws on
								// a repeated key.
								post.Add(paramater[i].ToString(), paramater[i + 1].ToString());
							}
						}
					}
					
					return true;
				}
				else
				{
					Debug.LogError("Postするkeyとobjectの数が一致していません");
				}
			}
			else
			{
				Debug.LogError("formが設定されていません。");
			}
			
			return false;
		}

		void SetFromArray(ref WWWForm form, ref Dictionary<string, string> post, string fieldName, Array array)
		{
			if(array == null)
			{
				return;
			}
			
			foreach(var o in array)
			{
				if(o == null)
				{
					form.AddField(fieldName, string.Empty);
					AddPost(post, fieldName, string.Empty);
				}
				else if(o is Array)
				{
					// Nested arrays are flattened under the same field name, so {1,{2,3}} sends
					// the field three times.
					SetFromArray(ref form, ref post, fieldName, o as Array);
				}
				else
				{
					form.AddField(fieldName, o.ToString());
					AddPost(post, fieldName, o.ToString());
				}
			}
		}

		/// <summary>
		/// ログ用に同名のフィールドをまとめる
		/// </summary>
		void AddPost(Dictionary<string, string> post, string key, string value)
		{
			if(post.ContainsKey(key))
			{
				// For example, tags a then b is logged as "a, b", while the form carries two
				// separate fields.
				post[key] += ", " + value;
			}
			else
			{
				post.Add(key, value);
			}
		}

		/// <summary>
		/// Jsonの形式かチェック
		/// </summary>
		bool IsJson(WWW www)
		{
			if(www == null || !string.IsNullOrEmpty(www.error))
			{
				return false;
			}

			string wwwText = www.text;

			if(string.IsNullOrEmpty(wwwText))
			{
				return false;
			}
			else if(wwwText[0] != '{' || wwwText[wwwText.Length - 1] != '}')
			{
				// Only the first and last characters are checked, so a reply that ends in a
				// newline fails, and so does an array reply.
				return false;
			}

			return true;
		}


		/// <summary>
		/// Jsonを、Result型へキャスト
		/// </summary>
		Result GetJsonObject(string wwwText)
		{
			object result = null;

			try
			{
				result = JsonUtility.FromJson<Result>(wwwText);
			}
			catch
			{
				CurrentStatus = JsonConnectionStatus.JsonDeserializationFailure;
				Debug.LogError("Jsonのデシリアライズに失敗 : \n" + wwwText);

				return null;
			}

			// A null result fails the is check, so it is logged as a cast failure and returned as
			// null.
			if(result is Result)
			{
				return (Result)result;
			}

			Debug.LogError("Jsonオブジェクトのキャストに失敗 : " + typeof(Result).Name);

			return null;
		}


		/// <summary>
		/// ログ出力用文章
		/// </summary>
		string ToLog(WWW www, Dictionary<string, string> post)
		{
			string log = "Url : " + www.url;
			
			if(post != null)
			{
				foreach(string key in post.Keys)
				{
					log += "\nPost " + key + " : " + post[key];
				}
			}
			
			if(string.IsNullOrEmpty(www.error))
			{
				log += "\ntext : " + www.text;
			}
			else
			{
				log += "\nerorr : " + www.error;
			}
			
			return log;
		}

		#endregion method
	}
}
