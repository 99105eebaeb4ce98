// Each test starts an app as the Player does, from a fresh world and its own temporary folder.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	/// <summary>
	/// xUnit makes one instance per test: the constructor redirects Console into Output, Dispose
	/// puts it back.
	/// </summary>
	public abstract class GameTest : IDisposable
	{
		/// <summary>
		/// A folder of its own per test, so no test reads another's data.
		/// </summary>
		protected readonly string DataPath = Path.Combine(Path.GetTempPath(), "gametest-" + Guid.NewGuid().ToString("N"));
		private readonly TextWriter console = Console.Out;
		protected readonly StringWriter Output = new StringWriter();

		protected GameTest() { Console.SetOut(Output); }

		/// <summary>
		/// Statics.Restore comes first so no static state from an earlier test leaks into the boot.
		/// </summary>
		protected void Start(string app) { Statics.Restore(); Player.Boot.Start(app, DataPath); }

		// A second run of the app on the same data, as a player starting it again.
		protected void Restart(string app) { Host.Quit(); Statics.Restore(); Player.Boot.Start(app, DataPath); }

		public virtual void Dispose()
		{
			Player.Boot.Stop();
			Console.SetOut(console);
			// A folder left locked, or never made, must not fail the test;
			// DirectoryNotFoundException is an IOException.
			try { Directory.Delete(DataPath, true); } catch (IOException) { }
		}
	}
}
