// Unity starts each play with fresh statics; a test process runs many. This puts every static field of the game's
// code back to what it held when the class was first loaded, so each test starts as a new run of the app does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace Tests
{
	public static class Statics
	{
		/// <summary>
		/// The first call only takes the snapshot and returns; each later call restores from it.
		/// </summary>
		private static List<(FieldInfo field, object value)> initial;

		public static void Restore()
		{
			if (initial == null)
			{
				initial = new List<(FieldInfo, object)>();
				foreach (Type t in typeof(UserSave).Assembly.GetTypes())
				{
					// An open generic type has no static values of its own to read.
					if (t.IsGenericTypeDefinition) continue;
					// Runs the static initializers first, so the snapshot holds their values, not
					// the defaults.
					RuntimeHelpers.RunClassConstructor(t.TypeHandle);
					foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (!f.IsLiteral && !(f.IsInitOnly && !IsCollection(f.FieldType))) initial.Add((f, Copy(f.GetValue(null))));
				}
				return;
			}
			foreach ((FieldInfo f, object v) in initial)
			{
				// Clearing and refilling keeps the same list instance any code already holds.
				if (f.IsInitOnly) { if (f.GetValue(null) is IList list && v is IList saved) { list.Clear(); foreach (object o in saved) list.Add(o); } continue; }
				// Copied again each time, so a test that changes a collection leaves the snapshot
				// as it was.
				f.SetValue(null, Copy(v));
			}
		}

		private static bool IsCollection(Type t) { return typeof(IList).IsAssignableFrom(t); }

		private static object Copy(object v)
		{
			if (v is Array a) return a.Clone();
			// The copy is shallow: only generic lists and dictionaries are rebuilt, and their
			// elements are shared. Other values are returned as they are.
			if (v is IList list && v.GetType().IsGenericType) { var copy = (IList)Activator.CreateInstance(v.GetType()); foreach (object o in list) copy.Add(o); return copy; }
			if (v is IDictionary dict && v.GetType().IsGenericType) { var copy = (IDictionary)Activator.CreateInstance(v.GetType()); foreach (DictionaryEntry e in dict) copy.Add(e.Key, e.Value); return copy; }
			return v;
		}
	}
}
