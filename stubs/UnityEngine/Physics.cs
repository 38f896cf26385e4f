// Stand-in for Unity's engine (UnityEngine): colliders as spheres and capsules, OverlapSphere, IgnoreCollision and trigger messages; no dynamics.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public class Collider : Component {
		internal int cid;
		public bool enabled { get; set; } = true;

		// World segment A-B swept by RADIUS; false for a collider without a shape.
		internal virtual bool Shape(out Vector3 a, out Vector3 b, out float radius) {
			a = b = default;
			radius = 0;
			return false;
		}

		internal bool Live => !destroyed && enabled && go.activeInHierarchy && !go.dying;
	}

	public class SphereCollider : Collider {
		public float radius = 0.5f;
		public Vector3 center;

		internal override bool Shape(out Vector3 a, out Vector3 b, out float r) {
			a = b = tr.position + tr.rotation * center;
			r = radius;
			return true;
		}
	}

	// Capsule of HEIGHT, RADIUS around CENTER, along the local axis DIRECTION (0 X, 1 Y upright, 2 Z).
	public class CapsuleCollider : Collider {
		public float radius = 0.5f;
		public float height = 2f;
		public Vector3 center;
		public int direction = 1;

		internal override bool Shape(out Vector3 a, out Vector3 b, out float r) {
			var rot = tr.rotation;
			var c = tr.position + rot * center;
			float half = Math.Max(0f, height * 0.5f - radius);
			var axis = rot * (direction == 0 ? new Vector3(half, 0, 0) : direction == 2 ? new Vector3(0, 0, half) : new Vector3(0, half, 0));
			a = c - axis;
			b = c + axis;
			r = radius;
			return true;
		}
	}

	public class Rigidbody : Component {
		public Vector3 velocity { get; set; }
	}

	public struct Ray { }
	public struct RaycastHit { }

	public class Physics {
		static readonly List<Collider> colliders = new List<Collider>();
		static readonly HashSet<long> ignored = new HashSet<long>();
		static List<(Collider a, Collider b)> touching = new List<(Collider, Collider)>();
		static HashSet<long> touchingKeys = new HashSet<long>();
		static int nextCid;

		public static Collider[] OverlapSphere(Vector3 position, float radius) {
			var found = new List<Collider>();
			foreach (var c in colliders) {
				if (!c.Live || !c.Shape(out var a, out var b, out var r)) continue;
				float reach = r + radius;
				if (SegmentPointDistSq(a, b, position) <= reach * reach) found.Add(c);
			}
			return found.ToArray();
		}

		public static void IgnoreCollision(Collider collider1, Collider collider2, bool ignore = true) {
			if ((object)collider1 == null || (object)collider2 == null) return;
			long key = Key(collider1, collider2);
			if (ignore) {
				ignored.Add(key);
				// an ignored pair is dropped from the touching set without messages
				if (touchingKeys.Remove(key)) touching.RemoveAll(p => Key(p.a, p.b) == key);
			} else ignored.Remove(key);
		}

		static long Key(Collider a, Collider b) {
			long x = Math.Min(a.cid, b.cid), y = Math.Max(a.cid, b.cid);
			return (x << 32) | y;
		}

		internal static void Add(Collider c) {
			c.cid = ++nextCid;
			colliders.Add(c);
		}

		internal static void Compact() => colliders.RemoveAll(c => c.destroyed);

		// A deactivated collider's pairs are dropped without messages, as Unity does.
		internal static void Forget(Collider c) {
			foreach (var p in touching)
				if (ReferenceEquals(p.a, c) || ReferenceEquals(p.b, c)) touchingKeys.Remove(Key(p.a, p.b));
			touching.RemoveAll(p => ReferenceEquals(p.a, c) || ReferenceEquals(p.b, c));
		}

		internal static void Clear() {
			colliders.Clear();
			ignored.Clear();
			touching.Clear();
			touchingKeys.Clear();
			nextCid = 0;
		}

		struct Body {
			public Collider c;
			public Vector3 a, b, min, max;
			public float r;
		}

		static Body[] bodies = new Body[64];

		// One physics step: which enabled colliders of active objects overlap, then OnTriggerEnter / Stay / Exit.
		internal static void Step() {
			int n = 0;
			foreach (var c in colliders) {
				if (!c.Live || !c.Shape(out var a, out var b, out var r)) continue;
				if (n == bodies.Length) Array.Resize(ref bodies, n * 2);
				bodies[n++] = new Body {
					c = c, a = a, b = b, r = r,
					min = new Vector3(Math.Min(a.x, b.x) - r, Math.Min(a.y, b.y) - r, Math.Min(a.z, b.z) - r),
					max = new Vector3(Math.Max(a.x, b.x) + r, Math.Max(a.y, b.y) + r, Math.Max(a.z, b.z) + r),
				};
			}
			if (n == 0 && touching.Count == 0) return;
			Array.Sort(bodies, 0, n, BodyOrder.Instance);

			var now = new List<(Collider a, Collider b)>();
			var nowKeys = new HashSet<long>();
			var enter = new List<(Collider, Collider)>();
			var stay = new List<(Collider, Collider)>();
			for (int i = 0; i < n; i++) {
				ref var p = ref bodies[i];
				for (int j = i + 1; j < n && bodies[j].min.x <= p.max.x; j++) {
					ref var q = ref bodies[j];
					if (q.min.y > p.max.y || q.max.y < p.min.y || q.min.z > p.max.z || q.max.z < p.min.z) continue;
					if (Related(p.c.go, q.c.go)) continue;
					long key = Key(p.c, q.c);
					if (ignored.Contains(key)) continue;
					float reach = p.r + q.r;
					if (SegmentSegmentDistSq(p.a, p.b, q.a, q.b) > reach * reach) continue;
					var pair = p.c.cid < q.c.cid ? (p.c, q.c) : (q.c, p.c);
					now.Add(pair);
					nowKeys.Add(key);
					if (touchingKeys.Contains(key)) stay.Add(pair); else enter.Add(pair);
				}
			}
			// pairs that moved apart get OnTriggerExit; a collider disabled, deactivated or destroyed gets none (as Unity)
			var exit = new List<(Collider, Collider)>();
			foreach (var pair in touching)
				if (!nowKeys.Contains(Key(pair.a, pair.b)) && pair.a.Live && pair.b.Live) exit.Add(pair);
			touching = now;
			touchingKeys = nowKeys;

			foreach (var (a, b) in enter) { Send(a, b, 0); Send(b, a, 0); }
			foreach (var (a, b) in stay) { Send(a, b, 1); Send(b, a, 1); }
			foreach (var (a, b) in exit) { Send(a, b, 2); Send(b, a, 2); }
		}

		sealed class BodyOrder : IComparer<Body> {
			public static readonly BodyOrder Instance = new BodyOrder();
			public int Compare(Body x, Body y) => x.min.x != y.min.x ? x.min.x.CompareTo(y.min.x) : x.c.cid.CompareTo(y.c.cid);
		}

		// The same object, or one inside the other (a compound body in Unity), never triggers.
		static bool Related(GameObject x, GameObject y) {
			if (ReferenceEquals(x, y)) return true;
			for (var t = x.transform.parentT; (object)t != null; t = t.parentT) if (ReferenceEquals(t.go, y)) return true;
			for (var t = y.transform.parentT; (object)t != null; t = t.parentT) if (ReferenceEquals(t.go, x)) return true;
			return false;
		}

		// Trigger messages go to every script of the collider's object (disabled ones too, as Unity), with the other collider.
		static void Send(Collider self, Collider other, int kind) {
			var go = self.go;
			if (go.destroyed || go.dying || !go.activeInHierarchy) return;
			foreach (var c in go.components.ToArray()) {
				if (!(c is MonoBehaviour mb) || mb.destroyed || !mb.awoken) continue;
				var m = kind == 0 ? mb.messages.TriggerEnter : kind == 1 ? mb.messages.TriggerStay : mb.messages.TriggerExit;
				if (m != null) Engine.Call(mb, m, new object[] { other });
			}
		}

		static float SegmentPointDistSq(Vector3 a, Vector3 b, Vector3 p) {
			var ab = b - a;
			float len = Vector3.Dot(ab, ab);
			float t = len <= 1e-12f ? 0f : Mathf.Clamp01(Vector3.Dot(p - a, ab) / len);
			return (a + ab * t - p).sqrMagnitude;
		}

		// Squared distance between segments P1-Q1 and P2-Q2.
		static float SegmentSegmentDistSq(Vector3 p1, Vector3 q1, Vector3 p2, Vector3 q2) {
			var d1 = q1 - p1;
			var d2 = q2 - p2;
			var r = p1 - p2;
			float a = Vector3.Dot(d1, d1), e = Vector3.Dot(d2, d2), f = Vector3.Dot(d2, r);
			float s, t;
			const float eps = 1e-12f;
			if (a <= eps && e <= eps) return r.sqrMagnitude;
			if (a <= eps) { s = 0; t = Mathf.Clamp01(f / e); }
			else {
				float c = Vector3.Dot(d1, r);
				if (e <= eps) { t = 0; s = Mathf.Clamp01(-c / a); }
				else {
					float b = Vector3.Dot(d1, d2);
					float denom = a * e - b * b;
					s = denom > eps ? Mathf.Clamp01((b * f - c * e) / denom) : 0f;
					t = (b * s + f) / e;
					if (t < 0) { t = 0; s = Mathf.Clamp01(-c / a); }
					else if (t > 1) { t = 1; s = Mathf.Clamp01((b - c) / a); }
				}
			}
			return (p1 + d1 * s - (p2 + d2 * t)).sqrMagnitude;
		}
	}
}
