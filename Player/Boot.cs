// Starts an app as the Unity player would: registers its scenes (Player/Scenes), starts the game's server stand-in and
// loads scene 0 (Main). The tests start the apps through here too.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace Player
{
	public static class Boot
	{
		public static readonly string[] Apps = { "goldfish", "bubble", "brick" };
		// each app's package (src names goldfish's and bubble's in their market URLs; none names brick's)
		private static readonly string[] Packages = { "com.obveza.goldfish", "com.obveza.circleshoot", "com.obveza.battlejelly" };

		public static void Start(string app, string dataPath)
		{
			Stop();
			Host.ClearScenes();
			Application.identifier = Packages[Array.IndexOf(Apps, app)];
			Host.Reset(dataPath);
			Environment.SetEnvironmentVariable("GAME_SERVER", GameServer.Server.Start());
			switch (app)
			{
				case "goldfish": Scenes.Goldfish.Register(); break;
				case "bubble": Scenes.Bubble.Register(); break;
				case "brick": Scenes.Brick.Register(); break;
				default: throw new ArgumentException("unknown app " + app);
			}
			Host.LoadScene("Main");
		}

		public static void Stop() { GameServer.Server.Stop(); }

		// What `show` prints beside an object's name: its label text, its sprite's name.
		public static string Describe(GameObject go)
		{
			string text = "";
			foreach (Component c in go.GetComponents<Component>())
			{
				string type = c.GetType().Name;
				if (type == "UILabel" || type == "Text" || type == "UIInput") text += " \"" + Member(c, type == "UIInput" ? "value" : "text") + "\"";
				else if (type == "UISprite") text += " [" + Member(c, "spriteName") + "]";
				else if (type == "UI2DSprite") text += " [" + (Member(c, "sprite2D") as UnityEngine.Object)?.name + "]";
				else if (type == "Image") text += " [" + (Member(c, "sprite") as UnityEngine.Object)?.name + "]";
			}
			return text;
		}

		private static object Member(object o, string name)
		{
			Type t = o.GetType();
			PropertyInfo p = t.GetProperty(name, BindingFlags.Instance | BindingFlags.Public);
			if (p != null) return p.GetValue(o);
			FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.Public);
			return f?.GetValue(o);
		}
	}
}
