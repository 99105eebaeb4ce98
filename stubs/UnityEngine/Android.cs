// Stand-in for the Android device behind AndroidJavaObject/AndroidJavaClass: each call prints
// "[android] Class.method(args)" and answers a default (a new stand-in object where an object is asked for); the
// external storage directory (a path, or a File whose path is asked) is the data folder (PERSISTENT_DATA_PATH).
using System;
using System.Linq;

namespace UnityEngine
{
	public partial class AndroidJavaObject : IDisposable
	{
		internal readonly string className;

		public AndroidJavaObject(string className, params object[] args)
		{
			this.className = className;
			if (!(this is AndroidJavaClass)) Print("<init>", args);
		}

		private void Print(string method, object[] args)
		{
			string text = string.Join(", ", (args ?? new object[0]).Select(a => a == null ? "null" : a is string s ? "\"" + s + "\"" : a is AndroidJavaObject o ? o.className : a.ToString()));
			Console.WriteLine("[android] " + className + "." + method + "(" + text + ")");
		}

		private T Answer<T>(string method)
		{
			Type t = typeof(T);
			if (t == typeof(string)) return (T)(object)(method == "getExternalStorageDirectory" || className == "getExternalStorageDirectory" ? Application.externalStorage : "");
			if (typeof(AndroidJavaObject).IsAssignableFrom(t)) return (T)(object)new AndroidJavaObject(method);
			if (t.IsArray) return (T)(object)Array.CreateInstance(t.GetElementType(), 0);
			return default(T);
		}

		public void Call(string methodName, params object[] args) { Print(methodName, args); }
		public T Call<T>(string methodName, params object[] args) { Print(methodName, args); return Answer<T>(methodName); }
		public void CallStatic(string methodName, params object[] args) { Print(methodName, args); }
		public T CallStatic<T>(string methodName, params object[] args) { Print(methodName, args); return Answer<T>(methodName); }
		public T Get<T>(string fieldName) { Print(fieldName, null); return Answer<T>(fieldName); }
		public T GetStatic<T>(string fieldName) { Print(fieldName, null); return Answer<T>(fieldName); }
		/// <summary>
		/// The value is dropped, so a later Get answers the default, while Unity writes the Java
		/// field.
		/// </summary>
		public void Set<T>(string fieldName, T value) { }
		public void SetStatic<T>(string fieldName, T value) { }
		public IntPtr GetRawObject() { return IntPtr.Zero; }
		public IntPtr GetRawClass() { return IntPtr.Zero; }
		/// <summary>
		/// Releases nothing here, while Unity's Dispose frees the Java object reference.
		/// </summary>
		public void Dispose() { }
	}

	public partial class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}

	public partial class AndroidJavaProxy
	{
		public readonly string javaInterface;
		public AndroidJavaProxy(string javaInterface) { this.javaInterface = javaInterface; }
	}

	public sealed partial class AndroidJavaException : Exception
	{
		public AndroidJavaException(string message) : base(message) { }
	}
}
