/*
 * File helpers rooted at a save folder. BasePath works the folder out once through the Android
 * external storage API and appends the company name and bundle identifier; if that gives nothing,
 * it uses the persistent data path. CreateFile prepares a FileStream at a full path: it creates
 * missing folders, then replaces or opens any existing file. WriteTextFile and ReadTextFile join a
 * relative path to BasePath and add a .txt extension when it is absent. They then write through
 * CreateFile or read the whole file.
 */
using UnityEngine;
using System;
using System.IO;

namespace JALNEDOR
{
	/// <summary>
	/// ファイル拡張
	/// </summary>
	public static class FileExtensions
	{
		#region properties

		/// <summary>
		/// ファイルのセーブ先(ExSDカードとPersistentDataPathを区別)
		/// </summary>
		static string _basePath = string.Empty;
		public static string BasePath
		{
			get
			{
				// The value is cached after the first call; an empty result from Java falls
				// through to persistentDataPath.
				if(string.IsNullOrEmpty(_basePath))
				{
					using(AndroidJavaClass envCls = new AndroidJavaClass("android.os.Environment"))
					{
						using(AndroidJavaObject extsd = envCls.CallStatic<AndroidJavaObject>("getExternalStorageDirectory"))
						{
							_basePath = extsd.Call<string>("getPath");
						}
					}
					
					if(string.IsNullOrEmpty(_basePath))
					{
						_basePath = Application.persistentDataPath;
					}
					else
					{
						_basePath += "/" + Application.companyName + "/" + Application.bundleIdentifier;
					}
				}
				
				return _basePath;
			}
		}

		#endregion



		#region methodロード用

		/// <summary>
		/// <para>fileopenではなく、こちらを利用する事で防げるエラーもあるらしいので、こちらを使用するように推奨です</para>
		/// <para>その際はforceは利用しないで下さい</para>
		/// </summary>
		public static FileStream CreateFile(string path)
		{
			return CreateFile(path, true);
		}


		/// <summary>
		/// <para>ファイルを作成する際に利用して下さい</para>
		/// <para>forceをfalseにすると、すでにファイルがあった場合はそのファイルをオープンします</para>
		/// </summary>
		public static FileStream CreateFile(string path, bool force)
		{
			if(string.IsNullOrEmpty(path))
			{
				return null;
			}
			
			// Every failure branch uses this lambda; it only logs, and each caller decides to
			// return null.
			Action<string, string, Exception> errorLog = (_title, _path, _exception) => 
			{
				Debug.Log(_title + "\nPath : " + _path + "\nException : " + _exception.ToString() + "\nパーミッションを許可していない可能性があります\nOtherSettingsのWriteAccessがExternal(SDCard)になっていない可能性があります");
			};
			
			string directory = Path.GetDirectoryName(path);
			
			// ディレクトリがなければ作成
			if(!Directory.Exists(directory))
			{
				try
				{
					Directory.CreateDirectory(directory);
				}
				catch(Exception e)
				{
					errorLog("フォルダ作成失敗", directory, e);
					
					return null;
				}
			}
			
			FileStream fBase = null;
			
			// File.Create creates a new file or truncates an existing one; any exception is logged
			// and becomes a null stream.
			Func<FileStream> create = () => 
			{
				FileStream f;
				
				try
				{
					f = File.Create(path);
				}
				catch(Exception e)
				{
					errorLog("ファイル作成失敗", path, e);
					f = null;
				}
				
				return f;
			};
			
			// 上記を順守した上で新規ファイルを作成
			// ファイル有無
			if(File.Exists(path))
			{
				// 強制作成であれば、削除し新規作成
				if(force)
				{
					bool isDelete = false;
					
					// ファイル削除
					try
					{
						// If deletion fails, fBase stays null and the method returns null without
						// touching the file.
						File.Delete(path);
						isDelete = true;
					}
					catch(Exception e)
					{
						errorLog("ファイル削除失敗", path, e);
					}
					
					// 新規作成
					if(isDelete)
					{
						fBase = create();
					}
				}
				else
				{
					// 開けるだけ開く
					try
					{
						fBase = File.Open(path, FileMode.Open);
					}
					catch
					{
						Debug.Log("ファイルオープン");
					}
				}
			}
			else
			{
				// 新規作成
				fBase = create();
			}
		    
		    // The caller owns the returned stream and must close it; null means some step failed.
		    return fBase;
		}

		#endregion methodロード用

		#region methodテキストファイル用

		/// <summary>
		/// テキストファイル書き込み
		/// StringBuilder等の利用を推奨します
		/// </summary>
		public static void WriteTextFile(string path, string text)
		{
			if(text == null)
			{
				text = string.Empty;
			}
			
			string url = BasePath + "/" + path;
			
			// The check finds ".txt" anywhere in the path, so "log.txt.bak" gets no suffix, while
			// "save/data" becomes BasePath + "/save/data.txt".
			if(!url.Contains(".txt"))
			{
				url += ".txt";
			}
			
			Debug.Log("FileExtensions.WriteTextFile(string path, string text) Path : " + url);
			
			FileStream f = CreateFile(url);
			
			if(f != null)
			{
				// CreateFile is used here only so the folders exist and the old file is gone. Its
				// stream is closed before StreamWriter reopens the path, and with append false the
				// writer overwrites the file.
				f.Close();
				
				using(StreamWriter w = new StreamWriter(url, false))
				{
					for(int i = 0, imax = text.Length; i < imax; i++)
					{
						w.Write(text[i]);
					}
					
					w.Close();
				}
			}
		}

		/// <summary>
		/// text読込
		/// 
		/// </summary>
		public static string ReadTextFile(string path)
		{
			string url = BasePath + "/" + path;
			
			if(!url.Contains(".txt"))
			{
				url += ".txt";
			}
			
			Debug.Log("FileExtensions.ReadTextFile(string path) Path : " + url);
			
			if(File.Exists(url))
			{
				string text = string.Empty;
				
				using(StreamReader r = new StreamReader(url))
				{
					text = r.ReadToEnd();
					
					r.Close();//おわり〜
				}
				
				Debug.Log(text);
				
				return text;
			}
			else
			{
				// A missing file reads as empty text, the same as an existing empty file.
				return string.Empty;
			}
		}

		#endregion methodテキストファイル用
	}
}
