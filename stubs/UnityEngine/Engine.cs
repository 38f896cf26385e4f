// Stand-in for Unity's engine (UnityEngine): the player loop (driver API for the host), messages, coroutines, Invoke, scenes, Time, Application, Debug.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		public static TextWriter Output = Console.Out;
		public static void Print(string line) { Output.WriteLine(line); }

		public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
		public static event Action OnReset;
		public static bool Building;
		public static bool QuitRequested;

		const double FixedStep = 0.02;
		const double Eps = 1e-5;

		// ---- state ----
		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly Dictionary<string, List<GameObject>> byName = new Dictionary<string, List<GameObject>>();
		static readonly Dictionary<string, List<GameObject>> byTag = new Dictionary<string, List<GameObject>>();
		static readonly List<MonoBehaviour> pendingStart = new List<MonoBehaviour>();
		static readonly List<MonoBehaviour> updaters = new List<MonoBehaviour>();
		static readonly List<MonoBehaviour> fixedUpdaters = new List<MonoBehaviour>();
		static readonly List<MonoBehaviour> lateUpdaters = new List<MonoBehaviour>();
		static readonly List<Coroutine> routines = new List<Coroutine>();
		static readonly List<Timer> timers = new List<Timer>();
		static readonly List<AsyncOperation> pendingLoads = new List<AsyncOperation>();
		static int nextId, frameCount;
		static long timerSeq;
		static bool dirty;
		internal static double scaledTime, fixedTime;
		internal static float timeScale = 1f, frameDelta, unscaledDelta;
		internal static bool inFixed;
		static readonly bool trace = Environment.GetEnvironmentVariable("ENGINE_TRACE") == "1";

		// ---- driver API ----
		public static void Reset() {
			var saved = Output;
			Output = TextWriter.Null; // the teardown of the previous run prints nothing into the new one
			try {
				DestroyObjects(new List<GameObject>(objects));
			} finally {
				Output = saved;
			}
			objects.Clear(); byName.Clear(); byTag.Clear();
			pendingStart.Clear(); updaters.Clear(); fixedUpdaters.Clear(); lateUpdaters.Clear();
			routines.Clear(); timers.Clear(); pendingLoads.Clear();
			dirty = false; nextId = 0; frameCount = 0; timerSeq = 0;
			scaledTime = fixedTime = 0; timeScale = 1f; frameDelta = unscaledDelta = 0f; inFixed = false;
			Building = false; QuitRequested = false;
			Random.Reseed();
			Input.Clear();
			Physics.Clear();
			PlayerPrefs.Load();
			RenderSettings.ambientLight = new Color(0.2f, 0.2f, 0.2f);
			Gizmos.color = Color.white;
			Screen.Clear();
			QualitySettings.Clear();
			Application.targetFrameRate = -1;
			OnReset?.Invoke();
		}

		public static void LoadScene(string name) {
			var doomed = new List<GameObject>();
			foreach (var go in objects) if (!go.destroyed && !Root(go).keep) doomed.Add(go);
			DestroyObjects(doomed);
			Print("scene: " + name);
			if (Scenes.TryGetValue(name, out var build) && build != null) {
				Building = true;
				try { build(); } catch (Exception e) {
					Print("error: scene " + name + ": " + e.Message);
					Console.Error.WriteLine(e);
				} finally { Building = false; }
			}
			foreach (var go in objects.ToArray())
				if (!go.destroyed && go.inHierarchy) Activate(go);
		}

		public static void Frame() {
			Compact();
			frameCount++;
			frameDelta = timeScale / 60f;
			unscaledDelta = 1f / 60f;
			scaledTime += frameDelta;

			// Start, once, for every enabled script of an active object not yet started
			if (pendingStart.Count > 0) {
				foreach (var mb in pendingStart.ToArray()) {
					if (mb.destroyed || mb.started || !mb.awoken || !mb.enabled || !mb.go.activeInHierarchy) continue;
					mb.started = true;
					if (mb.messages.Start != null) {
						var r = Call(mb, mb.messages.Start, null);
						if (r is IEnumerator e) StartRoutine(mb, e, null);
					}
				}
				pendingStart.RemoveAll(m => m.started || m.destroyed);
			}

			// fixed steps of scaled time: FixedUpdate, then the physics step (trigger messages)
			while (fixedTime + FixedStep <= scaledTime + Eps) {
				fixedTime += FixedStep;
				inFixed = true;
				try {
					foreach (var mb in fixedUpdaters.ToArray()) if (Running(mb)) Call(mb, mb.messages.FixedUpdate, null);
					Physics.Step();
				} finally { inFixed = false; }
			}

			foreach (var mb in updaters.ToArray()) if (Running(mb)) Call(mb, mb.messages.Update, null);
			RunTimers();
			RunRoutines();
			foreach (var mb in lateUpdaters.ToArray()) if (Running(mb)) Call(mb, mb.messages.LateUpdate, null);

			if (pendingLoads.Count > 0) {
				var loads = pendingLoads.ToArray();
				pendingLoads.Clear();
				foreach (var op in loads) {
					LoadScene(op.scene);
					op.done = true;
				}
			}
		}

		public static void RunFrames(int n) {
			for (int i = 0; i < n && !QuitRequested; i++) Frame();
		}

		public static void RunSeconds(float seconds) => RunFrames((int)Math.Round(seconds * 60.0));

		public static IEnumerable<GameObject> AllObjects() {
			var list = new List<GameObject>(objects.Count);
			foreach (var go in objects) if (!go.destroyed) list.Add(go);
			return list;
		}

		// ---- objects ----
		internal static int Register(GameObject go) {
			objects.Add(go);
			IndexAdd(byName, go.objName, go);
			IndexAdd(byTag, go.tag, go);
			return ++nextId;
		}

		internal static void Rename(GameObject go, string name) {
			name = name ?? "";
			if (!go.destroyed) { IndexRemove(byName, go.objName, go); IndexAdd(byName, name, go); }
			go.objName = name;
		}

		internal static void Retag(GameObject go, string oldTag, string newTag) {
			if (go.destroyed || oldTag == newTag) return;
			IndexRemove(byTag, oldTag, go);
			IndexAdd(byTag, newTag, go);
		}

		static void IndexAdd(Dictionary<string, List<GameObject>> index, string key, GameObject go) {
			if (!index.TryGetValue(key, out var list)) index[key] = list = new List<GameObject>();
			int i = list.Count;
			while (i > 0 && list[i - 1].id > go.id) i--;
			list.Insert(i, go);
		}

		static void IndexRemove(Dictionary<string, List<GameObject>> index, string key, GameObject go) {
			if (index.TryGetValue(key, out var list)) list.Remove(go);
		}

		internal static GameObject FindByName(string name) {
			if (name != null && byName.TryGetValue(name, out var list))
				foreach (var go in list) if (go.activeInHierarchy) return go;
			return null;
		}

		internal static GameObject FindByTag(string tag) {
			if (tag != null && byTag.TryGetValue(tag, out var list))
				foreach (var go in list) if (go.activeInHierarchy) return go;
			return null;
		}

		internal static GameObject[] FindAllByTag(string tag) {
			var found = new List<GameObject>();
			if (tag != null && byTag.TryGetValue(tag, out var list))
				foreach (var go in list) if (go.activeInHierarchy) found.Add(go);
			return found.ToArray();
		}

		static GameObject Root(GameObject go) {
			var t = go.transform;
			while ((object)t.parentT != null) t = t.parentT;
			return t.go;
		}

		internal static Component AddComponent(GameObject go, Type type) {
			if (type == typeof(Transform)) return go.transform;
			var c = (Component)Activator.CreateInstance(type, true);
			c.go = go;
			c.tr = go.transform;
			go.components.Add(c);
			if (c is Collider col) Physics.Add(col);
			if (c is MonoBehaviour mb) {
				mb.messages = Messages.Of(type);
				pendingStart.Add(mb);
				if (mb.messages.Update != null) updaters.Add(mb);
				if (mb.messages.FixedUpdate != null) fixedUpdaters.Add(mb);
				if (mb.messages.LateUpdate != null) lateUpdaters.Add(mb);
				if (!Building && go.activeInHierarchy && !go.dying) Wake(mb);
			}
			return c;
		}

		// Awake (once) and OnEnable on a script of an active object.
		static void Wake(MonoBehaviour mb) {
			if (!mb.awoken) {
				mb.awoken = true;
				if (mb.messages.Awake != null) Call(mb, mb.messages.Awake, null);
			}
			if (mb.enabled && !mb.enableSent && !mb.destroyed && mb.go.activeInHierarchy) {
				mb.enableSent = true;
				if (mb.messages.OnEnable != null) Call(mb, mb.messages.OnEnable, null);
			}
		}

		static void Activate(GameObject go) {
			foreach (var c in go.components.ToArray()) {
				if (!go.activeInHierarchy || go.dying) return;
				if (c is MonoBehaviour mb && !mb.destroyed) Wake(mb);
			}
		}

		static void Deactivate(GameObject go) {
			foreach (var c in go.components.ToArray())
				if (c is MonoBehaviour mb && mb.enableSent) {
					mb.enableSent = false;
					if (mb.messages.OnDisable != null) Call(mb, mb.messages.OnDisable, null);
				}
			// deactivating an object stops its coroutines; its colliders leave the touching set (they enter anew when active again)
			foreach (var c in go.components)
				if (c is MonoBehaviour mb) StopRoutines(mb, null);
				else if (c is Collider col) Physics.Forget(col);
		}

		// Recomputes activeInHierarchy of GO and its children after SetActive or a parent change.
		internal static void RefreshActive(GameObject go) {
			var p = go.transform.parentT;
			bool now = go.self && ((object)p == null || p.go.inHierarchy);
			if (now == go.inHierarchy) return;
			go.inHierarchy = now;
			// while a scene is built, activation waits for the end of the build; deactivation is at once
			if (!go.dying && !go.destroyed) {
				if (!now) Deactivate(go); else if (!Building) Activate(go);
			}
			foreach (var child in go.transform.children.ToArray()) RefreshActive(child.go);
		}

		internal static void EnabledChanged(MonoBehaviour mb) {
			if (mb.destroyed || mb.go == null || !mb.go.activeInHierarchy || mb.go.dying || !mb.awoken) return;
			if (mb.enabled && !mb.enableSent && !Building) {
				mb.enableSent = true;
				if (mb.messages.OnEnable != null) Call(mb, mb.messages.OnEnable, null);
			} else if (!mb.enabled && mb.enableSent) {
				mb.enableSent = false;
				if (mb.messages.OnDisable != null) Call(mb, mb.messages.OnDisable, null);
			}
		}

		// OnDisable on the enabled scripts of active objects, then OnDestroy on the awoken ones, then gone.
		static void DestroyObjects(List<GameObject> doomed) {
			foreach (var go in doomed) go.dying = true;
			foreach (var go in doomed)
				foreach (var c in go.components.ToArray())
					if (c is MonoBehaviour mb && mb.enableSent) {
						mb.enableSent = false;
						if (mb.messages.OnDisable != null) Call(mb, mb.messages.OnDisable, null);
					}
			foreach (var go in doomed)
				foreach (var c in go.components.ToArray())
					if (c is MonoBehaviour mb && mb.awoken && mb.messages.OnDestroy != null) Call(mb, mb.messages.OnDestroy, null);
			foreach (var go in doomed) {
				if (go.destroyed) continue;
				go.destroyed = true;
				IndexRemove(byName, go.objName, go);
				IndexRemove(byTag, go.tag, go);
				foreach (var c in go.components) {
					c.destroyed = true;
					if (c is MonoBehaviour mb) StopRoutines(mb, null);
				}
				var p = go.transform.parentT;
				if ((object)p != null && !p.go.dying) p.children.Remove(go.transform);
			}
			dirty = true;
		}

		static void Compact() {
			if (!dirty) return;
			dirty = false;
			objects.RemoveAll(o => o.destroyed);
			pendingStart.RemoveAll(m => m.destroyed);
			updaters.RemoveAll(m => m.destroyed);
			fixedUpdaters.RemoveAll(m => m.destroyed);
			lateUpdaters.RemoveAll(m => m.destroyed);
			routines.RemoveAll(r => r.done);
			timers.RemoveAll(t => t.cancelled || t.owner.destroyed);
			Physics.Compact();
		}

		static bool Running(MonoBehaviour mb) => !mb.destroyed && mb.started && mb.enabled && mb.go.inHierarchy;

		internal static void Broadcast(GameObject go, string method) {
			var receivers = new List<(MonoBehaviour, MethodInfo)>();
			CollectReceivers(go.transform, method, receivers);
			if (receivers.Count == 0) { Print("error: BroadcastMessage " + method + " has no receiver!"); return; }
			foreach (var (mb, m) in receivers) Call(mb, m, null);
		}

		static void CollectReceivers(Transform t, string method, List<(MonoBehaviour, MethodInfo)> receivers) {
			if (!t.go.activeInHierarchy) return;
			foreach (var c in t.go.components)
				if (c is MonoBehaviour mb) {
					var m = Messages.Method(mb.GetType(), method, 0);
					if (m != null) receivers.Add((mb, m));
				}
			foreach (var child in t.children) CollectReceivers(child, method, receivers);
		}

		// ---- calling scripts ----
		internal static object Call(MonoBehaviour mb, MethodInfo m, object[] args) {
			try {
				return m.Invoke(mb, BindingFlags.DoNotWrapExceptions, null, args, null);
			} catch (Exception e) {
				Report(mb, m.Name, e);
				return null;
			}
		}

		static void Report(object target, string method, Exception e) {
			Print("error: " + target.GetType().Name + "." + method + ": " + e.Message);
			if (trace) Console.Error.WriteLine(e);
		}

		// Message methods of a script type, found by reflection (private and inherited ones too), cached.
		internal sealed class Messages {
			public MethodInfo Awake, OnEnable, Start, Update, FixedUpdate, LateUpdate, OnDisable, OnDestroy;
			public MethodInfo TriggerEnter, TriggerStay, TriggerExit;
			static readonly Dictionary<Type, Messages> cache = new Dictionary<Type, Messages>();
			static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

			public static Messages Of(Type type) {
				if (cache.TryGetValue(type, out var m)) return m;
				m = new Messages {
					Awake = Method(type, "Awake", 0), OnEnable = Method(type, "OnEnable", 0), Start = Method(type, "Start", 0),
					Update = Method(type, "Update", 0), FixedUpdate = Method(type, "FixedUpdate", 0), LateUpdate = Method(type, "LateUpdate", 0),
					OnDisable = Method(type, "OnDisable", 0), OnDestroy = Method(type, "OnDestroy", 0),
					TriggerEnter = Method(type, "OnTriggerEnter", 1), TriggerStay = Method(type, "OnTriggerStay", 1), TriggerExit = Method(type, "OnTriggerExit", 1),
				};
				cache[type] = m;
				return m;
			}

			// The first instance method NAME with PARAMETERS parameters, from the type up to MonoBehaviour.
			public static MethodInfo Method(Type type, string name, int parameters) {
				var key = (type, name, parameters);
				if (methods.TryGetValue(key, out var found)) return found;
				for (var t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType) {
					foreach (var m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (m.Name == name && m.GetParameters().Length == parameters && !m.IsGenericMethodDefinition) { found = m; break; }
					if (found != null) break;
				}
				methods[key] = found;
				return found;
			}
		}

		// ---- coroutines ----
		internal static Coroutine StartRoutine(MonoBehaviour mb, string methodName, object value, bool withValue) {
			var m = withValue ? Messages.Method(mb.GetType(), methodName, 1) ?? Messages.Method(mb.GetType(), methodName, 0)
			                  : Messages.Method(mb.GetType(), methodName, 0) ?? Messages.Method(mb.GetType(), methodName, 1);
			if (m == null || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType)) {
				Print("error: Coroutine '" + methodName + "' couldn't be started!");
				return null;
			}
			if (!CanStart(mb)) return null;
			var routine = Call(mb, m, m.GetParameters().Length == 1 ? new[] { value } : null) as IEnumerator;
			return StartRoutine(mb, routine, methodName);
		}

		static bool CanStart(MonoBehaviour mb) {
			if (mb.destroyed) return false;
			if (!mb.go.activeInHierarchy) {
				Print("error: Coroutine couldn't be started because the the game object '" + mb.go.objName + "' is inactive!");
				return false;
			}
			return true;
		}

		internal static Coroutine StartRoutine(MonoBehaviour mb, IEnumerator routine, string name) {
			if (routine == null || !CanStart(mb)) return null;
			var co = new Coroutine { owner = mb, name = name };
			co.stack.Add(routine);
			mb.routines.Add(co);
			routines.Add(co);
			Step(co);
			return co;
		}

		internal static void StopRoutines(MonoBehaviour mb, string name) {
			if (mb.routines.Count == 0) return;
			foreach (var co in mb.routines.ToArray())
				if (name == null || co.name == name) { co.done = true; mb.routines.Remove(co); }
			dirty = true;
		}

		// Runs the coroutine up to its next yield.
		static void Step(Coroutine co) {
			co.lastFrame = frameCount;
			co.wait = Coroutine.Wait.Frame;
			while (true) {
				var top = co.stack[co.stack.Count - 1];
				bool more;
				try {
					more = top.MoveNext();
				} catch (Exception e) {
					Report(co.owner, RoutineName(top), e);
					Finish(co);
					return;
				}
				if (co.done) return;
				if (!more) {
					co.stack.RemoveAt(co.stack.Count - 1);
					if (co.stack.Count == 0) { Finish(co); return; }
					continue;
				}
				switch (top.Current) {
					case WaitForSeconds w:
						co.wait = Coroutine.Wait.Time;
						co.until = scaledTime + w.seconds;
						return;
					case IEnumerator nested:
						co.stack.Add(nested);
						continue;
					case Coroutine other:
						if (!other.done) { co.wait = Coroutine.Wait.Routine; co.other = other; }
						return;
					case AsyncOperation op:
						if (!op.done) { co.wait = Coroutine.Wait.Load; co.op = op; }
						return;
					default:
						return; // null or any other value: the next frame
				}
			}
		}

		static void Finish(Coroutine co) {
			co.done = true;
			co.owner.routines.Remove(co);
			dirty = true;
		}

		static string RoutineName(IEnumerator e) {
			var n = e.GetType().Name; // "<Name>d__7" for a compiler-made iterator
			int a = n.IndexOf('<'), b = n.IndexOf('>');
			return a >= 0 && b > a ? n.Substring(a + 1, b - a - 1) : n;
		}

		static void RunRoutines() {
			foreach (var co in routines.ToArray()) {
				if (co.done || co.lastFrame == frameCount) continue;
				bool ready;
				switch (co.wait) {
					case Coroutine.Wait.Time: ready = scaledTime >= co.until - Eps; break;
					case Coroutine.Wait.Routine: ready = co.other.done; break;
					case Coroutine.Wait.Load: ready = co.op.done; break;
					default: ready = true; break;
				}
				if (ready) Step(co);
			}
		}

		// ---- Invoke timers ----
		sealed class Timer {
			public MonoBehaviour owner;
			public string method;
			public double due;
			public float rate;
			public bool repeat, cancelled;
			public long seq;
		}

		internal static void AddTimer(MonoBehaviour mb, string method, float time, float rate, bool repeat) {
			if (mb.destroyed) return;
			timers.Add(new Timer { owner = mb, method = method, due = scaledTime + time, rate = rate, repeat = repeat, seq = ++timerSeq });
		}

		internal static void CancelTimers(MonoBehaviour mb, string method) {
			foreach (var t in timers)
				if (ReferenceEquals(t.owner, mb) && (method == null || t.method == method)) { t.cancelled = true; dirty = true; }
		}

		static void RunTimers() {
			if (timers.Count == 0) return;
			var due = new List<Timer>();
			foreach (var t in timers) if (!t.cancelled && !t.owner.destroyed && scaledTime >= t.due - Eps) due.Add(t);
			if (due.Count == 0) return;
			due.Sort((a, b) => a.due != b.due ? a.due.CompareTo(b.due) : a.seq.CompareTo(b.seq));
			foreach (var t in due) {
				if (t.cancelled || t.owner.destroyed) continue;
				if (t.repeat) t.due = Math.Max(t.due + t.rate, scaledTime + (t.rate > 0 ? 0 : Eps));
				else { t.cancelled = true; dirty = true; }
				var m = Messages.Method(t.owner.GetType(), t.method, 0);
				if (m == null) Print("error: Trying to Invoke method: " + t.owner.GetType().Name + "." + t.method + " couldn't be called.");
				else Call(t.owner, m, null);
			}
		}

		// ---- scenes ----
		internal static AsyncOperation QueueLoad(string scene) {
			var op = new AsyncOperation { scene = scene };
			pendingLoads.Add(op);
			return op;
		}

		internal static void Quit() {
			Print("quit");
			QuitRequested = true;
		}
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction {
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine : YieldInstruction {
		internal enum Wait { Frame, Time, Routine, Load }
		internal MonoBehaviour owner;
		internal string name;
		internal readonly List<IEnumerator> stack = new List<IEnumerator>();
		internal bool done;
		internal int lastFrame;
		internal Wait wait;
		internal double until;
		internal Coroutine other;
		internal AsyncOperation op;
		internal Coroutine() { }
	}

	public class AsyncOperation : YieldInstruction {
		internal string scene;
		internal bool done;
		public bool isDone => done;
		public float progress => done ? 1f : 0f;
	}

	public static class Time {
		// In FixedUpdate deltaTime is the fixed step and time the fixed time, as in Unity.
		public static float deltaTime => Engine.inFixed ? 0.02f : Engine.frameDelta;
		public static float smoothDeltaTime => deltaTime;
		public static float unscaledDeltaTime => Engine.unscaledDelta;
		public static float time => (float)(Engine.inFixed ? Engine.fixedTime : Engine.scaledTime);
		public static float timeScale {
			get { return Engine.timeScale; }
			set { Engine.timeScale = value < 0 ? 0 : value; }
		}
	}

	public sealed class Application {
		public static AsyncOperation LoadLevelAsync(string levelName) => Engine.QueueLoad(levelName);
		public static void Quit() => Engine.Quit();
		// The system's UI language: Korean, Japanese, French or German, else English.
		public static SystemLanguage systemLanguage {
			get {
				switch (CultureInfo.CurrentUICulture.TwoLetterISOLanguageName) {
					case "ko": return SystemLanguage.Korean;
					case "ja": return SystemLanguage.Japanese;
					case "fr": return SystemLanguage.French;
					case "de": return SystemLanguage.German;
					default: return SystemLanguage.English;
				}
			}
		}
		public static int targetFrameRate { get; set; } = -1;
	}

	public sealed class Debug {
		public static void Log(object message) {
			Engine.Print("log: " + (message == null ? "Null" : Convert.ToString(message, CultureInfo.InvariantCulture)));
		}
	}
}
