// The start: plays the Unity player's part. Builds a scene, drives frames and passes on the
// player's clicks, keys and the animation events, read one command a line (see README.md).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace Host {
	public static class Program {
		public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action> {
			["Scene_Title"] = Scene_Title.Build,
			["Scene_Prologue"] = Scene_Prologue.Build,
			["Scene_MainMenu"] = Scene_MainMenu.Build,
			["Scene_Battle"] = Scene_Battle.Build,
			["Scene_Ending"] = Scene_Ending.Build,
		};

		public static int Main(string[] args) {
			Run(args.Length > 0 ? args[0] : "Scene_Title", Console.In, Console.Out);
			return 0;
		}

		public static void Run(string scene, TextReader commands, TextWriter output) {
			Engine.Output = output;
			foreach (var s in Scenes) Engine.Scenes[s.Key] = s.Value;
			Engine.Reset();
			Kit.toggleHandlers.Clear();
			Engine.LoadScene(scene);
			Engine.Frame();
			string line;
			while (!Engine.QuitRequested && (line = commands.ReadLine()) != null) {
				line = line.Trim();
				if (line.Length == 0 || line.StartsWith("#")) continue;
				if (line == "quit") break;
				try {
					Execute(Split(line));
				} catch (Exception e) {
					if (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
					Engine.Print("error: " + e.Message);
				}
			}
		}

		// Words split at spaces; "a name with spaces" in double quotes stays one word.
		static List<string> Split(string line) {
			var words = new List<string>();
			for (int i = 0; i < line.Length;) {
				if (line[i] == ' ') { i++; continue; }
				int end;
				if (line[i] == '"') {
					end = line.IndexOf('"', i + 1);
					if (end < 0) end = line.Length;
					words.Add(line.Substring(i + 1, end - i - 1));
					i = end + 1;
				} else {
					end = line.IndexOf(' ', i);
					if (end < 0) end = line.Length;
					words.Add(line.Substring(i, end - i));
					i = end;
				}
			}
			return words;
		}

		static float Number(string s) => float.Parse(s, CultureInfo.InvariantCulture);

		static void Execute(List<string> w) {
			string Arg(int i) => i < w.Count ? w[i] : throw new Exception("missing argument to " + w[0]);
			switch (w[0]) {
				case "click": Click(Arg(1), Arg(2), w.Count > 3 ? w[3] : null); break;
				case "press": case "release": Press(Arg(1), w[0] == "press"); break;
				case "toggle": Toggle(Arg(1), Arg(2) == "on"); break;
				case "key": case "unkey": Input.SetKey((KeyCode)Enum.Parse(typeof(KeyCode), Arg(1), true), w[0] == "key"); break;
				case "axis": Input.SetAxis(Arg(1), Number(Arg(2))); break;
				case "stick": Find("CNJoystickMovement").GetComponent<CNAbstractController>().SetAxis(Arg(1), Number(Arg(2))); break;
				case "focus":
					foreach (var go in Engine.AllObjects().Where(o => o.activeInHierarchy).ToList())
						foreach (var mb in go.GetComponents<MonoBehaviour>()) CallIfAny(mb, "OnApplicationFocus", Arg(1) == "on");
					break;
				case "wait": Engine.RunSeconds(Number(Arg(1))); break;
				case "frames": Engine.RunFrames(int.Parse(Arg(1))); break;
				case "show": Show(Arg(1)); break;
				case "prefs": Prefs(w.Count > 1 ? w[1] : null); break;
				default: throw new Exception("unknown command " + w[0]);
			}
		}

		static GameObject Find(string name) {
			return Kit.Named(name).FirstOrDefault() ?? throw new Exception("no object " + name);
		}

		// A button's OnClick, a toggle's change or an animation event: METHOD of the first script on
		// OBJECT that has it; a method that returns IEnumerator is started as a coroutine, as Unity does.
		static void Click(string objectName, string method, string arg) {
			foreach (var go in Kit.Named(objectName)) {
				foreach (var mb in go.GetComponents<MonoBehaviour>()) {
					var m = FindMethod(mb.GetType(), method, arg == null ? 0 : 1);
					if (m == null) continue;
					var args = arg == null ? new object[0] : new[] { Convert(arg, m.GetParameters()[0].ParameterType) };
					var result = m.Invoke(mb, args);
					if (result is IEnumerator routine) mb.StartCoroutine(routine);
					return;
				}
			}
			throw new Exception(Kit.Named(objectName).Any() ? "no " + method + " on " + objectName : "no object " + objectName);
		}

		static MethodInfo FindMethod(Type type, string name, int parameters) {
			for (; type != null && type.Namespace != "UnityEngine"; type = type.BaseType) {
				var m = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(x => x.Name == name && x.GetParameters().Length == parameters);
				if (m != null) return m;
			}
			return null;
		}

		static object Convert(string arg, Type type) {
			if (type == typeof(string)) return arg;
			if (type == typeof(GameObject)) return Find(arg);
			if (typeof(Component).IsAssignableFrom(type)) return Find(arg).GetComponent(type);
			if (type.IsEnum) return Enum.Parse(type, arg, true);
			return System.Convert.ChangeType(arg, type, CultureInfo.InvariantCulture);
		}

		static void CallIfAny(MonoBehaviour mb, string method, object arg) {
			var m = FindMethod(mb.GetType(), method, 1);
			if (m != null) m.Invoke(mb, new[] { arg });
		}

		// NGUI's OnPress(true/false) on every script of a held button.
		static void Press(string objectName, bool down) {
			foreach (var mb in Find(objectName).GetComponents<MonoBehaviour>()) CallIfAny(mb, "OnPress", down);
		}

		static void Toggle(string objectName, bool state) {
			var go = Find(objectName);
			var toggle = go.GetComponent<UIToggle>() ?? throw new Exception("no toggle on " + objectName);
			toggle.value = state;
			if (!Kit.toggleHandlers.TryGetValue(go, out var handler)) return;
			UIToggle.current = toggle;
			try {
				FindMethod(handler.target.GetType(), handler.method, 0).Invoke(handler.target, null);
			} finally {
				UIToggle.current = null;
			}
		}

		static void Show(string objectName) {
			var go = Find(objectName);
			var p = go.transform.position;
			var text = new List<string> { "show " + objectName + ":", go.activeInHierarchy ? "active" : "inactive",
				string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", p.x, p.y, p.z) };
			var label = go.GetComponent<UILabel>();
			if (label != null) text.Add("text \"" + label.text + "\"");
			var toggle = go.GetComponent<UIToggle>();
			if (toggle != null) text.Add("toggle " + (toggle.value ? "on" : "off"));
			var slider = go.GetComponent<UISlider>();
			if (slider != null) text.Add("slider " + slider.value.ToString("0.##", CultureInfo.InvariantCulture));
			Engine.Print(string.Join(" ", text));
		}

		static void Prefs(string key) {
			foreach (var entry in PlayerPrefs.Entries())
				if (key == null || entry.Key == key) Engine.Print("prefs: " + entry.Key + " = " + entry.Value);
		}
	}
}
