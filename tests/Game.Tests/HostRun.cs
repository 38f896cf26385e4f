using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests {
	// Runs the host as a player would, on a save file of the test's own.
	public static class HostRun {
		// A fresh save file: the next Play starts as a first start.
		public static void FreshSave() {
			Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N") + ".prefs"));
		}

		// The first values of the game's static classes, taken when the test assembly loads, before any run.
		static Dictionary<FieldInfo, object> firstValues;

		[ModuleInitializer]
		internal static void TakeFirstValues() {
			// Every run draws the same random sequence, so what a test plays out is repeatable.
			UnityEngine.Engine.OnReset += () => UnityEngine.Random.InitState(12345);
			firstValues = new[] { typeof(Common), typeof(Common_CharacterDB), typeof(Common_EnemyDB) }
				.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				.Where(f => !f.IsLiteral && !f.IsInitOnly).ToDictionary(f => f, f => f.GetValue(null));
		}

		// Plays SCENE with COMMANDS on the current save file and returns what the host printed. Like a new
		// start of the program, the game's static classes begin at their first values.
		public static string Play(string scene, params string[] commands) {
			var output = new StringWriter();
			Run(scene, new StringReader(string.Join("\n", commands)), output);
			return output.ToString();
		}

		public static void Run(string scene, TextReader commands, TextWriter output) {
			if (Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") == null) FreshSave();
			foreach (var first in firstValues) first.Key.SetValue(null, first.Value);
			Host.Program.Run(scene, commands, output);
		}

		// RUN with SCENE built as the host builds it, then ALTER applied (what another scene file would hold).
		public static string WithScene(string scene, Action alter, Func<string> run) {
			var build = Host.Program.Scenes[scene];
			Host.Program.Scenes[scene] = () => { build(); alter(); };
			try { return run(); } finally { Host.Program.Scenes[scene] = build; }
		}

		public static string[] Lines(string output, string prefix) {
			return output.Split('\n').Select(l => l.TrimEnd('\r')).Where(l => l.StartsWith(prefix)).ToArray();
		}
	}
}
