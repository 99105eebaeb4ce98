// The start: does the Unity player's part for one app (goldfish, bubble or brick): scenes built in code, the frame
// loop, and input from stdin, one command a line (see README.md).
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

namespace Player
{
	public static class Program
	{
		/// <summary>
		/// Returns 2 when the first argument is missing or names no app in Boot.Apps, 0 after stdin
		/// ends or a quit is requested; every later argument is ignored.
		/// </summary>
		public static int Main(string[] args)
		{
			string app = args.Length > 0 ? args[0] : "";
			if (!Boot.Apps.Contains(app))
			{
				Console.Error.WriteLine("usage: dotnet run --project Player -- " + string.Join("|", Boot.Apps));
				return 2;
			}
			// PERSISTENT_DATA_PATH overrides where the app keeps its data; empty or unset falls
			// back to LocalApplicationData/GoldFishGames/APP.
			string data = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");
			if (string.IsNullOrEmpty(data))
				data = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "GoldFishGames", app);
			Boot.Start(app, data);
			string line;
			// Reading stops at end of input or once Host reports a quit, so a "quit" line ends the
			// loop before the next line is read.
			while (!Host.QuitRequested && (line = Console.ReadLine()) != null)
			{
				line = line.Trim();
				if (line.Length == 0 || line.StartsWith("#")) continue;
				// Each command is echoed before it runs, so its output follows its own "> " line.
				Console.WriteLine("> " + line);
				// A failing command is logged through Debug.LogException and the loop goes on with
				// the next line.
				try { Run(line); }
				catch (Exception e) { Debug.LogException(e); }
			}
			// Host.Quit is called here only when input ran out first, so it is not called a second
			// time after a "quit" command.
			if (!Host.QuitRequested) Host.Quit();
			Boot.Stop();
			return 0;
		}

		private static void Run(string line)
		{
			// Main passes only trimmed, non-empty lines, so w[0] always exists; a missing argument
			// such as "frames" alone throws IndexOutOfRange, which Main logs.
			string[] w = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			// rest is everything after the command word, e.g. "click \"Start Button\"" gives
			// "\"Start Button\"", from which click and press strip the quotes.
			string rest = line.Length > w[0].Length ? line.Substring(w[0].Length).Trim() : "";
			switch (w[0])
			{
				case "frames": Host.Frames(int.Parse(w[1])); break;
				case "wait": Host.Wait(float.Parse(w[1], CultureInfo.InvariantCulture)); break;
				case "click": Host.Click(rest.Trim('"')); break;
				case "press": Host.Press(rest.Trim('"')); break;
				case "send":
					string[] s = Split(rest);
					Host.Send(s[0], s[1], s.Length > 2 ? s[2] : null);
					break;
				// KeyCode names are parsed case-sensitively, and Host.Frame is called once after
				// the press.
				case "key": Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), w[1])); Host.Frame(); break;
				case "tap": Host.Tap(float.Parse(w[1], CultureInfo.InvariantCulture), float.Parse(w[2], CultureInfo.InvariantCulture)); break;
				case "show": Show(rest); break;
				case "pause": Host.Pause(true); break;
				case "resume": Host.Pause(false); break;
				case "quit": Host.Quit(); break;
				default: Console.WriteLine("unknown command: " + w[0]); break;
			}
		}

		// NAME may hold spaces when quoted: send "3 GoldFish Manager" FishFoodSetButton 1
		private static string[] Split(string text)
		{
			// Example: "\"3 GoldFish Manager\" FishFoodSetButton 1 2" gives "3 GoldFish Manager",
			// "FishFoodSetButton" and "1 2".
			var parts = new System.Collections.Generic.List<string>();
			int i = 0;
			while (i < text.Length)
			{
				if (text[i] == ' ') { i++; continue; }
				if (text[i] == '"')
				{
					int end = text.IndexOf('"', i + 1);
					// An unclosed quote takes the rest of the text as its part.
					if (end < 0) end = text.Length;
					parts.Add(text.Substring(i + 1, end - i - 1));
					i = end + 1;
				}
				else
				{
					// Once two parts are taken, an unquoted part runs to the end of the text, so
					// the third argument may hold spaces.
					int end = parts.Count < 2 ? text.IndexOf(' ', i) : -1;
					if (end < 0) end = text.Length;
					parts.Add(text.Substring(i, end - i));
					i = end;
				}
			}
			return parts.ToArray();
		}

		private static void Show(string name)
		{
			// With no name, the whole tree is printed from each root.
			if (name.Length == 0) { foreach (GameObject root in Host.Roots) Print(root, 0); return; }
			// Every active object with exactly this name is printed, so duplicates print once
			// each.
			GameObject[] found = Host.AllObjects.Where(g => g.name == name && g.activeInHierarchy).ToArray();
			if (found.Length == 0) Console.WriteLine("no active object named " + name);
			foreach (GameObject go in found) Print(go, 0);
		}

		private static void Print(GameObject go, int depth)
		{
			// Inactive children are skipped along with their whole subtree.
			if (!go.activeSelf) return;
			Console.WriteLine(new string(' ', depth * 2) + go.name + Boot.Describe(go));
			foreach (Transform child in go.transform) Print(child.gameObject, depth + 1);
		}
	}
}
