// Stand-in for Unity's physics (colliders, raycasts, rigid bodies, collisions): a plain stand-in, not a physics engine.
using System;
using System.Collections.Generic;
using System.Linq;
using StandIn;

namespace UnityEngine
{
	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit
	{
		public Vector3 point, normal;
		public float distance;
		public Collider collider;
		/// <summary>
		/// This is always the collider's transform, whereas Unity gives the transform of the hit
		/// collider's rigidbody when it has one.
		/// </summary>
		public Transform transform { get { return collider != null ? collider.transform : null; } }
	}

	public struct ContactPoint { public Vector3 point; }

	public class Collision { public ContactPoint[] contacts = new ContactPoint[0]; }

	public abstract class Collider : Component
	{
		public bool isTrigger;
		public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
		public Vector3 ClosestPointOnBounds(Vector3 position) { return bounds.ClosestPoint(position); }

		// Distance along the unit ray to where it enters this collider, and the normal there.
		internal abstract bool Cast(Vector3 o, Vector3 d, out float t, out Vector3 n);

		internal static Bounds Enclose(IEnumerable<Vector3> points)
		{
			Bounds b = new Bounds(points.First(), Vector3.zero);
			foreach (Vector3 p in points) b.Encapsulate(p);
			return b;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero, size = Vector3.one;

		Vector3 Half { get { Vector3 s = Vector3.Scale(transform.lossyScale, size) * 0.5f; return new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)); } }

		public override Bounds bounds
		{
			get
			{
				Vector3 c = transform.TransformPoint(center), h = Half;
				Quaternion r = transform.rotation;
				return Enclose(new[] { -1, 1 }.SelectMany(x => new[] { -1, 1 }.SelectMany(y => new[] { -1, 1 }.Select(z => c + r * Vector3.Scale(h, new Vector3(x, y, z))))));
			}
		}

		// Slab test in the box's rotated frame, in world units, so a zero-thickness box is still hit.
		internal override bool Cast(Vector3 o, Vector3 d, out float t, out Vector3 n)
		{
			Quaternion inv = Quaternion.Inverse(transform.rotation);
			Vector3 lo = inv * (o - transform.TransformPoint(center)), ld = inv * d, h = Half;
			float[] P = { lo.x, lo.y, lo.z }, V = { ld.x, ld.y, ld.z }, E = { h.x, h.y, h.z }, L = new float[3];
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			int axis = -1;
			t = 0; n = Vector3.zero;
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(V[i]) < 1e-8f) { if (Math.Abs(P[i]) > E[i] + 1e-5f) return false; continue; }
				float a = (-E[i] - P[i]) / V[i], b = (E[i] - P[i]) / V[i];
				if (Math.Min(a, b) > near) { near = Math.Min(a, b); axis = i; }
				far = Math.Min(far, Math.Max(a, b));
			}
			if (axis < 0 || near > far || near < 0) return false;
			L[axis] = V[axis] > 0 ? -1 : 1;
			Vector3 local = new Vector3(L[0], L[1], L[2]);
			t = near; n = transform.rotation * local;
			return true;
		}
	}

	public class SphereCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public float radius = 0.5f;

		float WorldRadius { get { Vector3 s = transform.lossyScale; return radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z))); } }

		public override Bounds bounds { get { return new Bounds(transform.TransformPoint(center), Vector3.one * (2 * WorldRadius)); } }

		internal override bool Cast(Vector3 o, Vector3 d, out float t, out Vector3 n)
		{
			Vector3 c = transform.TransformPoint(center), oc = o - c;
			float r = WorldRadius, b = Vector3.Dot(oc, d), k = oc.sqrMagnitude - r * r, disc = b * b - k;
			t = -b - (float)Math.Sqrt(Math.Max(disc, 0));
			n = (o + d * t - c) / r;
			return k > 0 && disc >= 0 && t >= 0;
		}
	}

	public class MeshCollider : Collider
	{
		public Mesh sharedMesh;

		Mesh Shape { get { MeshFilter f; return sharedMesh ?? ((f = GetComponent<MeshFilter>()) ? f.mesh : null); } }

		Vector3[] World { get { Mesh m = Shape; return m == null ? new Vector3[0] : m.vertices.Select(transform.TransformPoint).ToArray(); } }

		public override Bounds bounds { get { Vector3[] v = World; return v.Length > 0 ? Enclose(v) : base.bounds; } }

		// Möller–Trumbore per triangle; the normal faces the ray.
		internal override bool Cast(Vector3 o, Vector3 d, out float t, out Vector3 n)
		{
			Vector3[] v = World;
			int[] tri = Shape != null ? Shape.triangles : new int[0];
			t = float.PositiveInfinity; n = Vector3.zero;
			for (int i = 0; i + 2 < tri.Length; i += 3)
			{
				Vector3 a = v[tri[i]], e1 = v[tri[i + 1]] - a, e2 = v[tri[i + 2]] - a, p = Vector3.Cross(d, e2);
				float det = Vector3.Dot(e1, p);
				if (Math.Abs(det) < 1e-9f) continue;
				Vector3 s = o - a, q = Vector3.Cross(s, e1);
				float u = Vector3.Dot(s, p) / det, w = Vector3.Dot(d, q) / det, dist = Vector3.Dot(e2, q) / det;
				// Triangles are hit from either side, whereas Unity's raycasts against mesh
				// colliders miss back faces by default.
				if (u < 0 || w < 0 || u + w > 1 || dist < 0 || dist >= t) continue;
				t = dist;
				n = Vector3.Cross(e1, e2).normalized;
				if (Vector3.Dot(n, d) > 0) n = -n;
			}
			return t < float.PositiveInfinity;
		}
	}

	public class Rigidbody : Component
	{
		public bool freezeRotation;
		/// <summary>
		/// The velocity is internal here, so scripts cannot read or set it as they can with Unity's
		/// public Rigidbody.velocity.
		/// </summary>
		internal Vector3 velocity;
	}

	public static class Physics
	{
		internal static readonly Vector3 gravity = new Vector3(0, -9.81f, 0);

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit) { return Raycast(origin, direction, out hit, Mathf.Infinity); }
		public static bool Raycast(Ray ray, out RaycastHit hit) { return Raycast(ray.origin, ray.direction, out hit, Mathf.Infinity); }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance) { return Cast(origin, direction, distance, c => true, out hit); }

		public static Collider[] OverlapSphere(Vector3 position, float radius)
		{
			return Host.LiveComponents<Collider>().Where(c => (c.ClosestPointOnBounds(position) - position).sqrMagnitude <= radius * radius).ToArray();
		}

		// The nearest hit within distance among the colliders that pass the filter.
		internal static bool Cast(Vector3 origin, Vector3 direction, float distance, Func<Collider, bool> filter, out RaycastHit hit)
		{
			Vector3 d = direction.normalized;
			hit = default(RaycastHit);
			hit.distance = float.PositiveInfinity;
			foreach (Collider c in Host.LiveComponents<Collider>().Where(filter))
			{
				float t; Vector3 n;
				if (c.Cast(origin, d, out t, out n) && t <= distance && t < hit.distance)
					hit = new RaycastHit { point = origin + d * t, normal = n, distance = t, collider = c };
			}
			return hit.collider != null;
		}
	}
}

namespace StandIn
{
	using UnityEngine;

	public static partial class Host
	{
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		static partial void ResetPhysics() { touching.Clear(); }

		static bool Within(Transform t, Transform root) { return t != null && (t == root || Within(t.parent, root)); }

		// Bodies fall; a body's collider swept along its move stops at what it meets, and both objects get OnCollisionEnter once per meeting.
		static partial void StepPhysics()
		{
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			foreach (Rigidbody body in LiveComponents<Rigidbody>())
			{
				if (body.IsGone) continue;
				// Every body falls and stops dead when its sweep meets something, with no
				// useGravity, isKinematic, mass or bounce as Unity's bodies have.
				body.velocity += Physics.gravity * Time.deltaTime;
				Vector3 move = body.velocity * Time.deltaTime, dir = move.normalized;
				Collider own = body.collider;
				RaycastHit hit;
				if (own == null || dir == Vector3.zero) { body.transform.position += move; continue; }
				Bounds b = own.bounds;
				float extent = Math.Abs(dir.x) * b.extents.x + Math.Abs(dir.y) * b.extents.y + Math.Abs(dir.z) * b.extents.z;
				// Triggers are skipped by the sweep and never get OnTriggerEnter, which Unity
				// sends when a body enters one.
				if (!Physics.Cast(b.center, dir, move.magnitude + extent, c => !c.isTrigger && !Within(c.transform, body.transform), out hit))
				{
					body.transform.position += move;
					continue;
				}
				body.transform.position += dir * Math.Max(0, hit.distance - extent);
				body.velocity = Vector3.zero;
				// Only OnCollisionEnter is sent, whereas Unity also sends OnCollisionStay while
				// the contact lasts and OnCollisionExit when it ends.
				if (now.Add((own, hit.collider)) && !touching.Contains((own, hit.collider)))
				{
					Collision collision = new Collision { contacts = new[] { new ContactPoint { point = hit.point } } };
					SendToObject(own.gameObject, "OnCollisionEnter", collision);
					SendToObject(hit.collider.gameObject, "OnCollisionEnter", collision);
				}
			}
			touching = now;
		}

		// Mouse button 0 going down: OnMouseDown to the nearest collider under Camera.main's mouse ray.
		static partial void MouseEvents()
		{
			Camera cam = Camera.main;
			RaycastHit hit;
			if (Input.GetMouseButtonDown(0) && cam && Physics.Raycast(cam.ScreenPointToRay(Input.mousePosition), out hit))
				SendToObject(hit.collider.gameObject, "OnMouseDown");
		}
	}
}
