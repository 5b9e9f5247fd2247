// Stand-in for Unity's UnityEngine.Bounds (see README).
using System;
using System.Globalization;

namespace UnityEngine
{
    // Axis-aligned box kept as center and half-size.
    public struct Bounds : IEquatable<Bounds>
    {
        /// <summary>
        /// Unity's Bounds also has Contains, Intersects, IntersectRay, Expand and ClosestPoint;
        /// this stub lacks them.
        /// </summary>
        private Vector3 m_Center;
        private Vector3 m_Extents;

        public Bounds(Vector3 center, Vector3 size)
        {
            m_Center = center;
            m_Extents = size * 0.5f;
        }

        public Vector3 center { get { return m_Center; } set { m_Center = value; } }
        public Vector3 size { get { return m_Extents * 2f; } set { m_Extents = value * 0.5f; } }
        public Vector3 extents { get { return m_Extents; } set { m_Extents = value; } }
        public Vector3 min { get { return m_Center - m_Extents; } set { SetMinMax(value, max); } }
        public Vector3 max { get { return m_Center + m_Extents; } set { SetMinMax(min, value); } }

        public void SetMinMax(Vector3 min, Vector3 max)
        {
            m_Extents = (max - min) * 0.5f;
            m_Center = min + m_Extents;
        }

        public void Encapsulate(Vector3 point)
        {
            SetMinMax(Vector3.Min(min, point), Vector3.Max(max, point));
        }

        public void Encapsulate(Bounds bounds)
        {
            Encapsulate(bounds.center - bounds.extents);
            Encapsulate(bounds.center + bounds.extents);
        }

        // Entry and exit parameters of the line origin + t*direction through the box; false when the
        // line misses the box or the box lies wholly behind the origin.
        internal static bool RaySlabs(Vector3 origin, Vector3 direction, Vector3 lo, Vector3 hi, out float tNear, out float tFar)
        {
            // RaySlabs has no public Unity counterpart. With the origin inside the box, tNear is
            // negative: origin zero, direction (1,0,0) and a box from -1 to 1 on each axis give -1
            // and 1.
            double near = double.NegativeInfinity, far = double.PositiveInfinity;
            for (int i = 0; i < 3; i++)
            {
                double o = origin[i], d = direction[i], a = lo[i], b = hi[i];
                if (Math.Abs(d) < 1e-12)
                {
                    if (o < a || o > b)
                    {
                        tNear = tFar = 0f;
                        return false;
                    }
                    continue;
                }
                double t1 = (a - o) / d, t2 = (b - o) / d;
                if (t1 > t2)
                {
                    double t = t1;
                    t1 = t2;
                    t2 = t;
                }
                if (t1 > near) near = t1;
                if (t2 < far) far = t2;
                if (near > far)
                {
                    tNear = tFar = 0f;
                    return false;
                }
            }
            tNear = (float)near;
            tFar = (float)far;
            return far >= 0;
        }

        public static bool operator ==(Bounds lhs, Bounds rhs) { return lhs.center == rhs.center && lhs.extents == rhs.extents; }
        public static bool operator !=(Bounds lhs, Bounds rhs) { return !(lhs == rhs); }

        public override bool Equals(object other) { return other is Bounds && Equals((Bounds)other); }
        public bool Equals(Bounds other) { return center.Equals(other.center) && extents.Equals(other.extents); }
        public override int GetHashCode() { return center.GetHashCode() ^ (extents.GetHashCode() << 2); }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "Center: {0}, Extents: {1}", m_Center, m_Extents);
        }
    }
}
