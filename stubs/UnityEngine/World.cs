// Stand-in for the Unity player loop: the one world of objects, their messages (Awake, OnEnable, Start, Update,
// LateUpdate, OnDisable, OnDestroy), Invoke timers, coroutines, destruction at frame end and scene loading.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	internal static partial class World
	{
		internal static readonly List<GameObject> roots = new List<GameObject>();
		private static readonly List<MonoBehaviour> pendingAwake = new List<MonoBehaviour>();
		private static readonly List<Object> toDestroy = new List<Object>();
		private static readonly List<Timer> timers = new List<Timer>();
		internal static int deferDepth;
		internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static readonly List<string> sceneOrder = new List<string>();
		internal static string pendingScene;
		internal static AsyncOperation pendingAsync;
		internal static Scene ActiveScene = new Scene("", -1);
		internal static bool inFrame;

		private class Timer
		{
			public MonoBehaviour owner;
			public float left, repeat;
			public Action action;
			public string name;
		}

		internal static void Clear()
		{
			foreach (GameObject go in AllObjects().ToList()) { go.destroyed = true; foreach (Component c in go.components) c.destroyed = true; }
			roots.Clear(); pendingAwake.Clear(); toDestroy.Clear(); timers.Clear();
			deferDepth = 0; pendingScene = null; pendingAsync = null; ActiveScene = new Scene("", -1); inFrame = false;
		}

		internal static void Register(GameObject go) { roots.Add(go); }
		internal static void AddRoot(GameObject go) { if (!roots.Contains(go)) roots.Add(go); }
		internal static void RemoveRoot(GameObject go) { roots.Remove(go); }
		internal static int RootIndex(GameObject go) { return roots.IndexOf(go); }
		internal static IEnumerable<GameObject> Roots() { return roots.Where(r => !r.destroyed).ToArray(); }
		internal static IEnumerable<GameObject> AllObjects()
		{
			foreach (GameObject r in roots.ToArray())
				foreach (Transform t in r.transform.SelfAndDescendants())
					if (!t.gameObjectValue.destroyed) yield return t.gameObjectValue;
		}
		private static IEnumerable<MonoBehaviour> Behaviours()
		{
			foreach (GameObject go in AllObjects())
				foreach (Component c in go.components.ToArray())
					if (c is MonoBehaviour mb && !mb.destroyed) yield return mb;
		}

		// ---- lifecycle ----
		internal static void ComponentAdded(Component c)
		{
			if (c is MonoBehaviour mb && c.gameObject.activeInHierarchy) Activate(mb);
		}

		internal static void HierarchyActiveChanged(GameObject go, bool active)
		{
			foreach (Transform t in go.transform.SelfAndDescendants())
			{
				GameObject g = t.gameObjectValue;
				if (g != go && !g.activeSelfValue) continue;
				if (active && !g.activeInHierarchy) continue;
				foreach (Component c in g.components.ToArray())
				{
					if (!(c is MonoBehaviour)) c.HostActivated(active);
					if (!(c is MonoBehaviour mb) || mb.destroyed) continue;
					if (active) Activate(mb);
					else
					{
						if (mb.enableSent) { mb.enableSent = false; Call(mb, "OnDisable"); }
						foreach (Coroutine co in mb.coroutines.ToArray()) co.Stop();
					}
				}
			}
		}

		internal static void EnabledChanged(Behaviour b, bool value)
		{
			if (!(b is MonoBehaviour mb) || !b.gameObject.activeInHierarchy) return;
			if (value) Activate(mb);
			else if (mb.enableSent) { mb.enableSent = false; Call(mb, "OnDisable"); }
		}

		private static void Activate(MonoBehaviour mb)
		{
			if (deferDepth > 0) { if (!pendingAwake.Contains(mb)) pendingAwake.Add(mb); return; }
			if (!mb.awoken)
			{
				mb.awoken = true;
				Call(mb, "Awake");
				if (mb.destroyed || !mb.gameObject.activeInHierarchy) return;
			}
			if (mb.enabledValue && !mb.enableSent)
			{
				mb.enableSent = true;
				Call(mb, "OnEnable");
			}
		}

		internal static void BeginDefer() { deferDepth++; }
		internal static void EndDefer()
		{
			if (--deferDepth > 0) return;
			MonoBehaviour[] list = pendingAwake.ToArray();
			pendingAwake.Clear();
			foreach (MonoBehaviour mb in list)
				if (!mb.destroyed && mb.gameObject.activeInHierarchy) Activate(mb);
		}

		internal static object Call(MonoBehaviour mb, string message)
		{
			MethodInfo[] methods = Messages.Find(mb.GetType(), message);
			MethodInfo m = methods.FirstOrDefault(x => x.GetParameters().Length == 0);
			if (m == null) return null;
			try
			{
				object result = m.Invoke(mb, null);
				// Any message that returns an IEnumerator is started here as a coroutine, Awake
				// and Update included. Unity runs Start, but not Awake or Update, as a coroutine.
				if (result is IEnumerator routine && !mb.destroyed && mb.gameObject.activeInHierarchy) mb.StartCoroutine(routine);
				return result;
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException);
				return null;
			}
		}

		// ---- timers ----
		internal static void AddTimer(MonoBehaviour owner, float time, Action action, string name = null, float repeat = -1f)
		{
			timers.Add(new Timer { owner = owner, left = time, action = action, name = name, repeat = repeat });
		}
		internal static void CancelTimers(MonoBehaviour owner, string name) { timers.RemoveAll(t => t.owner == (object)owner && (name == null || t.name == name)); }
		internal static bool HasTimer(MonoBehaviour owner, string name) { return timers.Any(t => t.owner == (object)owner && (name == null || t.name == name)); }

		// ---- destruction ----
		internal static void MarkDestroy(Object obj) { if (!toDestroy.Contains(obj)) toDestroy.Add(obj); }

		internal static void DestroyNow(Object obj)
		{
			if (ReferenceEquals(obj, null) || obj.destroyed) return;
			if (obj is GameObject go)
			{
				bool active = go.activeInHierarchy;
				Transform[] tree = go.transform.SelfAndDescendants().Reverse().ToArray();
				// as Unity, the scripts get OnDestroy while the other components can still be reached
				foreach (Component c in tree.SelectMany(t => t.gameObjectValue.components.ToArray()).OrderBy(c => !(c is MonoBehaviour)).ToArray())
					DestroyComponent(c, active && c.gameObject.activeInHierarchy);
				foreach (Transform t in tree) t.gameObjectValue.destroyed = true;
				Transform tr = go.transform;
				if (tr.parentValue != null) tr.parentValue.children.Remove(tr); else roots.Remove(go);
			}
			else if (obj is Component c)
			{
				// Destroying a Transform alone is ignored here without a word, where Unity logs an
				// error and tells the caller to destroy the GameObject instead.
				if (c is Transform) return;
				DestroyComponent(c, c.gameObject.activeInHierarchy);
				c.gameObject.components.Remove(c);
			}
			else obj.destroyed = true;
		}

		private static void DestroyComponent(Component c, bool active)
		{
			if (c.destroyed) return;
			if (c is MonoBehaviour mb)
			{
				if (mb.enableSent) { mb.enableSent = false; Call(mb, "OnDisable"); }
				if (mb.awoken) Call(mb, "OnDestroy");
				foreach (Coroutine co in mb.coroutines.ToArray()) co.Stop();
				CancelTimers(mb, null);
			}
			c.destroyed = true;
		}

		// ---- frame ----
		internal static void Frame()
		{
			inFrame = true;
			Time.Advance();
			Input.BeginFrame();
			foreach (MonoBehaviour mb in Behaviours().ToArray())
				if (!mb.started && mb.awoken && mb.isActiveAndEnabled && !mb.destroyed) { mb.started = true; Call(mb, "Start"); }
			Physics.Step(Time.deltaTime);
			foreach (MonoBehaviour mb in Behaviours().ToArray())
				if (mb.started && mb.isActiveAndEnabled && !mb.destroyed) Call(mb, "Update");
			foreach (MonoBehaviour mb in Behaviours().ToArray())
				foreach (Coroutine co in mb.coroutines.ToArray()) co.Resume(false);
			foreach (Timer t in timers.ToArray())
			{
				if (!timers.Contains(t)) continue;
				if (t.owner != null && t.owner.destroyed) { timers.Remove(t); continue; }
				t.left -= Time.deltaTime;
				if (t.left > 0f) continue;
				if (t.repeat > 0f) t.left += t.repeat; else timers.Remove(t);
				t.action();
			}
			foreach (MonoBehaviour mb in Behaviours().ToArray())
				if (mb.started && mb.isActiveAndEnabled && !mb.destroyed) Call(mb, "LateUpdate");
			foreach (MonoBehaviour mb in Behaviours().ToArray())
				foreach (Coroutine co in mb.coroutines.ToArray()) co.Resume(true);
			while (toDestroy.Count > 0)
			{
				Object o = toDestroy[0];
				toDestroy.RemoveAt(0);
				DestroyNow(o);
			}
			Input.EndFrame();
			inFrame = false;
			if (pendingAsync != null)
			{
				AsyncOperation op = pendingAsync;
				op.progressValue = 0.9f;
				if (op.allowSceneActivation) { pendingAsync = null; LoadScene(op.sceneName); op.isDoneValue = true; op.progressValue = 1f; }
			}
			if (pendingScene != null)
			{
				string s = pendingScene;
				pendingScene = null;
				LoadScene(s);
			}
		}

		// ---- scenes ----
		internal static void RequestScene(string name)
		{
			if (!scenes.ContainsKey(name)) { Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings"); return; }
			// Outside a frame the scene loads at once and its objects awake before this returns.
			// Unity completes LoadScene only in the next frame. Inside a frame the load is held
			// until the end of that frame.
			if (inFrame) pendingScene = name; else LoadScene(name);
		}

		internal static void LoadScene(string name)
		{
			foreach (GameObject r in Roots().ToArray())
				if (!r.keep) DestroyNow(r);
			ActiveScene = new Scene(name, sceneOrder.IndexOf(name));
			Time.LevelLoaded();
			Console.WriteLine("[scene] " + name);
			var before = new HashSet<GameObject>(roots);
			BeginDefer();
			try
			{
				scenes[name]();
				foreach (GameObject r in roots.Where(r => !before.Contains(r)).ToArray())
				{
					Placeholders.Fill(r);
					if (r.activeSelf) HierarchyActiveChanged(r, true); // the scene's objects awake: sources play on awake, animators start
				}
			}
			finally { EndDefer(); }
		}

		internal static void SendAll(string message, object arg)
		{
			foreach (GameObject go in AllObjects().ToArray())
				if (go.activeInHierarchy) Messages.Send(go, message, arg, true);
		}
	}

	public partial struct Scene
	{
		private readonly string sceneName;
		private readonly int index;
		internal Scene(string name, int index) { sceneName = name; this.index = index; }
		public string name { get { return sceneName; } }
		public int buildIndex { get { return index; } }
		public bool isLoaded { get { return index >= 0; } }
		public bool IsValid() { return index >= 0; }
	}

	// What a Unity player does for its host: the Player and the tests drive the world through these.
	public static partial class Host
	{
		public static bool QuitRequested { get; internal set; }

		public static void Reset(string persistentDataPath)
		{
			World.Clear();
			Placeholders.Clear();
			Time.Reset();
			Input.Reset();
			Physics.Reset();
			AudioListener.volume = 1f;
			Application.Reset(persistentDataPath);
			PlayerPrefs.Reload();
			TapjoyUnity.Tapjoy.Reset();
			QuitRequested = false;
		}

		/// <summary>A scene's reference that its scene file leaves empty (null), not to be given a placeholder.</summary>
		public static void LeaveEmpty(Component component, string field) { Placeholders.leftEmpty.Add((component, field)); }

		public static void RegisterScene(string name, Action build)
		{
			if (!World.sceneOrder.Contains(name)) World.sceneOrder.Add(name);
			World.scenes[name] = build;
		}
		public static void ClearScenes() { World.scenes.Clear(); World.sceneOrder.Clear(); }
		public static void LoadScene(string name) { World.LoadScene(name); }
		public static string SceneName { get { return World.ActiveScene.name; } }

		public static void Frame() { World.Frame(); }
		public static void Frames(int n) { for (int i = 0; i < n && !QuitRequested; i++) World.Frame(); }
		public static void Wait(float seconds) { Frames((int)Math.Ceiling(seconds * 60f)); }

		public static IEnumerable<GameObject> Roots { get { return World.Roots(); } }
		public static IEnumerable<GameObject> AllObjects { get { return World.AllObjects(); } }

		public static GameObject Find(string name)
		{
			return GameObject.Find(name);
		}
		// NAME#N: the N-th active object of that name, in `show`'s order
		private static GameObject Receiver(string name, string method)
		{
			int hash = name.LastIndexOf('#'), n;
			if (hash > 0 && int.TryParse(name.Substring(hash + 1), out n)) return World.AllObjects().Where(g => g.name == name.Substring(0, hash) && g.activeInHierarchy).ElementAtOrDefault(n - 1);
			GameObject[] all = World.AllObjects().Where(g => g.name == name && g.activeInHierarchy).ToArray();
			return all.FirstOrDefault(g => g.components.Any(c => c is MonoBehaviour && Messages.Has(c, method))) ?? all.FirstOrDefault();
		}

		/// <summary>NGUI's click: OnClick to the active object named NAME.</summary>
		public static bool Click(string name) { return Send(name, "OnClick", null); }

		/// <summary>OnPress(true), a frame, OnPress(false).</summary>
		public static bool Press(string name)
		{
			GameObject go = Receiver(name, "OnPress");
			if (go == null) { Console.WriteLine("no active object named " + name); return false; }
			Messages.Send(go, "OnPress", true, true);
			World.Frame();
			if (!go.destroyed) Messages.Send(go, "OnPress", false, true);
			return true;
		}

		/// <summary>SendMessage(METHOD, ARG) to the active object named NAME.</summary>
		public static bool Send(string name, string method, object arg)
		{
			GameObject go = Receiver(name, method);
			if (go == null) { Console.WriteLine("no active object named " + name); return false; }
			if (!Messages.Send(go, method, arg, true)) { Console.WriteLine(name + " has no " + method); return false; }
			return true;
		}

		/// <summary>Mouse (touch) down at screen point X,Y, a frame, up.</summary>
		public static void Tap(float x, float y)
		{
			Input.mousePosition = new Vector3(x, y, 0f);
			Input.Press(true);
			World.Frame();
			Input.Press(false);
			World.Frame();
		}

		public static void Pause(bool paused) { World.SendAll("OnApplicationPause", paused); }

		public static void Quit()
		{
			World.SendAll("OnApplicationQuit", null);
			PlayerPrefs.Save();
			QuitRequested = true;
		}
	}
}
