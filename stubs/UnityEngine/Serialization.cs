// Stand-in for what Unity's serializer does: Instantiate clones a GameObject tree (serialized fields copied,
// references inside the tree re-pointed to the clones), and a scene's serialized fields get Unity's defaults
// (empty lists, "" strings) with blank, inactive placeholder objects for references the scene builder left empty.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	internal static partial class SerializedFields
	{
		private static readonly Dictionary<Type, FieldInfo[]> cache = new Dictionary<Type, FieldInfo[]>();

		internal static FieldInfo[] Of(Type type)
		{
			if (cache.TryGetValue(type, out FieldInfo[] fields)) return fields;
			var list = new List<FieldInfo>();
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsInitOnly || f.IsNotSerialized || f.Name.Contains("<")) continue;
					if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
					if (!Serializable(f.FieldType)) continue;
					list.Add(f);
				}
			fields = list.ToArray();
			cache[type] = fields;
			return fields;
		}

		internal static bool Serializable(Type t)
		{
			if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
			if (t.IsArray) return t.GetArrayRank() == 1 && Serializable(t.GetElementType());
			// A List whose element type is itself a list or an array passes this check, and so
			// does an array of arrays above, whereas Unity's serializer does not serialize nested
			// collections.
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Serializable(t.GetGenericArguments()[0]);
			if (t.IsGenericType || t.IsAbstract || t.IsInterface || typeof(Delegate).IsAssignableFrom(t)) return false;
			return t.IsValueType ? t.Namespace == "UnityEngine" || t.IsSerializable : t.IsSerializable;
		}

		internal static bool IsPlainClass(Type t)
		{
			return t.IsClass && t != typeof(string) && !t.IsArray && !typeof(Object).IsAssignableFrom(t) && !(t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>));
		}
	}

	internal static partial class Cloner
	{
		internal static Object Clone(Object original, Transform parent, Vector3? position, Quaternion? rotation, bool worldPositionStays)
		{
			if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject source = original as GameObject ?? (original as Component)?.gameObject;
			if (source == null) return CloneAsset(original);
			var map = new Dictionary<Object, Object>();
			World.BeginDefer();
			GameObject copy;
			try
			{
				copy = CloneTree(source, map);
				copy.name = source.name + "(Clone)";
				if (parent != null) copy.transform.SetParent(parent, worldPositionStays && position != null);
				if (position != null) copy.transform.position = position.Value;
				if (rotation != null) copy.transform.rotation = rotation.Value;
				foreach (KeyValuePair<Object, Object> pair in map.ToArray())
					if (pair.Key is Component from && !(from is Transform)) CopyFields(from, (Component)pair.Value, map);
			}
			finally { World.EndDefer(); }
			if (original is Component c) return map[c];
			return copy;
		}

		private static Object CloneAsset(Object original)
		{
			var copy = (Object)Activator.CreateInstance(original.GetType(), true);
			for (Type t = original.GetType(); t != null && t != typeof(object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!f.IsInitOnly) f.SetValue(copy, f.GetValue(original));
			copy.name = original.name + "(Clone)";
			return copy;
		}

		private static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
		{
			var go = new GameObject(source.name);
			go.tag = source.tag;
			go.layer = source.layer;
			go.activeSelfValue = source.activeSelfValue;
			map[source] = go;
			Transform st = source.transform;
			if (st is RectTransform srt)
			{
				var rt = go.AddComponent<RectTransform>();
				rt.sizeDelta = srt.sizeDelta; rt.anchorMin = srt.anchorMin; rt.anchorMax = srt.anchorMax; rt.pivot = srt.pivot;
			}
			go.transform.localPosition = st.localPosition;
			go.transform.localRotation = st.localRotation;
			go.transform.localScale = st.localScale;
			map[st] = go.transform;
			foreach (Component c in source.components)
			{
				if (c is Transform || c.destroyed) continue;
				var nc = (Component)Activator.CreateInstance(c.GetType(), true);
				nc.gameObjectValue = go;
				if (c is Behaviour b) ((Behaviour)nc).enabledValue = b.enabledValue;
				go.components.Add(nc);
				map[c] = nc;
			}
			foreach (Transform child in st.children.ToArray())
			{
				if (child.gameObject.destroyed) continue;
				GameObject cc = CloneTree(child.gameObject, map);
				cc.transform.SetParent(go.transform, false);
			}
			foreach (Component nc in go.components) if (nc is MonoBehaviour) World.ComponentAdded(nc);
			return go;
		}

		private static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			foreach (FieldInfo f in from is MonoBehaviour ? SerializedFields.Of(from.GetType()) : AllFields(from.GetType()))
				f.SetValue(to, Copy(f.GetValue(from), f.FieldType, map, 0));
		}

		private static IEnumerable<FieldInfo> AllFields(Type type)
		{
			for (Type t = type; t != null && t != typeof(Component) && t != typeof(object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!f.IsInitOnly) yield return f;
		}

		private static object Copy(object value, Type type, Dictionary<Object, Object> map, int depth)
		{
			if (value == null) return null;
			if (value is Object o) return map.TryGetValue(o, out Object mapped) ? mapped : o;
			if (value is string || type.IsPrimitive || type.IsEnum || depth > 8) return value;
			if (value is Array a)
			{
				Array na = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) na.SetValue(Copy(a.GetValue(i), a.GetType().GetElementType(), map, depth + 1), i);
				return na;
			}
			if (value is IList list && value.GetType().IsGenericType)
			{
				var nl = (IList)Activator.CreateInstance(value.GetType());
				Type et = value.GetType().GetGenericArguments()[0];
				foreach (object item in list) nl.Add(Copy(item, et, map, depth + 1));
				return nl;
			}
			Type vt = value.GetType();
			if (vt.IsValueType || !vt.IsSerializable) return value;
			object copy = Activator.CreateInstance(vt, true);
			foreach (FieldInfo f in vt.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				if (!f.IsInitOnly) f.SetValue(copy, Copy(f.GetValue(value), f.FieldType, map, depth + 1));
			return copy;
		}
	}

	// Gives a scene's serialized fields what Unity's serializer would: "" for strings, empty lists and arrays,
	// instances of [Serializable] classes, and a blank inactive placeholder for each reference left empty.
	internal static partial class Placeholders
	{
		private static readonly Dictionary<Type, Object> assets = new Dictionary<Type, Object>();
		internal static readonly HashSet<(Component, string)> leftEmpty = new HashSet<(Component, string)>();

		internal static void Clear() { assets.Clear(); leftEmpty.Clear(); }

		internal static void Fill(GameObject root)
		{
			foreach (Transform t in root.transform.SelfAndDescendants().ToArray())
				foreach (Component c in t.gameObject.components.ToArray())
					if (c is MonoBehaviour) FillComponent(c, true);
		}

		internal static void FillComponent(Component c, bool references)
		{
			foreach (FieldInfo f in SerializedFields.Of(c.GetType()))
			{
				object value = f.GetValue(c);
				if (value is Object o && !ReferenceEquals(o, null)) continue;
				if (leftEmpty.Contains((c, f.Name))) continue;
				if (value == null && typeof(Object).IsAssignableFrom(f.FieldType) && f.GetCustomAttribute<HideInInspector>() != null) continue;
				if (value != null && !(value is Object)) { Defaults(value, 0); continue; }
				// Where Unity leaves an unassigned object reference null, this stub fills it, when
				// references is true. A GameObject, Transform or component field gets a new blank,
				// inactive child object under the owner. Other asset types get a placeholder
				// instance.
				object filled = Default(f.FieldType, references ? c : null, f.Name);
				if (filled != null) f.SetValue(c, filled);
			}
		}

		private static void Defaults(object value, int depth)
		{
			Type t = value.GetType();
			if (depth > 4 || !SerializedFields.IsPlainClass(t) || !t.IsSerializable) return;
			foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
			{
				if (f.IsInitOnly || f.IsNotSerialized || (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null)) continue;
				object v = f.GetValue(value);
				if (v == null) { object d = Default(f.FieldType, null, f.Name); if (d != null) f.SetValue(value, d); }
				else Defaults(v, depth + 1);
			}
		}

		private static object Default(Type type, Component owner, string name)
		{
			if (type == typeof(string)) return "";
			if (type.IsArray) return Array.CreateInstance(type.GetElementType(), 0);
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)) return Activator.CreateInstance(type);
			if (typeof(Object).IsAssignableFrom(type))
			{
				if (owner == null || type.IsAbstract) return null;
				if (type == typeof(GameObject)) return Blank(owner, name);
				if (typeof(Component).IsAssignableFrom(type))
				{
					if (type == typeof(Transform)) return Blank(owner, name).transform;
					GameObject go = Blank(owner, name);
					Component comp = go.AddComponent(type);
					if (comp is MonoBehaviour) FillComponent(comp, false);
					return comp;
				}
				// One placeholder per asset type is shared by every empty field of that type.
				// Sprite and AudioClip fields each get a new instance named after their field.
				// Unity creates no asset for an empty field.
				if (!assets.TryGetValue(type, out Object asset) || type == typeof(Sprite) || type == typeof(AudioClip))
				{
					asset = (Object)Activator.CreateInstance(type, true);
					asset.name = name;
					assets[type] = asset;
				}
				return asset;
			}
			if (SerializedFields.IsPlainClass(type) && type.IsSerializable && type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
			{
				object o = Activator.CreateInstance(type, true);
				Defaults(o, 1);
				return o;
			}
			return null;
		}

		private static GameObject Blank(Component owner, string name)
		{
			var go = new GameObject(name);
			go.SetActive(false);
			go.transform.SetParent(owner.transform, false);
			return go;
		}
	}
}
