// Stand-in for Unity's UnityEngine.Collider, BoxCollider and MeshCollider (see README): shapes that rays
// can hit (see Physics); no simulation.
namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }

        // World-space axis-aligned box around the shape.
        public virtual Bounds bounds { get { return new Bounds(transform == null ? Vector3.zero : transform.position, Vector3.zero); } }

        // Hit of this collider alone, ignoring its layer and whether it is enabled.
        public bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            if (ray.direction == Vector3.zero || transform == null) return false;
            float distance;
            Vector3 normal;
            int triangle;
            if (!RaycastShape(ray, out distance, out normal, out triangle) || distance > maxDistance) return false;
            hitInfo = new RaycastHit(this, ray.GetPoint(distance), normal, distance, triangle);
            return true;
        }

        // First entry of the ray into the shape, distance along the (unit) ray direction.
        internal virtual bool RaycastShape(Ray ray, out float distance, out Vector3 normal, out int triangleIndex)
        {
            distance = 0f;
            normal = Vector3.zero;
            triangleIndex = -1;
            return false;
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; } = Vector3.zero;
        public Vector3 size { get; set; } = Vector3.one;

        public override Bounds bounds
        {
            get
            {
                if (transform == null) return new Bounds(center, size);
                return Renderer.TransformBounds(transform.localToWorldMatrix, new Bounds(center, Abs(size)));
            }
        }

        private static Vector3 Abs(Vector3 v) { return new Vector3(Mathf.Abs(v.x), Mathf.Abs(v.y), Mathf.Abs(v.z)); }

        // Slab test in the box's own space; a ray starting inside the box does not hit it.
        internal override bool RaycastShape(Ray ray, out float distance, out Vector3 normal, out int triangleIndex)
        {
            distance = 0f;
            normal = Vector3.zero;
            triangleIndex = -1;
            Matrix4x4 toWorld = transform.localToWorldMatrix;
            Matrix4x4 toLocal = toWorld.inverse;
            if (toLocal == Matrix4x4.zero) return false;
            Vector3 origin = toLocal.MultiplyPoint3x4(ray.origin);
            Vector3 direction = toLocal.MultiplyVector(ray.direction);   // not unit: t stays a world distance
            Vector3 half = Abs(size) * 0.5f;
            float tNear, tFar;
            if (!Bounds.RaySlabs(origin, direction, center - half, center + half, out tNear, out tFar)) return false;
            if (tNear < 0f) return false;
            Vector3 p = origin + direction * tNear;
            int axis = 0;
            float best = -1f;
            for (int i = 0; i < 3; i++)
            {
                if (half[i] <= 0f) continue;
                float d = Mathf.Abs((p[i] - center[i]) / half[i]);
                if (d > best)
                {
                    best = d;
                    axis = i;
                }
            }
            Vector3 local = Vector3.zero;
            local[axis] = p[axis] >= center[axis] ? 1f : -1f;
            normal = toLocal.transpose.MultiplyVector(local).normalized;
            distance = tNear;
            return true;
        }
    }

    public class MeshCollider : Collider
    {
        public Mesh sharedMesh { get; set; }

        public override Bounds bounds
        {
            get
            {
                if (sharedMesh == null || transform == null) return base.bounds;
                return Renderer.TransformBounds(transform.localToWorldMatrix, sharedMesh.bounds);
            }
        }

        // Ray against each triangle of the mesh in world space; only front faces (clockwise seen from
        // the ray) are hit unless Physics.queriesHitBackfaces is set.
        internal override bool RaycastShape(Ray ray, out float distance, out Vector3 normal, out int triangleIndex)
        {
            distance = 0f;
            normal = Vector3.zero;
            triangleIndex = -1;
            if (sharedMesh == null) return false;
            Matrix4x4 toWorld = transform.localToWorldMatrix;
            // The mesh is read on every cast, so later mesh edits count at once; Unity keeps the
            // shape from when sharedMesh was set.
            Vector3[] v = sharedMesh.vertices;
            for (int i = 0; i < v.Length; i++) v[i] = toWorld.MultiplyPoint3x4(v[i]);
            int[] tris = sharedMesh.triangles;
            float best = float.PositiveInfinity;
            for (int t = 0; t + 2 < tris.Length; t += 3)
            {
                Vector3 a = v[tris[t]], b = v[tris[t + 1]], c = v[tris[t + 2]];
                float d;
                Vector3 n;
                if (RayTriangle(ray, a, b, c, out d, out n) && d < best)
                {
                    best = d;
                    normal = n;
                    triangleIndex = t / 3;
                }
            }
            if (triangleIndex < 0) return false;
            distance = best;
            return true;
        }

        // Moller-Trumbore intersection; n is the face normal Cross(b - a, c - a), normalized.
        private static bool RayTriangle(Ray ray, Vector3 a, Vector3 b, Vector3 c, out float distance, out Vector3 n)
        {
            distance = 0f;
            Vector3 e1 = b - a, e2 = c - a;
            n = Vector3.Cross(e1, e2).normalized;
            if (n == Vector3.zero) return false;
            if (!Physics.queriesHitBackfaces && Vector3.Dot(ray.direction, n) >= 0f) return false;
            Vector3 p = Vector3.Cross(ray.direction, e2);
            double det = Vector3.Dot(e1, p);
            if (System.Math.Abs(det) < 1e-12) return false;
            double inv = 1.0 / det;
            Vector3 s = ray.origin - a;
            double u = Vector3.Dot(s, p) * inv;
            if (u < 0.0 || u > 1.0) return false;
            Vector3 q = Vector3.Cross(s, e1);
            double w = Vector3.Dot(ray.direction, q) * inv;
            if (w < 0.0 || u + w > 1.0) return false;
            double t = Vector3.Dot(e2, q) * inv;
            if (t < 0.0) return false;
            distance = (float)t;
            if (Vector3.Dot(ray.direction, n) > 0f) n = -n;
            return true;
        }
    }
}
