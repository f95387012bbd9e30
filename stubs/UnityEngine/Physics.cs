// Stand-in for the game engine: rigid bodies and colliders. Nothing is simulated; a mesh collider answers ray tests.
namespace UnityEngine
{
	public enum RigidbodyConstraints { None = 0, FreezeAll = 126 }

	public class Rigidbody : Component
	{
		public RigidbodyConstraints constraints;
		public Vector3 velocity;
	}

	public class Collider : Component
	{
		public bool enabled = true;
		// only a mesh collider holds a shape; any other collider is never hit
		public virtual bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = default(RaycastHit);
			return false;
		}
	}

	public class MeshCollider : Collider
	{
		public Mesh sharedMesh;
		public bool convex;

		// nearest hit of the ray on the triangles of the mesh, in world space (Moller-Trumbore)
		public override bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = default(RaycastHit);
			if (!enabled || sharedMesh == null) return false;
			Vector3[] v = sharedMesh.vertices;
			int[] t = sharedMesh.triangles;
			float best = maxDistance;
			bool hit = false;
			for (int i = 0; i + 2 < t.Length; i += 3)
			{
				Vector3 a = transform.TransformPoint(v[t[i]]), e1 = transform.TransformPoint(v[t[i + 1]]) - a, e2 = transform.TransformPoint(v[t[i + 2]]) - a;
				Vector3 p = Vector3.Cross(ray.direction, e2);
				float det = Vector3.Dot(e1, p);
				if (det > -1e-7f && det < 1e-7f) continue;
				Vector3 s = ray.origin - a;
				float u = Vector3.Dot(s, p) / det;
				if (u < 0f || u > 1f) continue;
				Vector3 q = Vector3.Cross(s, e1);
				float w = Vector3.Dot(ray.direction, q) / det;
				if (w < 0f || u + w > 1f) continue;
				float d = Vector3.Dot(e2, q) / det;
				if (d < 0f || d > best) continue;
				best = d;
				hit = true;
				hitInfo.point = ray.origin + ray.direction * d;
			}
			return hit;
		}
	}
}
