using System;
using System.IO;
using System.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests {
	// Runs the host as a player would, on a save file of the test's own.
	public static class HostRun {
		// A fresh save file: the next Play starts as a first start.
		public static void FreshSave() {
			Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N") + ".prefs"));
		}

		// Plays SCENE with COMMANDS on the current save file and returns what the host printed.
		public static string Play(string scene, params string[] commands) {
			if (Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") == null) FreshSave();
			var output = new StringWriter();
			Host.Program.Run(scene, new StringReader(string.Join("\n", commands)), output);
			return output.ToString();
		}

		public static string[] Lines(string output, string prefix) {
			return output.Split('\n').Select(l => l.TrimEnd('\r')).Where(l => l.StartsWith(prefix)).ToArray();
		}
	}
}
