// Plain stand-in of the Unity engine: physics (axis-aligned box and sphere colliders, raycasts, CharacterController moves, trigger events)
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	// Colliders in world space: the transform's position and lossy scale; rotation ignored but in a box's raycasts and in moves up, down and onto it.
	public class Collider : Component
	{
		public bool enabled = true, isTrigger;

		internal Quaternion Turn { get { return this is BoxCollider ? transform.rotation : Quaternion.identity; } }
		internal bool Turned { get { Quaternion r = Turn; return r.x != 0 || r.y != 0 || r.z != 0; } }

		internal virtual Vector3 Offset { get { return Vector3.zero; } }
		internal virtual Vector3 Size { get { return Vector3.zero; } }
		internal Vector3 Center { get { return transform.position + Vector3.Scale(transform.lossyScale, Offset); } }
		internal virtual Vector3 Half { get { Vector3 s = Vector3.Scale(transform.lossyScale, Size) * 0.5f; return new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)); } }
		internal bool Round { get { return this is SphereCollider; } }
		internal void Box(out float[] lo, out float[] hi) { Vector3 c = Center, h = Half; lo = new[] { c.x - h.x, c.y - h.y, c.z - h.z }; hi = new[] { c.x + h.x, c.y + h.y, c.z + h.z }; }
	}

	public class SphereCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;

		internal override Vector3 Offset { get { return center; } }
		internal override Vector3 Half { get { Vector3 s = transform.lossyScale; float r = radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z))); return new Vector3(r, r, r); } }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center, size = Vector3.one;

		internal override Vector3 Offset { get { return center; } }
		internal override Vector3 Size { get { return size; } }
	}

	// The upright capsule as its box. Other controllers do not stop it (the game checks rider contacts by distance).
	public class CharacterController : Collider
	{
		public Vector3 center;
		public float radius = 0.5f, height = 2f;
		const float Skin = 0.08f;

		internal override Vector3 Offset { get { return center; } }
		internal override Vector3 Size { get { return new Vector3(radius * 2, Math.Max(height, radius * 2), radius * 2); } }

		// Axis by axis (down/up first, then x, z) against the box of every solid collider not already overlapped; stops Skin short.
		public CollisionFlags Move(Vector3 motion)
		{
			CollisionFlags flags = CollisionFlags.None;
			var hits = new List<ControllerColliderHit>();
			Collider[] solid = Physics.Live().Where(c => !c.isTrigger && !(c is CharacterController)).ToArray();
			float[] m = { motion.x, motion.y, motion.z };
			foreach (int a in new[] { 1, 0, 2 }) {
				if (m[a] == 0) continue;
				float[] lo, hi, clo, chi;
				Box(out lo, out hi);
				int b = (a + 1) % 3, e = (a + 2) % 3;
				float s = Math.Sign(m[a]), dist = Math.Abs(m[a]);
				Collider hit = null;
				foreach (Collider c in solid) {
					float gap, t;
					Vector3 normal;
					if (a == 1 && c.Turned) {	// a turned box, up or down: the ray from the middle of the box's foot (top when rising)
						if (!Physics.RayBox(new Vector3((lo[0] + hi[0]) / 2, s > 0 ? hi[1] : lo[1], (lo[2] + hi[2]) / 2), new Vector3(0, s, 0), c, out t, out normal)) continue;
						gap = t;
					}
					else {
						c.Box(out clo, out chi);
						if (clo[b] >= hi[b] || chi[b] <= lo[b] || clo[e] >= hi[e] || chi[e] <= lo[e]) continue;
						gap = s > 0 ? clo[a] - hi[a] : lo[a] - chi[a];
					}
					if (gap < -0.01f || gap >= dist + Skin) continue;
					dist = Math.Max(0, Math.Min(dist, gap - Skin));
					hit = c;
				}
				float[] step = new float[3];
				step[a] = s * dist;
				transform.position += new Vector3(step[0], step[1], step[2]);
				if (hit == null) continue;
				flags |= a != 1 ? CollisionFlags.Sides : s < 0 ? CollisionFlags.Below : CollisionFlags.Above;
				float[] n = new float[3], p = { (lo[0] + hi[0]) / 2 + step[0], (lo[1] + hi[1]) / 2 + step[1], (lo[2] + hi[2]) / 2 + step[2] };
				n[a] = -s;
				hit.Box(out clo, out chi);
				p[a] = s > 0 ? clo[a] : chi[a];
				hits.Add(new ControllerColliderHit { collider = hit, normal = new Vector3(n[0], n[1], n[2]), point = new Vector3(p[0], p[1], p[2]) });
			}
			// As a walkable slope does, a turned box whose face is above the foot (by up to the way gone sideways) lifts the controller onto it.
			foreach (Collider c in solid.Where(c => c.Turned)) {
				float[] lo, hi;
				float t, reach = Math.Abs(m[0]) + Math.Abs(m[2]);
				Vector3 normal;
				Box(out lo, out hi);
				if (!Physics.RayBox(new Vector3((lo[0] + hi[0]) / 2, lo[1] + reach, (lo[2] + hi[2]) / 2), -Vector3.up, c, out t, out normal) || t >= reach || normal.y < 0.7f) continue;
				transform.position += Vector3.up * (reach - t + Skin);
				flags |= CollisionFlags.Below;
				hits.Add(new ControllerColliderHit { collider = c, normal = normal, point = new Vector3((lo[0] + hi[0]) / 2, lo[1] + reach - t, (lo[2] + hi[2]) / 2) });
			}
			foreach (ControllerColliderHit h in hits) Engine.Notify(go, "OnControllerColliderHit", h);
			return flags;
		}
	}

	public class ControllerColliderHit
	{
		public Collider collider;
		public Vector3 normal, point;
	}

	public struct RaycastHit
	{
		public Vector3 point, normal;
		public float distance;
		public Collider collider;
	}

	public class Physics
	{
		static List<(Collider, Collider)> touching = new List<(Collider, Collider)>();

		internal static IEnumerable<Collider> Live()
		{
			return Engine.objects.Where(g => g.isActive).SelectMany(g => g.components.OfType<Collider>()).Where(c => c.enabled && !c.Dead);
		}

		// Nearest hit of the active, enabled, non-trigger colliders in the mask; a ray starting inside a collider does not hit it.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance, int layerMask)
		{
			hitInfo = new RaycastHit();
			Vector3 d = direction.normalized;
			if (d == Vector3.zero) return false;
			float best = distance;
			bool found = false;
			foreach (Collider c in Live()) {
				if (c.isTrigger || (layerMask & (1 << c.gameObject.layer)) == 0) continue;
				float t;
				Vector3 normal;
				if (!(c.Round ? RaySphere(origin, d, c, out t, out normal) : RayBox(origin, d, c, out t, out normal)) || t > best) continue;
				best = t;
				found = true;
				hitInfo = new RaycastHit { point = origin + d * t, normal = normal, distance = t, collider = c };
			}
			return found;
		}

		static bool RaySphere(Vector3 o, Vector3 d, Collider c, out float t, out Vector3 normal)
		{
			Vector3 oc = o - c.Center;
			float r = c.Half.x, b = Vector3.Dot(oc, d), k = oc.sqrMagnitude - r * r, disc = b * b - k;
			t = -b - (float)Math.Sqrt(Math.Max(disc, 0));
			normal = (oc + d * t).normalized;
			return k >= 0 && disc >= 0 && t >= 0;
		}

		// In the box's own axes: the ray turned back about its centre, the normal turned with the box.
		internal static bool RayBox(Vector3 origin, Vector3 dir, Collider c, out float t, out Vector3 normal)
		{
			Quaternion q = c.Turn, back = Quaternion.Inverse(q);
			origin = c.Center + back * (origin - c.Center);
			dir = back * dir;
			float[] lo, hi, o = { origin.x, origin.y, origin.z }, d = { dir.x, dir.y, dir.z }, n = new float[3];
			c.Box(out lo, out hi);
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			int axis = 0;
			for (int i = 0; i < 3; i++) {
				if (d[i] == 0) { if (o[i] < lo[i] || o[i] > hi[i]) far = -1; continue; }
				float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
				if (Math.Min(t1, t2) > near) { near = Math.Min(t1, t2); axis = i; }
				far = Math.Min(far, Math.Max(t1, t2));
			}
			n[axis] = -Math.Sign(d[axis]);
			t = near;
			normal = q * new Vector3(n[0], n[1], n[2]);
			return near <= far && near >= 0;
		}

		static bool Overlap(Collider a, Collider b)
		{
			if (a.Round && b.Round) return (a.Center - b.Center).magnitude < a.Half.x + b.Half.x;
			if (b.Round) { Collider x = a; a = b; b = x; }
			float[] lo, hi;
			b.Box(out lo, out hi);
			Vector3 c = a.Center, h = a.Half;
			if (!a.Round) return c.x - h.x < hi[0] && c.x + h.x > lo[0] && c.y - h.y < hi[1] && c.y + h.y > lo[1] && c.z - h.z < hi[2] && c.z + h.z > lo[2];
			Vector3 near = new Vector3(Mathf.Clamp(c.x, lo[0], hi[0]), Mathf.Clamp(c.y, lo[1], hi[1]), Mathf.Clamp(c.z, lo[2], hi[2]));
			return (c - near).magnitude < h.x;
		}

		// Once a frame: a controller or trigger overlapping a trigger gets OnTriggerEnter/Exit on both objects; destroyed or inactive ones are forgotten.
		internal static void Triggers()
		{
			Collider[] live = Live().ToArray();
			var now = new List<(Collider, Collider)>();
			for (int i = 0; i < live.Length; i++)
				for (int j = i + 1; j < live.Length; j++) {
					Collider a = live[i], b = live[j];
					if ((object)a.go != b.go && (a.isTrigger && (b.isTrigger || b is CharacterController) || b.isTrigger && a is CharacterController) && Overlap(a, b)) now.Add((a, b));
				}
			var was = touching;
			touching = now;
			foreach (var p in now) if (!was.Exists(q => Same(p, q))) Pair(p, "OnTriggerEnter");
			foreach (var p in was) if (!now.Exists(q => Same(p, q)) && live.Contains(p.Item1) && live.Contains(p.Item2)) Pair(p, "OnTriggerExit");
		}
		static bool Same((Collider, Collider) p, (Collider, Collider) q) { return (object)p.Item1 == q.Item1 && (object)p.Item2 == q.Item2; }
		static void Pair((Collider a, Collider b) p, string message)
		{
			Engine.Notify(p.a.gameObject, message, p.b);
			Engine.Notify(p.b.gameObject, message, p.a);
		}
	}
}
