// What a scene file would hold, written in code: objects with their components, and the serialized fields that a
// scene sets (private ones too, by name). Every reference left empty gets a blank placeholder when the scene loads.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace Player.Scenes
{
	public static class Kit
	{
		/// <summary>A new object named NAME under PARENT (a root when null) at local X,Y.</summary>
		public static GameObject Obj(string name, GameObject parent = null, float x = 0f, float y = 0f)
		{
			var go = new GameObject(name);
			// worldPositionStays false keeps the child's local values relative to PARENT, so the
			// local position set next is exact.
			if (parent != null) go.transform.SetParent(parent.transform, false);
			go.transform.localPosition = new Vector3(x, y, 0f);
			return go;
		}

		/// <summary>A new object with component T.</summary>
		public static T Obj<T>(string name, GameObject parent = null, float x = 0f, float y = 0f) where T : Component
		{
			return Obj(name, parent, x, y).AddComponent<T>();
		}

		/// <summary>The scene's NGUI root ("UI Root"), under which its widgets and buttons stand; null when it has none.</summary>
		public static GameObject UI() { return GameObject.Find("UI Root"); }

		/// <summary>The same object, inactive (a dialog, a template to clone).</summary>
		public static GameObject Off(this GameObject go) { go.SetActive(false); return go; }
		/// <summary>
		/// Deactivates the component's whole object and returns the component, so calls can be
		/// chained.
		/// </summary>
		public static T Off<T>(this T c) where T : Component { c.gameObject.SetActive(false); return c; }

		/// <summary>A label (UILabel) named NAME showing TEXT.</summary>
		public static UILabel Label(string name, GameObject parent, string text = "", float x = 0f, float y = 0f)
		{
			UILabel label = Obj<UILabel>(name, parent, x, y);
			label.text = text;
			return label;
		}

		/// <summary>A sprite (UISprite) named NAME showing SPRITE.</summary>
		public static UISprite Sprite(string name, GameObject parent, string sprite = "", float x = 0f, float y = 0f)
		{
			UISprite s = Obj<UISprite>(name, parent, x, y);
			s.spriteName = sprite;
			return s;
		}

		/// <summary>A blank sprite asset named NAME.</summary>
		public static Sprite Art(string name) { return new Sprite { name = name }; }

		/// <summary>A box collider of W x H (world units of its object), as NGUI buttons and the games' colliders have.</summary>
		public static BoxCollider Box(this GameObject go, float w, float h, bool trigger = false)
		{
			BoxCollider box = go.AddComponent<BoxCollider>();
			box.size = new Vector3(w, h, 1f);
			box.isTrigger = trigger;
			return box;
		}

		/// <summary>Sets the serialized field NAME of TARGET (any access), as a scene file does; the field must exist.</summary>
		public static T Set<T>(this T target, string name, object value)
		{
			FieldInfo f = Field(target.GetType(), name);
			// A misspelled name fails here at setup instead of leaving the field at its default.
			if (f == null) throw new MissingFieldException(target.GetType().Name, name);
			f.SetValue(target, value);
			return target;
		}

		/// <summary>The value of field NAME of TARGET (any access).</summary>
		public static object Get(this object target, string name)
		{
			FieldInfo f = Field(target.GetType(), name);
			if (f == null) throw new MissingFieldException(target.GetType().Name, name);
			return f.GetValue(target);
		}

		private static FieldInfo Field(Type t, string name)
		{
			for (; t != null; t = t.BaseType)
			{
				// With DeclaredOnly, each type is asked only for its own fields, so private fields
				// of base classes are found by walking up. The nearest declaration wins when one
				// hides another.
				FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
				if (f != null) return f;
			}
			return null;
		}

		/// <summary>A list of N items made by MAKE(i).</summary>
		public static List<T> List<T>(int n, Func<int, T> make)
		{
			var list = new List<T>();
			// MAKE runs for 0..N-1 in order; an N of zero or less gives an empty list.
			for (int i = 0; i < n; i++) list.Add(make(i));
			return list;
		}

		/// <summary>The orthographic main camera, at z -10, showing SIZE world units above and below its centre.</summary>
		public static Camera Camera(string name, float size, GameObject parent = null)
		{
			Camera cam = Obj<Camera>(name, parent);
			// The tag lets Camera.main find this camera.
			cam.gameObject.tag = "MainCamera";
			cam.orthographic = true;
			cam.orthographicSize = size;
			// At z -10 the camera looks along +z, so objects at z 0 are in front of it.
			cam.transform.localPosition = new Vector3(0f, 0f, -10f);
			return cam;
		}
	}
}
