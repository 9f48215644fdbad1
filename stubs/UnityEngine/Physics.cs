// Stand-in for Unity's physics (colliders, raycasts, rigid bodies, collisions): a plain stand-in, not a physics engine.
using System;
using System.Collections.Generic;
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
		public Transform transform { get { return collider != null ? collider.transform : null; } }
	}

	public struct ContactPoint { public Vector3 point; }

	public class Collision { public ContactPoint[] contacts = new ContactPoint[0]; }

	public class Collider : Component
	{
		public bool isTrigger;
		public Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
		public Vector3 ClosestPointOnBounds(Vector3 position) { return bounds.ClosestPoint(position); }
	}

	public class BoxCollider : Collider { }

	public class SphereCollider : Collider { }

	public class MeshCollider : Collider { public Mesh sharedMesh; }

	public class Rigidbody : Component { public bool freezeRotation; }

	public static class Physics
	{
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit) { hit = default(RaycastHit); return false; }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance) { hit = default(RaycastHit); return false; }
		public static bool Raycast(Ray ray, out RaycastHit hit) { hit = default(RaycastHit); return false; }
		public static Collider[] OverlapSphere(Vector3 position, float radius) { return new Collider[0]; }
	}
}
