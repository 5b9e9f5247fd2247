using UnityEngine;

namespace FENVALIX.House
{
    /// <summary>
    /// Plan geometry: polygon areas and parallel tests.
    /// </summary>
    public static class Math2D
    {
        /// <summary>
        /// Signed shoelace area; counter-clockwise outlines give a positive value.
        /// </summary>
        public static float CalculatePolygonArea(Vector2[] points)
        {
            float area = 0f;
            for (int i = 0, j = points.Length - 1; i < points.Length; j = i++)
            {
                area += points[j].x * points[i].y - points[i].x * points[j].y;
            }
            return area * 0.5f;
        }

        /// <summary>
        /// Area of the outline seen from above (x and z), whatever its winding.
        /// </summary>
        public static float CalculatePolygonArea(Vector3[] points)
        {
            Vector2[] plan = new Vector2[points.Length];
            for (int i = 0; i < points.Length; i++)
            {
                plan[i] = HouseMath.ToVectorXZ(points[i]);
            }
            return Mathf.Abs(CalculatePolygonArea(plan));
        }

        /// <summary>
        /// True when the two directions lie on one line, pointing the same way or opposite ways,
        /// within about half a degree.
        /// </summary>
        public static bool IsParallel(Vector2 a, Vector2 b)
        {
            float cross = a.x * b.y - a.y * b.x;
            return Mathf.Abs(cross) <= 0.01f * a.magnitude * b.magnitude;
        }

        /// <summary>
        /// True when the angle between the two lines is at most angleTolerance degrees, whichever
        /// way each points.
        /// </summary>
        public static bool IsParallel3D(Vector3 a, Vector3 b, float angleTolerance)
        {
            float angle = Vector3.Angle(a, b);
            return angle <= angleTolerance || angle >= 180f - angleTolerance;
        }
    }
}
