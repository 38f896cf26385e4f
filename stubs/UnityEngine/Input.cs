// Stand-in for Unity's engine (UnityEngine): Input (keys and axes are what the host set) and PlayerPrefs (in memory, written through to a file).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine {
	public enum KeyCode { Space = 32 }

	public sealed class Input {
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

		// host side
		public static void SetKey(KeyCode key, bool down) { if (down) held.Add(key); else held.Remove(key); }
		public static void SetAxis(string axisName, float value) { axes[axisName] = value; }
		internal static void Clear() { held.Clear(); axes.Clear(); }

		public static bool GetKey(KeyCode key) => held.Contains(key);
		public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out var v) ? v : 0f;
		public static float GetAxisRaw(string axisName) => axes.TryGetValue(axisName, out var v) ? v : 0f;
	}

	// Saved in the file named by PLAYERPREFS_FILE (else ~/.game-playerprefs), one "key<TAB>type<TAB>value" line each.
	public class PlayerPrefs {
		static readonly SortedDictionary<string, object> values = new SortedDictionary<string, object>(StringComparer.Ordinal);
		static string file;

		public static int GetInt(string key) => GetInt(key, 0);
		public static int GetInt(string key, int defaultValue) => Value(key) is int i ? i : defaultValue;
		public static void SetInt(string key, int value) => Set(key, value);
		public static float GetFloat(string key) => GetFloat(key, 0f);
		public static float GetFloat(string key, float defaultValue) => Value(key) is float f ? f : defaultValue;
		public static void SetFloat(string key, float value) => Set(key, value);
		public static string GetString(string key) => GetString(key, "");
		public static string GetString(string key, string defaultValue) => Value(key) is string s ? s : defaultValue;
		public static void SetString(string key, string value) => Set(key, value ?? "");
		public static bool HasKey(string key) => Value(key) != null;
		public static void DeleteKey(string key) { Ensure(); if (values.Remove(key)) Write(); }
		public static void DeleteAll() { Ensure(); values.Clear(); Write(); }
		public static void Save() { }

		// host side: every saved key and its value as text, in key order
		public static IEnumerable<KeyValuePair<string, string>> Entries() {
			Ensure();
			var list = new List<KeyValuePair<string, string>>();
			foreach (var kv in values) list.Add(new KeyValuePair<string, string>(kv.Key, Text(kv.Value)));
			return list;
		}

		static object Value(string key) { Ensure(); return values.TryGetValue(key, out var v) ? v : null; }
		static void Set(string key, object value) { Ensure(); values[key] = value; Write(); }
		static void Ensure() { if (file == null) Load(); }

		static string Text(object v) => v is float f ? f.ToString("R", CultureInfo.InvariantCulture) : Convert.ToString(v, CultureInfo.InvariantCulture);

		static string PathNow() {
			var p = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE");
			return string.IsNullOrEmpty(p) ? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".game-playerprefs") : p;
		}

		internal static void Load() {
			file = PathNow();
			values.Clear();
			if (!File.Exists(file)) return;
			foreach (var line in File.ReadAllLines(file)) {
				var parts = line.Split('\t');
				if (parts.Length != 3) continue;
				var key = Unescape(parts[0]);
				var raw = Unescape(parts[2]);
				switch (parts[1]) {
					case "int": if (int.TryParse(raw, NumberStyles.Integer, CultureInfo.InvariantCulture, out var i)) values[key] = i; break;
					case "float": if (float.TryParse(raw, NumberStyles.Float, CultureInfo.InvariantCulture, out var f)) values[key] = f; break;
					case "string": values[key] = raw; break;
				}
			}
		}

		static void Write() {
			var sb = new StringBuilder();
			foreach (var kv in values)
				sb.Append(Escape(kv.Key)).Append('\t').Append(kv.Value is int ? "int" : kv.Value is float ? "float" : "string")
				  .Append('\t').Append(Escape(Text(kv.Value))).Append('\n');
			try {
				var dir = Path.GetDirectoryName(file);
				if (!string.IsNullOrEmpty(dir)) Directory.CreateDirectory(dir);
				File.WriteAllText(file, sb.ToString());
			} catch (Exception e) {
				Engine.Print("error: PlayerPrefs: " + e.Message);
			}
		}

		static string Escape(string s) => s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");

		static string Unescape(string s) {
			if (s.IndexOf('\\') < 0) return s;
			var sb = new StringBuilder();
			for (int i = 0; i < s.Length; i++) {
				if (s[i] != '\\' || i + 1 == s.Length) { sb.Append(s[i]); continue; }
				char n = s[++i];
				sb.Append(n == 't' ? '\t' : n == 'n' ? '\n' : n == 'r' ? '\r' : n);
			}
			return sb.ToString();
		}
	}
}
