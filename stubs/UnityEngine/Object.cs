// Stand-in for Unity's engine (UnityEngine): objects, game objects, components, behaviours and the transform hierarchy.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	public class Object {
		internal string objName = "";
		internal bool destroyed;

		public string name {
			get { return this is Component c ? (c.gameObject != null ? c.gameObject.objName : "") : objName; }
			set {
				if (this is Component c) { if (c.gameObject != null) c.gameObject.name = value; }
				else if (this is GameObject g) Engine.Rename(g, value);
				else objName = value;
			}
		}

		public static void DontDestroyOnLoad(Object target) {
			if (target is GameObject g) g.keep = true;
			else if (target is Component c && c.gameObject != null) c.gameObject.keep = true;
		}

		static bool Alive(Object o) => (object)o != null && !o.destroyed;

		// A destroyed object equals null, as in Unity.
		public static bool operator ==(Object a, Object b) {
			bool aNull = (object)a == null, bNull = (object)b == null;
			if (aNull && bNull) return true;
			if (bNull) return !Alive(a);
			if (aNull) return !Alive(b);
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => Alive(o);
		public override bool Equals(object o) => o is Object other ? this == other : o == null && !Alive(this);
		public override int GetHashCode() => base.GetHashCode();
		public override string ToString() => name + " (" + GetType().Name + ")";
	}

	public class Component : Object {
		internal GameObject go;
		internal Transform tr;

		public GameObject gameObject => go;
		public Transform transform => tr;
		public string tag { get { return go.tag; } set { go.tag = value; } }
		public bool CompareTag(string tag) => go.tag == tag;

		public T GetComponent<T>() => go.GetComponent<T>();
		public T[] GetComponents<T>() => go.GetComponents<T>();

		// Self and ancestors, active objects only (as Unity).
		public T GetComponentInParent<T>() {
			for (var t = tr; (object)t != null; t = t.parentT)
				if (t.go.activeInHierarchy) {
					var c = t.go.GetComponent<T>();
					if (c != null) return c;
				}
			return default;
		}

		// Self and descendants, depth first; inactive ones only with includeInactive.
		public T[] GetComponentsInChildren<T>(bool includeInactive) {
			var found = new List<T>();
			Collect(tr, includeInactive, found);
			return found.ToArray();
		}

		static void Collect<T>(Transform t, bool includeInactive, List<T> found) {
			if (!includeInactive && !t.go.activeInHierarchy) return;
			foreach (var c in t.go.components) if (c is T x) found.Add(x);
			foreach (var child in t.children.ToArray()) Collect(child, includeInactive, found);
		}
	}

	public class Behaviour : Component {
		bool on = true;
		public bool enabled {
			get { return on; }
			set {
				if (on == value) return;
				on = value;
				if (this is MonoBehaviour mb) Engine.EnabledChanged(mb);
			}
		}
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, enableSent, started;
		internal Engine.Messages messages;
		internal readonly List<Coroutine> routines = new List<Coroutine>();

		public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartRoutine(this, routine, null);
		public Coroutine StartCoroutine(string methodName) => Engine.StartRoutine(this, methodName, null, false);
		public Coroutine StartCoroutine(string methodName, object value) => Engine.StartRoutine(this, methodName, value, true);
		public void StopCoroutine(string methodName) => Engine.StopRoutines(this, methodName);
		public void StopAllCoroutines() => Engine.StopRoutines(this, null);

		public void Invoke(string methodName, float time) => Engine.AddTimer(this, methodName, time, 0f, false);
		public void InvokeRepeating(string methodName, float time, float repeatRate) => Engine.AddTimer(this, methodName, time, repeatRate, true);
		public void CancelInvoke(string methodName) => Engine.CancelTimers(this, methodName);
	}

	public sealed class GameObject : Object {
		internal readonly int id;
		internal readonly List<Component> components = new List<Component>();
		internal bool self = true, inHierarchy = true, keep, dying;
		readonly Transform tr;
		string tagValue = "Untagged";

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) {
			objName = name ?? "";
			tr = new Transform { go = this };
			tr.tr = tr;
			components.Add(tr);
			id = Engine.Register(this);
		}

		public Transform transform => tr;
		public bool activeSelf => self;
		public bool activeInHierarchy => inHierarchy && !destroyed;

		public string tag {
			get { return tagValue; }
			set { Engine.Retag(this, tagValue, value ?? "Untagged"); tagValue = value ?? "Untagged"; }
		}

		public void SetActive(bool value) {
			if (self == value) return;
			self = value;
			Engine.RefreshActive(this);
		}

		public T GetComponent<T>() {
			foreach (var c in components) if (c is T x) return x;
			return default;
		}

		public Component GetComponent(Type type) {
			foreach (var c in components) if (type.IsInstanceOfType(c)) return c;
			return null;
		}

		public T[] GetComponents<T>() {
			var found = new List<T>();
			foreach (var c in components) if (c is T x) found.Add(x);
			return found.ToArray();
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public Component AddComponent(Type type) => Engine.AddComponent(this, type);

		// Calls METHOD on every script of this object and its active children; an error when none has it.
		public void BroadcastMessage(string methodName) => Engine.Broadcast(this, methodName);

		public static GameObject Find(string name) => Engine.FindByName(name);
		public static GameObject FindWithTag(string tag) => Engine.FindByTag(tag);
		public static GameObject FindGameObjectWithTag(string tag) => Engine.FindByTag(tag);
		public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.FindAllByTag(tag);
	}

	public class Transform : Component, IEnumerable {
		internal Vector3 localPos;
		internal Quaternion localRot = Quaternion.identity;
		internal Vector3 localScl = Vector3.One;
		internal Transform parentT;
		internal readonly List<Transform> children = new List<Transform>();

		internal Transform() { }

		// World = parent's position + parent's rotation * local (scale is not applied to positions).
		public Vector3 position {
			get { return (object)parentT == null ? localPos : parentT.position + parentT.rotation * localPos; }
			set { localPos = (object)parentT == null ? value : parentT.rotation.Inverse() * (value - parentT.position); }
		}
		public Vector3 localPosition { get { return localPos; } set { localPos = value; } }

		public Quaternion rotation {
			get { return (object)parentT == null ? localRot : Quaternion.Mul(parentT.rotation, localRot); }
			set { localRot = ((object)parentT == null ? value : Quaternion.Mul(parentT.rotation.Inverse(), value)).Normalized(); }
		}
		public Quaternion localRotation { get { return localRot; } set { localRot = value.Normalized(); } }

		public Vector3 eulerAngles { get { return rotation.ToEuler(); } set { rotation = Quaternion.Euler(value); } }
		public Vector3 localEulerAngles { get { return localRot.ToEuler(); } set { localRot = Quaternion.Euler(value); } }
		public Vector3 localScale { get { return localScl; } set { localScl = value; } }

		public Vector3 forward { get { return rotation * Vector3.forward; } set { rotation = Quaternion.LookRotation(value); } }
		public Vector3 right { get { return rotation * Vector3.right; } set { rotation = Quaternion.LookRotation(Vector3.Cross(value, Vector3.Up), Vector3.Up); } }
		public Vector3 up { get { return rotation * Vector3.Up; } set { rotation = Quaternion.LookRotation(Vector3.Cross(Vector3.right, value), value); } }

		// Setting keeps the world position and rotation, as Unity's parent setter does.
		public Transform parent {
			get { return parentT; }
			set {
				if (ReferenceEquals(value, parentT)) return;
				for (var t = value; (object)t != null; t = t.parentT) if (ReferenceEquals(t, this)) return;
				var pos = position;
				var rot = rotation;
				if ((object)parentT != null) parentT.children.Remove(this);
				parentT = value;
				if ((object)value != null) value.children.Add(this);
				position = pos;
				rotation = rot;
				Engine.RefreshActive(go);
			}
		}

		public void Translate(Vector3 translation) { position = position + rotation * translation; }
		public void Rotate(float xAngle, float yAngle, float zAngle) { localRot = Quaternion.Mul(localRot, Quaternion.Euler(xAngle, yAngle, zAngle)).Normalized(); }
		public void LookAt(Transform target) {
			var d = target.position - position;
			if (d.sqrMagnitude > 1e-12f) rotation = Quaternion.LookRotation(d, Vector3.Up);
		}

		public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute { }

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }
}
