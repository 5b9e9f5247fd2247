/*
 * A single cubic Bézier whose four control points are stored in local space and mapped into world
 * space through the object's transform on every query.
 */
using UnityEngine;

namespace FENVALIX.House.Internal
{
    public class BezierCurve : MonoBehaviour
    {
        public Vector3[] points;
        public int lineStep = 10;

        public void Reset()
        {
            points = new Vector3[]
            {
            new Vector3(1f, 0f, 0f),
            new Vector3(2f, 0f, 0f),
            new Vector3(3f, 0f, 0f),
            new Vector3(4f, 0f, 0f)
            };
        }

        public Vector3 GetPoint(float t)
        {
            return transform.TransformPoint(Bezier.GetPoint(points[0], points[1], points[2], points[3], t));
        }

        /// <summary>
        /// Subtracting transform.position after TransformPoint turns the local derivative into a
        /// world vector that carries rotation and scale but not position.
        /// </summary>
        public Vector3 GetVelocity(float t)
        {
            return transform.TransformPoint(Bezier.GetFirstDerivative(points[0], points[1], points[2], points[3], t)) - transform.position;
        }

        public Vector3 GetDirection(float t)
        {
            return GetVelocity(t).normalized;
        }
    }
}
