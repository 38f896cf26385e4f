// The host's scene-building helpers: what Unity's scene files and inspector would hold.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace Host {
	public static class Kit {
		// toggle object -> (script, handler), as the inspector wires a UIToggle's On Value Change
		internal static readonly Dictionary<GameObject, (MonoBehaviour target, string method)> toggleHandlers = new Dictionary<GameObject, (MonoBehaviour, string)>();

		public static GameObject Make(string name, Transform parent = null, string tag = null, bool active = true) {
			var go = new GameObject(name);
			if (parent != null) go.transform.parent = parent;
			if (tag != null) go.tag = tag;
			if (!active) go.SetActive(false);
			return go;
		}

		public static T Add<T>(GameObject go) where T : Component {
			return go.AddComponent<T>();
		}

		// A new object NAME (under PARENT) carrying T.
		public static T Make<T>(string name, Transform parent = null, string tag = null) where T : Component {
			return Make(name, parent, tag).AddComponent<T>();
		}

		public static void Toggle(GameObject toggle, MonoBehaviour target, string method) {
			toggleHandlers[toggle] = (target, method);
		}

		// Fills every public (or [SerializeField]) field of COMPONENT still null with a blank placeholder
		// object named after the field (engine and widget types; game scripts stay as wired), a child of the component's object; arrays get the length given
		// in LENGTHS ("field", n) and 0 otherwise.
		public static T Fill<T>(T component, params (string field, int length)[] lengths) where T : Component {
			var sizes = lengths.ToDictionary(l => l.field, l => l.length);
			for (var type = component.GetType(); type != null && type.Namespace != "UnityEngine"; type = type.BaseType) {
				foreach (var f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
					if (f.IsInitOnly || f.GetValue(component) != null) continue;
					if (f.FieldType.IsArray) {
						var element = f.FieldType.GetElementType();
						int n = sizes.TryGetValue(f.Name, out var len) ? len : 0;
						var array = Array.CreateInstance(element, n);
						for (int i = 0; i < n; i++) array.SetValue(Placeholder(element, f.Name + i, component.transform), i);
						f.SetValue(component, array);
					} else {
						var value = Placeholder(f.FieldType, f.Name, component.transform);
						if (value != null) f.SetValue(component, value);
					}
				}
			}
			return component;
		}

		static object Placeholder(Type type, string name, Transform parent) {
			if (type == typeof(GameObject)) return Make(name, parent);
			if (type == typeof(Transform)) return Make(name, parent).transform;
			if (typeof(Component).IsAssignableFrom(type) && !type.IsAbstract && IsPlain(type)) return Make(name, parent).AddComponent(type);
			if (type == typeof(Texture) || type == typeof(Material)) return Activator.CreateInstance(type);
			return null;
		}

		// Engine and widget parts only: the game's own scripts are wired by the scene builders.
		static bool IsPlain(Type type) {
			return type.Namespace == "UnityEngine" || System.Text.RegularExpressions.Regex.IsMatch(type.Name, "^(UI[A-Z]|Tween|CC_|TypewriterEffect)");
		}

		// Every object named NAME, active ones first.
		public static IEnumerable<GameObject> Named(string name) {
			var all = Engine.AllObjects().Where(o => o.name == name).ToList();
			return all.Where(o => o.activeInHierarchy).Concat(all.Where(o => !o.activeInHierarchy));
		}
	}
}
