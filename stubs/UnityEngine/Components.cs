// Stand-in for Unity's built-in components and assets: renderers, Animator, AudioSource, Camera, Rigidbody and
// colliders, and the assets (Sprite, Texture2D, AudioClip, Material, TextAsset, ScriptableObject) as blank placeholders.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace UnityEngine
{
	// ---- assets ----
	public partial class Texture : Object
	{
		public int width = 1, height = 1;
		public FilterMode filterMode;
		public TextureWrapMode wrapMode;
	}
	public partial class Texture2D : Texture
	{
		private byte[] data = new byte[0];
		public TextureFormat format;
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
		public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height) { this.format = format; }
		public bool LoadImage(byte[] bytes)
		{
			data = bytes ?? new byte[0];
			// Only PNG-like data gets a size, read big-endian from bytes 16 to 23, and nothing is
			// decoded; any non-empty data returns true, while Unity decodes PNG or JPG and returns
			// false on data it cannot read.
			if (data.Length >= 24 && data[0] == 0x89 && data[1] == (byte)'P')
			{
				width = (data[16] << 24) | (data[17] << 16) | (data[18] << 8) | data[19];
				height = (data[20] << 24) | (data[21] << 16) | (data[22] << 8) | data[23];
			}
			return data.Length > 0;
		}
		/// <summary>
		/// Gives back the last loaded bytes unchanged, while Unity encodes the texture's current
		/// pixels.
		/// </summary>
		public byte[] EncodeToPNG() { return data; }
		public void Apply() { }
		public void Apply(bool updateMipmaps) { }
		public void Apply(bool updateMipmaps, bool makeNoLongerReadable) { }
		/// <summary>
		/// SetPixel stores nothing and GetPixel is always clear here, while Unity writes and reads
		/// real pixels.
		/// </summary>
		public void SetPixel(int x, int y, Color c) { }
		public Color GetPixel(int x, int y) { return Color.clear; }
		public void ReadPixels(Rect source, int destX, int destY) { }
		public void Resize(int w, int h) { width = w; height = h; }
	}
	public partial class RenderTexture : Texture { }
	public enum FilterMode { Point, Bilinear, Trilinear }
	public enum TextureWrapMode { Repeat, Clamp }
	public enum TextureFormat { Alpha8 = 1, ARGB4444, RGB24, RGBA32, ARGB32 }

	public sealed partial class Sprite : Object
	{
		public Texture2D texture;
		public Rect rect;
		public Vector2 pivot;
		public Bounds bounds;
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return new Sprite { texture = texture, rect = rect, pivot = pivot, name = texture != null ? texture.name : "" }; }
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit) { return Create(texture, rect, pivot); }
	}

	public sealed partial class AudioClip : Object
	{
		public float length = 1f;
		public int samples, channels = 1, frequency = 44100;
	}

	public partial class Shader : Object
	{
		/// <summary>
		/// Any name yields a new shader here, while Unity returns null for a shader it cannot find.
		/// </summary>
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	public partial class Material : Object
	{
		public Shader shader;
		public Texture mainTexture;
		public Color color = Color.white;
		public int renderQueue;
		public Material(Shader shader) { this.shader = shader; }
		public Material(Material source) { shader = source.shader; mainTexture = source.mainTexture; color = source.color; name = source.name; }
		internal Material() { }
		public void SetColor(string n, Color c) { if (n == "_Color") color = c; }
		/// <summary>
		/// Every property name reads the one color here, while Unity returns the named property.
		/// </summary>
		public Color GetColor(string n) { return color; }
		public void SetFloat(string n, float v) { }
		public void SetTexture(string n, Texture t) { mainTexture = t; }
	}

	public partial class Mesh : Object { }
	public partial class Font : Object { }
	public partial class PhysicMaterial : Object { public float bounciness, dynamicFriction, staticFriction; }
	public partial class RuntimeAnimatorController : Object { }

	public partial class TextAsset : Object
	{
		private readonly byte[] data;
		public TextAsset() { data = new byte[0]; }
		public TextAsset(string text) { data = Encoding.UTF8.GetBytes(text ?? ""); }
		internal TextAsset(byte[] bytes) { data = bytes; }
		public string text { get { return Encoding.UTF8.GetString(data).TrimStart('\uFEFF'); } }
		public byte[] bytes { get { return data; } }
		public override string ToString() { return text; }
	}

	public partial class ScriptableObject : Object
	{
		public static T CreateInstance<T>() where T : ScriptableObject { return (T)CreateInstance(typeof(T)); }
		public static ScriptableObject CreateInstance(Type type) { return (ScriptableObject)Activator.CreateInstance(type, true); }
	}

	// ---- components that the host drives ----
	public partial class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material { name = "Default-Material" };
		public Material sharedMaterial { get { return material; } set { material = value; } }
		/// <summary>
		/// One material only: the getter gives a one-element array and the setter keeps the first,
		/// while Unity keeps every material slot.
		/// </summary>
		public Material[] materials { get { return new[] { material }; } set { material = value != null && value.Length > 0 ? value[0] : null; } }
		public Material[] sharedMaterials { get { return materials; } set { materials = value; } }
		public string sortingLayerName = "Default";
		public int sortingOrder, sortingLayerID;
		/// <summary>
		/// True whenever enabled and active here, while Unity's isVisible means some camera renders
		/// it.
		/// </summary>
		public bool isVisible { get { return enabled && gameObject.activeInHierarchy; } }
		public Bounds bounds { get { return new Bounds(transform.position, transform.lossyScale); } }
	}
	public partial class SpriteRenderer : Renderer { public Sprite sprite; public Color color = Color.white; public bool flipX, flipY; }
	public partial class MeshRenderer : Renderer { }
	public partial class LineRenderer : Renderer { public void SetPosition(int index, Vector3 p) { } public int positionCount; }
	public partial class TrailRenderer : Renderer { public float time; public void Clear() { } }
	public partial class ParticleSystemRenderer : Renderer { }
	public partial class MeshFilter : Component { public Mesh mesh, sharedMesh; }

	public partial class ParticleSystem : Component
	{
		private bool playing;
		public bool isPlaying { get { return playing && gameObject.activeInHierarchy; } }
		public bool isStopped { get { return !playing; } }
		public bool playOnAwake = true;
		public bool loop;
		public float duration = 1f, startDelay, startLifetime = 1f, startSpeed = 1f, startSize = 1f, playbackSpeed = 1f, time;
		public Color startColor = Color.white;
		public void Play() { playing = true; }
		public void Play(bool withChildren) { playing = true; }
		public void Stop() { playing = false; }
		public void Stop(bool withChildren) { playing = false; }
		/// <summary>
		/// Pause leaves isStopped true here, while in Unity a paused system is neither playing nor
		/// stopped.
		/// </summary>
		public void Pause() { playing = false; }
		public void Clear() { }
		public void Clear(bool withChildren) { }
		public void Emit(int count) { }
		public void Simulate(float t) { }
		internal override void HostActivated(bool active) { if (active && playOnAwake) playing = true; }
	}

	public partial struct AnimatorStateInfo
	{
		public float normalizedTime;
		public float length;
		public int fullPathHash, shortNameHash, nameHash;
		internal string stateName;
		public bool IsName(string name) { return stateName == name; }
	}

	// No clips here: every state lasts one second (normalizedTime counts up from the moment the state is entered).
	public partial class Animator : Behaviour
	{
		private float stateStart;
		private string state = "";
		private readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
		public RuntimeAnimatorController runtimeAnimatorController;
		public float speed = 1f;
		public bool applyRootMotion;
		public AnimatorUpdateMode updateMode;
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			return new AnimatorStateInfo { normalizedTime = (Time.time - stateStart) * speed, length = 1f, stateName = state, shortNameHash = StringToHash(state), fullPathHash = StringToHash(state) };
		}
		public void Play(string stateName) { Play(stateName, -1, 0f); }
		public void Play(string stateName, int layer) { Play(stateName, layer, 0f); }
		public void Play(string stateName, int layer, float normalizedTime) { state = stateName; stateStart = Time.time - normalizedTime; }
		public void Play(int hash) { stateStart = Time.time; }
		public void CrossFade(string stateName, float t) { Play(stateName); }
		public void Rebind() { state = ""; stateStart = Time.time; }
		/// <summary>
		/// Setting a trigger restarts the state timer here, while in Unity a trigger only sets the
		/// parameter until a transition uses it.
		/// </summary>
		public void SetTrigger(string n) { parameters[n] = true; stateStart = Time.time; }
		public void ResetTrigger(string n) { parameters.Remove(n); }
		public void SetBool(string n, bool v) { parameters[n] = v; }
		public bool GetBool(string n) { return parameters.TryGetValue(n, out object v) && (bool)v; }
		public void SetInteger(string n, int v) { parameters[n] = v; }
		public int GetInteger(string n) { return parameters.TryGetValue(n, out object v) ? (int)v : 0; }
		public void SetFloat(string n, float v) { parameters[n] = v; }
		public float GetFloat(string n) { return parameters.TryGetValue(n, out object v) ? (float)v : 0f; }
		public static int StringToHash(string name) { return (name ?? "").GetHashCode(); }
		internal override void HostActivated(bool active) { if (active) Rebind(); }
	}
	public enum AnimatorUpdateMode { Normal, AnimatePhysics, UnscaledTime }

	public partial class Animation : Behaviour
	{
		public AnimationClip clip;
		public bool isPlaying;
		public bool Play() { isPlaying = true; return true; }
		/// <summary>
		/// Any name counts as played here, while Unity returns false when no clip has that name.
		/// </summary>
		public bool Play(string name) { isPlaying = true; return true; }
		public void Stop() { isPlaying = false; }
	}
	public partial class AnimationClip : Object { public float length = 1f; }

	public partial class AudioListener : Behaviour
	{
		public static float volume = 1f;
		public static bool pause;
	}

	// Plays nothing: prints what it plays.
	public partial class AudioSource : Behaviour
	{
		private bool playing;
		private float startTime;
		public AudioClip clip;
		public float volume = 1f, pitch = 1f, time;
		public bool loop, mute, playOnAwake = true;
		public Audio.AudioMixerGroup outputAudioMixerGroup;
		public bool isPlaying { get { return playing && gameObject.activeInHierarchy && (loop || Time.time - startTime < (clip != null ? clip.length : 1f)); } }
		public void Play() { playing = true; startTime = Time.time; Console.WriteLine("[audio] play " + ClipName() + (loop ? " (loop)" : "") + Muted()); }
		public void Play(ulong delay) { Play(); }
		public void PlayOneShot(AudioClip c) { Console.WriteLine("[audio] play " + (c != null ? c.name : ClipName()) + Muted()); }
		public void PlayOneShot(AudioClip c, float volumeScale) { PlayOneShot(c); }
		public void Stop() { if (playing) Console.WriteLine("[audio] stop " + ClipName()); playing = false; }
		public void Pause() { if (playing) Console.WriteLine("[audio] pause " + ClipName()); playing = false; }
		public void UnPause() { playing = true; }
		private static string Muted() { return AudioListener.volume == 0f ? " (muted)" : ""; }
		private string ClipName() { return clip != null && clip.name != "" ? clip.name : gameObject.name; }
		internal override void HostActivated(bool active) { if (active && playOnAwake && clip != null && enabledValue) Play(); }
	}

	public enum CameraClearFlags { Skybox = 1, Color = 2, SolidColor = 2, Depth = 3, Nothing = 4 }

	// Orthographic: a screen point maps to the world through the camera's position and orthographicSize.
	public partial class Camera : Behaviour
	{
		public bool orthographic = true;
		public float orthographicSize = 5f, fieldOfView = 60f, nearClipPlane = 0.3f, farClipPlane = 1000f, depth;
		public Rect rect = new Rect(0, 0, 1, 1);
		public Color backgroundColor = Color.black;
		public int cullingMask = -1;
		public CameraClearFlags clearFlags = CameraClearFlags.Skybox;
		public RenderTexture targetTexture;
		public bool useOcclusionCulling;
		public static Camera main { get { return allCameras.FirstOrDefault(c => c.CompareTag("MainCamera")); } }
		public static Camera current { get { return main; } }
		public static Camera[] allCameras { get { return Object.FindObjectsOfType<Camera>().Where(c => c.enabled).ToArray(); } }
		public float aspect { get { return pixelWidth / (float)pixelHeight; } set { } }
		public int pixelWidth { get { return (int)(Screen.width * rect.width); } }
		public int pixelHeight { get { return (int)(Screen.height * rect.height); } }
		public Rect pixelRect { get { return new Rect(rect.x * Screen.width, rect.y * Screen.height, pixelWidth, pixelHeight); } }
		private float UnitsPerPixel { get { return orthographicSize * 2f / Math.Max(1, pixelHeight); } }

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			Rect r = pixelRect;
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x - r.x - r.width / 2f) * UnitsPerPixel, c.y + (p.y - r.y - r.height / 2f) * UnitsPerPixel, c.z + p.z);
		}
		public Vector3 WorldToScreenPoint(Vector3 w)
		{
			Rect r = pixelRect;
			Vector3 c = transform.position;
			return new Vector3((w.x - c.x) / UnitsPerPixel + r.x + r.width / 2f, (w.y - c.y) / UnitsPerPixel + r.y + r.height / 2f, w.z - c.z);
		}
		public Vector3 ViewportToWorldPoint(Vector3 v) { return ScreenToWorldPoint(new Vector3(v.x * pixelWidth, v.y * pixelHeight, v.z)); }
		public Vector3 WorldToViewportPoint(Vector3 w) { Vector3 s = WorldToScreenPoint(w); return new Vector3(s.x / pixelWidth, s.y / pixelHeight, s.z); }
		public Vector3 ScreenToViewportPoint(Vector3 p) { return new Vector3(p.x / pixelWidth, p.y / pixelHeight, p.z); }
		public Ray ScreenPointToRay(Vector3 p)
		{
			// The ray always points along world +Z from the near plane, whatever the rotation or
			// projection, while Unity follows the camera's facing and perspective.
			Vector3 w = ScreenToWorldPoint(new Vector3(p.x, p.y, nearClipPlane));
			return new Ray(w, Vector3.forward);
		}
		public void Render() { }
	}

	public partial class Light : Behaviour { public Color color = Color.white; public float intensity = 1f; }
	public partial class Canvas : Behaviour { public int sortingOrder; public string sortingLayerName = "Default"; public Camera worldCamera; }
	public partial class CanvasGroup : Component { public float alpha = 1f; public bool interactable = true, blocksRaycasts = true; }
	public partial class GUIElement : Behaviour { }
}
