// Stand-in for the Unity engine: colliders, Rigidbody, joints and a plain physics step (velocity moves, box overlap events, ray/sphere queries).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public Rigidbody attachedRigidbody { get { return go == null ? null : go.GetComponentInParent<Rigidbody>(); } }
		public Bounds bounds { get { return enabled && go.activeInHierarchy ? WorldBounds() : new Bounds(Vector3.zero, Vector3.zero); } }
		/// <summary>
		/// Any collider type without its own override is treated as a unit box at its transform.
		/// Unity uses the collider's real shape.
		/// </summary>
		internal virtual Bounds WorldBounds() { return Box(Vector3.zero, Vector3.one); }
		internal Bounds Box(Vector3 c, Vector3 size)
		{
			var t = transform; var q = t.rotation; var h = Vector3.Scale(size * 0.5f, t.lossyScale);
			Vector3 x = q * new Vector3(h.x, 0, 0), y = q * new Vector3(0, h.y, 0), z = q * new Vector3(0, 0, h.z);
			var e = new Vector3(Math.Abs(x.x) + Math.Abs(y.x) + Math.Abs(z.x), Math.Abs(x.y) + Math.Abs(y.y) + Math.Abs(z.y), Math.Abs(x.z) + Math.Abs(y.z) + Math.Abs(z.z));
			return new Bounds(t.TransformPoint(c), e * 2f);
		}
	}
	public class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero, size = Vector3.one;
		internal override Bounds WorldBounds() { return Box(center, size); }
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity, centerOfMass;
		public float mass = 1f, drag, angularDrag = 0.05f;
		public bool isKinematic;
		public RigidbodyConstraints constraints;
		public Vector3 position { get { return transform.position; } set { transform.position = value; } }
		public Quaternion rotation { get { return transform.rotation; } }
		public void AddForce(Vector3 force) { AddForce(force, ForceMode.Force); }
		public void AddForce(Vector3 force, ForceMode mode)
		{
			if (isKinematic) return;
			float dt = Time.fixedDeltaTime;
			// Forces change velocity at once in this stub. Unity accumulates them and applies them
			// in the next physics step.
			velocity += mode == ForceMode.Force ? force * (dt / mass) : mode == ForceMode.Acceleration ? force * dt : mode == ForceMode.Impulse ? force / mass : force;
		}
		public void AddRelativeForce(Vector3 force, ForceMode mode) { AddForce(transform.TransformDirection(force), mode); }

		/// <summary>
		/// Bodies move only by their own velocity here. There is no gravity and no contact
		/// response, so bodies pass through each other. Unity applies gravity by default and
		/// resolves contacts.
		/// </summary>
		internal void Step(float dt)
		{
			if (isKinematic || go == null) return;
			int c = (int)constraints;
			var v = velocity * Mathf.Clamp01(1f - drag * dt);
			if ((c & 2) != 0) v.x = 0; if ((c & 4) != 0) v.y = 0; if ((c & 8) != 0) v.z = 0;
			velocity = v;
			var w = angularVelocity * Mathf.Clamp01(1f - angularDrag * dt);
			if ((c & 16) != 0) w.x = 0; if ((c & 32) != 0) w.y = 0; if ((c & 64) != 0) w.z = 0;
			angularVelocity = w;
			var t = transform;
			if (v != Vector3.zero) t.position += v * dt;
			if (w != Vector3.zero) t.rotation = Quaternion.AngleAxis(w.magnitude * dt * Mathf.Rad2Deg, w.normalized) * t.rotation;
		}
	}

	public struct SoftJointLimit { public float limit; }
	public class Joint : Component
	{
		public Rigidbody connectedBody;
		public Vector3 anchor, axis = Vector3.right;
		public bool autoConfigureConnectedAnchor = true;
	}
	public class CharacterJoint : Joint
	{
		public Vector3 swingAxis = Vector3.up;
		public SoftJointLimit lowTwistLimit, highTwistLimit, swing1Limit, swing2Limit;
	}

	public struct ContactPoint
	{
		public Vector3 point { get; internal set; }
	}
	public class Collision
	{
		public Collider collider { get; internal set; }
		public ContactPoint[] contacts { get; internal set; }
		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
	}

	public static class Physics
	{
		public const int AllLayers = -1;
		static Dictionary<long, KeyValuePair<Collider, Collider>> touching = new Dictionary<long, KeyValuePair<Collider, Collider>>();

		static long Key(Collider a, Collider b) { int x = Math.Min(a.id, b.id), y = Math.Max(a.id, b.id); return ((long)x << 32) | (uint)y; }
		internal static void Clear() { bodiedVersion = -1; touching.Clear(); }

		static List<Collider> Live() { return Live(null); }
		// Objects holding a collider or rigidbody, in scene order; rebuilt when one is added.
		static List<GameObject> bodied = new List<GameObject>();
		static int bodiedVersion = -1;
		static List<Collider> Live(List<Rigidbody> bodies)
		{
			if (bodiedVersion != Engine.physicsVersion) { bodiedVersion = Engine.physicsVersion; bodied = Engine.objects.Where(g => g.comps.Any(c => c is Collider || c is Rigidbody)).ToList(); }
			var r = new List<Collider>();
			foreach (var g in bodied)
				if (!g.destroyed && !g.isAsset && g.activeInHierarchy)
					foreach (var c in g.comps) { var k = c as Collider; if (k != null && k.enabled) r.Add(k); else if (bodies != null && c is Rigidbody) bodies.Add((Rigidbody)c); }
			return r;
		}

		// One fixed step: bodies move by velocity, then overlap starts/ends of collider boxes fire trigger and collision messages.
		internal static void Step(float dt)
		{
			var rbs = new List<Rigidbody>();
			var all = Live(rbs);
			foreach (var rb in rbs) rb.Step(dt);
			var body = all.Select(c => c.attachedRigidbody).ToList();
			var box = all.Select(c => c.WorldBounds()).ToList();
			var now = new Dictionary<long, KeyValuePair<Collider, Collider>>();
			var enter = new List<KeyValuePair<Collider, Collider>>();
			for (int i = 0; i < all.Count; i++)
			{
				if (body[i] == null) continue;
				for (int j = 0; j < all.Count; j++)
				{
					if (j == i || (body[j] != null && j < i) || body[i] == body[j]) continue;
					Collider a = all[i], b = all[j];
					bool trigger = a.isTrigger || b.isTrigger;
					if (!trigger && body[i].isKinematic && (body[j] == null || body[j].isKinematic)) continue;
					// Overlap is tested on axis-aligned world boxes, so a rotated box is tested
					// with its enlarged enclosing box.
					if (!box[i].Intersects(box[j])) continue;
					long k = Key(a, b);
					var p = new KeyValuePair<Collider, Collider>(a, b);
					now[k] = p;
					if (!touching.ContainsKey(k)) enter.Add(p);
				}
			}
			var exit = touching.Where(kv => !now.ContainsKey(kv.Key) && Alive(kv.Value.Key) && Alive(kv.Value.Value)).Select(kv => kv.Value).ToList();
			touching = now;
			foreach (var p in enter) Event(p.Key, p.Value, true);
			foreach (var p in exit) Event(p.Key, p.Value, false);
		}
		static bool Alive(Collider c) { return c != null && c.enabled && c.go.activeInHierarchy; }
		/// <summary>
		/// Only Enter and Exit messages are sent. Unity also sends OnTriggerStay and
		/// OnCollisionStay on each step while two colliders keep touching.
		/// </summary>
		static void Event(Collider a, Collider b, bool enter)
		{
			if (a.isTrigger || b.isTrigger)
			{
				string m = enter ? "OnTriggerEnter" : "OnTriggerExit";
				Send(a, m, b); Send(b, m, a);
			}
			else
			{
				string m = enter ? "OnCollisionEnter" : "OnCollisionExit";
				Send(a, m, Hit(a, b)); Send(b, m, Hit(b, a));
			}
		}
		static Collision Hit(Collider self, Collider other)
		{
			Bounds x = self.WorldBounds(), y = other.WorldBounds();
			var mn = new Vector3(Math.Max(x.min.x, y.min.x), Math.Max(x.min.y, y.min.y), Math.Max(x.min.z, y.min.z));
			var mx = new Vector3(Math.Min(x.max.x, y.max.x), Math.Min(x.max.y, y.max.y), Math.Min(x.max.z, y.max.z));
			// The contact point is the centre of the two boxes' overlap, and only one contact is
			// reported. Unity computes real contact points.
			var cp = new ContactPoint { point = (mn + mx) * 0.5f };
			return new Collision { collider = other, contacts = new[] { cp } };
		}
		// Messages go to the collider's object and, if elsewhere, to its rigidbody's object (disabled scripts too, as in Unity).
		static void Send(Collider self, string m, object arg)
		{
			if (self.destroyed) return;
			var rb = self.attachedRigidbody;
			var targets = new List<GameObject> { self.go };
			if (rb != null && rb.go != self.go) targets.Add(rb.go);
			foreach (var g in targets) foreach (var mb in g.comps.OfType<MonoBehaviour>().ToList()) if (mb.awoken && !mb.destroyed) Messages.Call(mb, m, arg, true);
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance, int layerMask)
		{
			var d = direction.normalized;
			if (d == Vector3.zero) return false;
			float best = maxDistance; bool hit = false;
			foreach (var c in Live())
			{
				if (((1 << c.go.layer) & layerMask) == 0) continue;
				// Ray and sphere queries also use axis-aligned bounds, not the true collider
				// shape.
				var b = c.WorldBounds();
				if (b.Contains(origin)) continue;
				float t0 = 0f, t1 = best; int axis = -1;
				for (int i = 0; i < 3 && t0 <= t1; i++)
				{
					if (Math.Abs(d[i]) < 1e-9f) { if (origin[i] < b.min[i] || origin[i] > b.max[i]) t0 = float.MaxValue; continue; }
					float a = (b.min[i] - origin[i]) / d[i], e = (b.max[i] - origin[i]) / d[i];
					if (a > e) { var s = a; a = e; e = s; }
					if (a > t0) { t0 = a; axis = i; }
					if (e < t1) t1 = e;
				}
				if (t0 > t1 || axis < 0) continue;
				best = t0; hit = true;
			}
			return hit;
		}
		public static Collider[] OverlapSphere(Vector3 position, float radius) { return OverlapSphere(position, radius, AllLayers); }
		public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask)
		{
			return Live().Where(c =>
			{
				if (((1 << c.go.layer) & layerMask) == 0) return false;
				Bounds b = c.WorldBounds(); Vector3 mn = b.min, mx = b.max;
				var q = new Vector3(Mathf.Clamp(position.x, mn.x, mx.x), Mathf.Clamp(position.y, mn.y, mx.y), Mathf.Clamp(position.z, mn.z, mx.z));
				return (q - position).sqrMagnitude <= radius * radius;
			}).ToArray();
		}
	}
}
