// Stand-in for Unity's static services: Time, Debug (to stdout), Application (scenes through the host's registered
// builders, platform Android), Screen, SystemInfo, Input (set by the host), PlayerPrefs (a file in persistentDataPath,
// PERSISTENT_DATA_PATH/Android/data/<package>/files), Resources (files under src/Assets/Resources), JsonUtility,
// SceneManager, the attributes.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace UnityEngine
{
	public static partial class Time
	{
		public const float FrameTime = 1f / 60f;
		private static float scale = 1f;
		private static readonly System.Diagnostics.Stopwatch clock = System.Diagnostics.Stopwatch.StartNew();
		public static float deltaTime { get; private set; }
		public static float unscaledDeltaTime { get; private set; }
		public static float time { get; private set; }
		public static float unscaledTime { get; private set; }
		public static float timeSinceLevelLoad { get; private set; }
		public static int frameCount { get; private set; }
		public static float fixedDeltaTime = 0.02f;
		public static float maximumDeltaTime = 0.3333333f;
		/// <summary>
		/// In Unity, fixedTime is the time of the last FixedUpdate step and smoothDeltaTime is a
		/// smoothed value. Here they only echo time and deltaTime.
		/// </summary>
		public static float fixedTime { get { return time; } }
		public static float smoothDeltaTime { get { return deltaTime; } }
		public static float realtimeSinceStartup { get { return (float)clock.Elapsed.TotalSeconds; } }
		public static float timeScale { get { return scale; } set { scale = Math.Max(0f, value); } }

		internal static void Reset() { scale = 1f; deltaTime = 0f; unscaledDeltaTime = 0f; time = 0f; unscaledTime = 0f; timeSinceLevelLoad = 0f; frameCount = 0; fixedDeltaTime = 0.02f; }
		internal static void Advance()
		{
			frameCount++;
			// Every frame advances by a fixed 1/60 second, whatever the wall clock shows. With
			// timeScale 0.5, deltaTime is about 0.00833. Unity measures the real frame time, and
			// maximumDeltaTime is never applied here.
			unscaledDeltaTime = FrameTime;
			deltaTime = FrameTime * scale;
			unscaledTime += FrameTime;
			time += deltaTime;
			timeSinceLevelLoad += deltaTime;
		}
		internal static void LevelLoaded() { timeSinceLevelLoad = 0f; }
	}

	public enum LogType { Error, Assert, Warning, Log, Exception }

	public static partial class Debug
	{
		public static bool isDebugBuild = true;
		/// <summary>
		/// Messages go only to standard output. Unity also raises Application.logMessageReceived
		/// for each one, which these methods never do.
		/// </summary>
		public static void Log(object message) { Console.WriteLine(message == null ? "Null" : message.ToString()); }
		public static void Log(object message, Object context) { Log(message); }
		public static void LogFormat(string format, params object[] args) { Log(string.Format(format, args)); }
		public static void LogWarning(object message) { Console.WriteLine("[warning] " + message); }
		public static void LogWarning(object message, Object context) { LogWarning(message); }
		public static void LogWarningFormat(string format, params object[] args) { LogWarning(string.Format(format, args)); }
		public static void LogError(object message) { Console.WriteLine("[error] " + message); }
		public static void LogError(object message, Object context) { LogError(message); }
		public static void LogErrorFormat(string format, params object[] args) { LogError(string.Format(format, args)); }
		public static void LogException(Exception e)
		{
			// Only the first non-empty line of the stack trace is printed, where Unity logs the
			// whole trace.
			string where = (e.StackTrace ?? "").Split('\n').Select(l => l.Trim()).FirstOrDefault(l => l.Length > 0) ?? "";
			Console.WriteLine("[exception] " + e.GetType().Name + ": " + e.Message + " " + where);
		}
		public static void LogException(Exception e, Object context) { LogException(e); }
		public static void Assert(bool condition) { if (!condition) LogError("Assertion failed"); }
		public static void Assert(bool condition, object message) { if (!condition) LogError(message); }
		public static void DrawLine(Vector3 start, Vector3 end) { }
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
		public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration) { }
		public static void DrawRay(Vector3 start, Vector3 dir) { }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration) { }
		public static void Break() { }
	}

	public enum RuntimePlatform
	{
		OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11,
		LinuxPlayer = 13, LinuxEditor = 16, WebGLPlayer = 17
	}

	public enum SystemLanguage
	{
		Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English, Estonian, Faroese,
		Finnish, French, German, Greek, Hebrew, Icelandic = 19, Indonesian, Italian, Japanese, Korean, Latvian, Lithuanian,
		Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian, Slovak, Slovenian, Spanish, Swedish, Thai, Turkish,
		Ukrainian, Vietnamese, ChineseSimplified, ChineseTraditional, Unknown, Hungarian = 18
	}

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static partial class Application
	{
		private static string persistent = "";
		internal static string externalStorage = "";
		public static int targetFrameRate = -1;
		public static bool runInBackground;
		public static string companyName = "DefaultCompany";
		public static string productName = "Game";
		public static string identifier = "com.obveza.goldfish";
		public static string version = "1.0";
		public static string unityVersion = "5.6.0f3";
		public static event Action<string, string, LogType> logMessageReceived;

		internal static void Reset(string path)
		{
			// laid out as Android's: the data folder is the external storage, the app's files are in Android/data/<package>/files
			externalStorage = path ?? Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH") ?? Path.Combine(Path.GetTempPath(), "unity-standin");
			persistent = Path.Combine(externalStorage, "Android", "data", identifier, "files");
			Directory.CreateDirectory(persistent);
			targetFrameRate = -1;
			logMessageReceived = null;
		}

		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static bool isEditor { get { return false; } }
		public static bool isMobilePlatform { get { return true; } }
		public static bool isPlaying { get { return true; } }
		public static bool isFocused { get { return true; } }
		public static string persistentDataPath { get { if (persistent == "") Reset(null); return persistent; } }
		/// <summary>
		/// On Android, Unity gives the cache its own folder. Here it is the persistentDataPath
		/// folder itself.
		/// </summary>
		public static string temporaryCachePath { get { return persistentDataPath; } }
		public static string dataPath { get { return AppContext.BaseDirectory; } }
		/// <summary>
		/// On Android, Unity's path points inside the APK, which File cannot read. Here it is an
		/// ordinary folder beside the build.
		/// </summary>
		public static string streamingAssetsPath { get { return Path.Combine(AppContext.BaseDirectory, "StreamingAssets"); } }
		public static SystemLanguage systemLanguage { get { return SystemLanguage.English; } }
		public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }
		public static string bundleIdentifier { get { return identifier; } set { identifier = value; } }

		public static int loadedLevel { get { return World.ActiveScene.buildIndex; } }
		public static string loadedLevelName { get { return World.ActiveScene.name; } }
		public static int levelCount { get { return World.sceneOrder.Count; } }
		public static void LoadLevel(string name) { World.RequestScene(name); }
		public static void LoadLevel(int index) { if (index >= 0 && index < World.sceneOrder.Count) World.RequestScene(World.sceneOrder[index]); else Debug.LogError("Scene index " + index + " is out of range"); }
		public static AsyncOperation LoadLevelAsync(string name)
		{
			var op = new AsyncOperation { sceneName = name };
			// Unity returns null for a scene it cannot load. This stub returns an operation that
			// is already done, so a caller waiting on it carries on with no scene change.
			if (!World.scenes.ContainsKey(name)) { Debug.LogError("Scene '" + name + "' couldn't be loaded"); op.isDoneValue = true; return op; }
			World.pendingAsync = op;
			return op;
		}
		/// <summary>
		/// An index outside sceneOrder throws from the list indexer here, unlike LoadLevel(int),
		/// which logs an error.
		/// </summary>
		public static AsyncOperation LoadLevelAsync(int index) { return LoadLevelAsync(World.sceneOrder[index]); }

		public static void OpenURL(string url) { Console.WriteLine("[open] " + url); }
		public static void Quit() { Host.Quit(); }
		public static void CaptureScreenshot(string filename) { ScreenCapture.CaptureScreenshot(filename); }
		public static void CaptureScreenshot(string filename, int superSize) { ScreenCapture.CaptureScreenshot(filename); }
		internal static void RaiseLog(string message, string stack, LogType type) { logMessageReceived?.Invoke(message, stack, type); }
	}

	// Writes a blank PNG where the screen would be captured (there is no renderer).
	public static partial class ScreenCapture
	{
		private static readonly byte[] BlankPng = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mNkYPhfDwAChwGA60e6kgAAAABJRU5ErkJggg==");
		public static void CaptureScreenshot(string filename)
		{
			string path = Path.IsPathRooted(filename) ? filename : Path.Combine(Application.persistentDataPath, filename);
			string dir = Path.GetDirectoryName(path);
			if (!string.IsNullOrEmpty(dir)) Directory.CreateDirectory(dir);
			File.WriteAllBytes(path, BlankPng);
			Console.WriteLine("[screenshot] " + Path.GetFullPath(path));
		}
	}

	public enum ScreenOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, AutoRotation, Landscape = 3 }

	public partial struct Resolution { public int width, height, refreshRate; }

	public static partial class Screen
	{
		public static int width = 640;
		public static int height = 1136;
		public static float dpi = 326f;
		public static ScreenOrientation orientation = ScreenOrientation.Portrait;
		public static int sleepTimeout;
		public static bool fullScreen = true;
		public static bool autorotateToPortrait = true, autorotateToPortraitUpsideDown, autorotateToLandscapeLeft, autorotateToLandscapeRight;
		public static Resolution currentResolution { get { return new Resolution { width = width, height = height, refreshRate = 60 }; } }
		public static void SetResolution(int w, int h, bool full) { width = w; height = h; fullScreen = full; }
	}

	public static partial class SleepTimeout { public const int NeverSleep = -1; public const int SystemSetting = -2; }

	public enum DeviceType { Unknown, Handheld, Console, Desktop }

	public static partial class SystemInfo
	{
		public static string deviceModel { get { return "StandIn Phone"; } }
		public static string deviceName { get { return "standin"; } }
		public static string operatingSystem { get { return "Android OS 9 / API-28"; } }
		public static string deviceUniqueIdentifier { get { return "standin-device-0001"; } }
		public static DeviceType deviceType { get { return DeviceType.Handheld; } }
		public static int systemMemorySize { get { return 4096; } }
		public static int graphicsMemorySize { get { return 1024; } }
		public static string graphicsDeviceName { get { return "StandIn GPU"; } }
		public static int processorCount { get { return Environment.ProcessorCount; } }
	}

	public static partial class Handheld
	{
		public static void Vibrate() { Console.WriteLine("[android] vibrate"); }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public partial struct Touch
	{
		public int fingerId;
		public Vector2 position, deltaPosition;
		public TouchPhase phase;
		public int tapCount;
	}

	public enum KeyCode
	{
		None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
		Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		UpArrow = 273, DownArrow, RightArrow, LeftArrow, Home = 278, End = 279, Menu = 319,
		Mouse0 = 323, Mouse1, Mouse2
	}

	// The host sets the mouse (touch) and the keys; Down and Up last one frame.
	public static partial class Input
	{
		private static readonly bool[] held = new bool[3];
		private static readonly bool[] down = new bool[3];
		private static readonly bool[] up = new bool[3];
		private static readonly HashSet<KeyCode> keysHeld = new HashSet<KeyCode>(), keysDown = new HashSet<KeyCode>(), keysUp = new HashSet<KeyCode>();
		private static readonly HashSet<KeyCode> nextDown = new HashSet<KeyCode>();
		private static bool pressNext, releaseNext;
		public static Vector3 mousePosition;
		public static bool multiTouchEnabled = true;
		public static bool simulateMouseWithTouches = true;
		public static Vector3 acceleration;

		internal static void Reset()
		{
			Array.Clear(held, 0, 3); Array.Clear(down, 0, 3); Array.Clear(up, 0, 3);
			keysHeld.Clear(); keysDown.Clear(); keysUp.Clear(); nextDown.Clear();
			pressNext = releaseNext = false;
			mousePosition = Vector3.zero;
		}

		internal static void Press(bool pressed) { if (pressed) pressNext = true; else releaseNext = true; }
		public static void PressKey(KeyCode key) { nextDown.Add(key); }

		internal static void BeginFrame()
		{
			if (pressNext) { down[0] = true; held[0] = true; pressNext = false; }
			if (releaseNext) { up[0] = true; held[0] = false; releaseNext = false; }
			foreach (KeyCode k in nextDown) { keysDown.Add(k); keysHeld.Add(k); }
			nextDown.Clear();
		}
		internal static void EndFrame()
		{
			Array.Clear(down, 0, 3); Array.Clear(up, 0, 3);
			foreach (KeyCode k in keysDown) keysUp.Add(k);
			// Held keys are cleared at the end of the frame in which they were pressed, so GetKey
			// is true for one frame only. In Unity it stays true until the key is released.
			keysHeld.Clear();
			keysDown.Clear();
		}

		public static bool GetMouseButton(int button) { return held[button]; }
		public static bool GetMouseButtonDown(int button) { return down[button]; }
		public static bool GetMouseButtonUp(int button) { return up[button]; }
		public static bool GetKey(KeyCode key) { return keysHeld.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
		/// <summary>
		/// Remove makes this true for the first call only, at any time after the press frame. Unity
		/// answers true to every call in the release frame and false afterwards.
		/// </summary>
		public static bool GetKeyUp(KeyCode key) { return keysUp.Remove(key); }
		public static bool GetKeyDown(string key) { return false; }
		public static bool anyKey { get { return keysHeld.Count > 0 || held[0]; } }
		public static bool anyKeyDown { get { return keysDown.Count > 0 || down[0]; } }
		/// <summary>
		/// Like GetKeyDown(string) and GetButtonDown, this ignores its argument and returns a fixed
		/// value, where Unity reads the input manager.
		/// </summary>
		public static float GetAxis(string axis) { return 0f; }
		public static bool GetButtonDown(string button) { return false; }
		public static int touchCount { get { return held[0] || up[0] ? 1 : 0; } }
		public static bool touchSupported { get { return true; } }
		public static Touch GetTouch(int index)
		{
			// The index is ignored and fingerId and deltaPosition stay zero, so every call
			// describes the one simulated touch. Unity throws for an index at or beyond
			// touchCount.
			return new Touch { position = mousePosition, phase = down[0] ? TouchPhase.Began : up[0] ? TouchPhase.Ended : TouchPhase.Stationary, tapCount = 1 };
		}
		public static Touch[] touches { get { return touchCount > 0 ? new[] { GetTouch(0) } : new Touch[0]; } }
	}

	// A dictionary, loaded from and saved to PlayerPrefs.json in Application.persistentDataPath.
	public static partial class PlayerPrefs
	{
		private static Dictionary<string, object> values;
		private static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

		internal static void Reload() { values = null; }

		private static Dictionary<string, object> Values
		{
			get
			{
				if (values != null) return values;
				values = new Dictionary<string, object>();
				if (!File.Exists(FilePath)) return values;
				foreach (KeyValuePair<string, JsonNode> pair in JsonNode.Parse(File.ReadAllText(FilePath)).AsObject())
				{
					JsonObject entry = pair.Value.AsObject();
					string type = (string)entry["t"];
					JsonNode v = entry["v"];
					values[pair.Key] = type == "i" ? (object)(int)v : type == "f" ? (object)(float)v : (string)v;
				}
				return values;
			}
		}

		public static void SetInt(string key, int value) { Values[key] = value; }
		public static void SetFloat(string key, float value) { Values[key] = value; }
		public static void SetString(string key, string value) { Values[key] = value ?? ""; }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { return Values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
		public static float GetFloat(string key) { return GetFloat(key, 0f); }
		public static float GetFloat(string key, float defaultValue) { return Values.TryGetValue(key, out object v) && v is float f ? f : defaultValue; }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { return Values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static void DeleteKey(string key) { Values.Remove(key); }
		public static void DeleteAll() { Values.Clear(); }
		public static void Save()
		{
			var o = new JsonObject();
			foreach (KeyValuePair<string, object> pair in Values)
			{
				JsonNode v = pair.Value is int i ? JsonValue.Create(i) : pair.Value is float f ? JsonValue.Create(f) : JsonValue.Create((string)pair.Value);
				o[pair.Key] = new JsonObject { ["t"] = pair.Value is int ? "i" : pair.Value is float ? "f" : "s", ["v"] = v };
			}
			File.WriteAllText(FilePath, o.ToJsonString(new JsonSerializerOptions { WriteIndented = true, Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping }));
		}
	}

	// Files under src/Assets/Resources (copied beside the build): text files load as TextAsset, a .json file fills a
	// ScriptableObject; sprites, textures, audio clips and materials are blank placeholders named after the path.
	public static partial class Resources
	{
		public static string Root { get { return Path.Combine(AppContext.BaseDirectory, "Resources"); } }

		private static string FindFile(string path)
		{
			string dir = Path.GetDirectoryName(Path.Combine(Root, path));
			if (!Directory.Exists(dir)) return null;
			string stem = Path.GetFileName(path);
			return Directory.GetFiles(dir).FirstOrDefault(f => Path.GetFileNameWithoutExtension(f) == stem);
		}

		public static Object Load(string path) { return Load(path, typeof(Object)); }
		public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }
		public static Object Load(string path, Type type)
		{
			string file = FindFile(path);
			string name = Path.GetFileName(path);
			// These types give a blank placeholder even when no file exists, where Unity returns
			// null for a missing asset.
			if (type == typeof(Sprite) || type == typeof(Texture2D) || type == typeof(Texture) || type == typeof(AudioClip) || type == typeof(Material))
			{
				var asset = (Object)Activator.CreateInstance(type, true);
				asset.name = name;
				return asset;
			}
			if (file == null) return null;
			if (typeof(ScriptableObject).IsAssignableFrom(type) && type != typeof(ScriptableObject))
			{
				var so = ScriptableObject.CreateInstance(type);
				JsonUtility.FromJsonOverwrite(File.ReadAllText(file), so);
				so.name = name;
				return so;
			}
			// Any other type, a prefab for example, loads as null here.
			if (type == typeof(Object) || type == typeof(TextAsset)) return new TextAsset(File.ReadAllBytes(file)) { name = name };
			return null;
		}
		public static T[] LoadAll<T>(string path) where T : Object
		{
			string dir = Path.Combine(Root, path);
			if (!Directory.Exists(dir)) return new T[0];
			// Only files directly in the folder are read. Unity's LoadAll also takes assets from
			// its subfolders.
			return Directory.GetFiles(dir).Select(f => Load(Path.Combine(path, Path.GetFileNameWithoutExtension(f)), typeof(T)) as T).Where(x => x != null).ToArray();
		}
		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { isDoneValue = true, progressValue = 1f }; }
		public static void UnloadAsset(Object asset) { }
	}

	// Unity's JsonUtility: public fields and [SerializeField] fields, through System.Text.Json.
	public static partial class JsonUtility
	{
		private static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true, PropertyNameCaseInsensitive = false };
		public static T FromJson<T>(string json) { return (T)FromJson(json, typeof(T)); }
		public static object FromJson(string json, Type type)
		{
			object o = Activator.CreateInstance(type, true);
			FromJsonOverwrite(json, o);
			return o;
		}
		public static void FromJsonOverwrite(string json, object target)
		{
			JsonObject node = JsonNode.Parse(json).AsObject();
			foreach (System.Reflection.FieldInfo f in Fields(target.GetType()))
				if (node.TryGetPropertyValue(f.Name, out JsonNode v) && v != null)
					f.SetValue(target, v.Deserialize(f.FieldType, options));
		}
		public static string ToJson(object obj) { return ToJson(obj, false); }
		public static string ToJson(object obj, bool prettyPrint)
		{
			var o = new JsonObject();
			foreach (System.Reflection.FieldInfo f in Fields(obj.GetType()))
				o[f.Name] = JsonSerializer.SerializeToNode(f.GetValue(obj), f.FieldType, options);
			return o.ToJsonString(new JsonSerializerOptions { WriteIndented = prettyPrint });
		}
		private static IEnumerable<System.Reflection.FieldInfo> Fields(Type t)
		{
			const System.Reflection.BindingFlags flags = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic;
			for (Type x = t; x != null && x != typeof(object) && x != typeof(Object); x = x.BaseType)
				foreach (System.Reflection.FieldInfo f in x.GetFields(flags | System.Reflection.BindingFlags.DeclaredOnly))
					if (!f.IsNotSerialized && !f.IsInitOnly && (f.IsPublic || f.IsDefined(typeof(SerializeField), false)))
						yield return f;
		}
	}

	// ---- attributes ----
	[AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }
	[AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteAlways : Attribute { }
	[AttributeUsage(AttributeTargets.Class)] public sealed class DisallowMultipleComponent : Attribute { }
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)] public sealed class RequireComponent : Attribute { public RequireComponent(Type t) { } public RequireComponent(Type a, Type b) { } }
	[AttributeUsage(AttributeTargets.Class)] public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menu) { } }
	[AttributeUsage(AttributeTargets.Class)] public sealed class CreateAssetMenuAttribute : Attribute { public string fileName, menuName; public int order; }
	public partial class PropertyAttribute : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public sealed class TextAreaAttribute : PropertyAttribute { public TextAreaAttribute() { } public TextAreaAttribute(int minLines, int maxLines) { } }
	[AttributeUsage(AttributeTargets.Field)] public sealed class MultilineAttribute : PropertyAttribute { public MultilineAttribute() { } public MultilineAttribute(int lines) { } }
	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)] public sealed class HeaderAttribute : PropertyAttribute { public HeaderAttribute(string header) { } }
	[AttributeUsage(AttributeTargets.Field)] public sealed class TooltipAttribute : PropertyAttribute { public TooltipAttribute(string tooltip) { } }
	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)] public sealed class SpaceAttribute : PropertyAttribute { public SpaceAttribute() { } public SpaceAttribute(float height) { } }
	[AttributeUsage(AttributeTargets.Field)] public sealed class RangeAttribute : PropertyAttribute { public RangeAttribute(float min, float max) { } }
	[AttributeUsage(AttributeTargets.Method)] public sealed class ContextMenu : Attribute { public ContextMenu(string itemName) { } }
	[AttributeUsage(AttributeTargets.Method)] public sealed class RuntimeInitializeOnLoadMethodAttribute : Attribute { }
}

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode { Single, Additive }

	public static partial class SceneManager
	{
		public static int sceneCountInBuildSettings { get { return World.sceneOrder.Count; } }
		public static void LoadScene(string sceneName) { World.RequestScene(sceneName); }
		public static void LoadScene(int index) { Application.LoadLevel(index); }
		/// <summary>
		/// The mode is ignored, so an additive load replaces the scene as a single load does, where
		/// Unity would keep the current scene.
		/// </summary>
		public static void LoadScene(string sceneName, LoadSceneMode mode) { World.RequestScene(sceneName); }
		public static AsyncOperation LoadSceneAsync(string sceneName) { return Application.LoadLevelAsync(sceneName); }
		public static AsyncOperation LoadSceneAsync(int index) { return Application.LoadLevelAsync(index); }
		public static Scene GetActiveScene() { return World.ActiveScene; }
	}
}

namespace UnityEngine.Audio
{
	public partial class AudioMixer : Object { public bool SetFloat(string name, float value) { return true; } public bool GetFloat(string name, out float value) { value = 0f; return true; } }
	public partial class AudioMixerGroup : Object { public AudioMixer audioMixer; }
	public partial class AudioMixerSnapshot : Object { }
}
