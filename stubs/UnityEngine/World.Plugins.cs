// Stand-in for the Unity player's side of a native plugin: what a plugin's native code reports (UnitySendMessage, SDK
// events) reaches the scripts on a following frame, and an exception there is logged as the player logs it.
using System;

namespace UnityEngine
{
	internal static partial class World
	{
		internal static void NextFrame(Action action)
		{
			AddTimer(null, 0f, () =>
			{
				try { action(); }
				catch (Exception e) { Debug.LogException(e); }
			});
		}

		internal static void UnitySendMessage(string objectName, string methodName, object value)
		{
			GameObject go = string.IsNullOrEmpty(objectName) ? null : GameObject.Find(objectName);
			if (go != null) go.SendMessage(methodName, value, SendMessageOptions.DontRequireReceiver);
		}
	}
}
