/*
 * Evaluates quadratic and cubic Bézier curves and their first derivatives from raw control points,
 * and splits a cubic at a parameter. BezierCurve and BezierSpline call these with local-space
 * points and convert the results to world space themselves.
 */
using System.Collections.Generic;
using System.Security.Cryptography;
using UnityEngine;

namespace FENVALIX.House.Internal
{
    public static class Bezier
    {
        public static Vector3 GetPoint(Vector3 p0, Vector3 p1, Vector3 p2, float t)
        {
            t = Mathf.Clamp01(t);
            float oneMinusT = 1f - t;
            return oneMinusT * oneMinusT * p0 + 2f * oneMinusT * t * p1 + t * t * p2;
        }
        /// <summary>
        /// The quadratic tangent is 2(1-t)(p1-p0) + 2t(p2-p1); here t is used as given, without
        /// clamping.
        /// </summary>
        public static Vector3 GetFirstDerivative(Vector3 p0, Vector3 p1, Vector3 p2, float t)
        {
            return 2f * (1f - t) * (p1 - p0) + 2f * t * (p2 - p1);
        }

        public static Vector3 GetPoint(Vector3 p0, Vector3 p1, Vector3 p2, Vector3 p3, float t)
        {
            t = Mathf.Clamp01(t);
            float oneMinusT = 1f - t;
            return oneMinusT * oneMinusT * oneMinusT * p0 +
                3f * oneMinusT * oneMinusT * t * p1 +
                3f * oneMinusT * t * t * p2 +
                t * t * t * p3;
        }

        public static Vector3 GetFirstDerivative(Vector3 p0, Vector3 p1, Vector3 p2, Vector3 p3, float t)
        {
            t = Mathf.Clamp01(t);
            float oneMinusT = 1f - t;
            return
                3f * oneMinusT * oneMinusT * (p1 - p0) +
                6f * oneMinusT * t * (p2 - p1) +
                3f * t * t * (p3 - p2);
        }

        /// <summary>
        /// De Casteljau subdivision: the first four entries are the control points of the part from
        /// 0 to t, and the last four, sharing d, are those of the part from t to 1. With x values
        /// 0, 1, 2, 3 and t = 0.5 this gives a=0.5, b=1.5, c=2.5, a1=1, b1=2 and d=1.5.
        /// </summary>
        public static List<Vector3> AddPoints(Vector3 p0, Vector3 p1, Vector3 p2, Vector3 p3, float t)
        {
            t = Mathf.Clamp01(t);
            float oneMinusT = 1f - t;
            Vector3 a = p0 * oneMinusT + p1 * t;
            Vector3 b = p1 * oneMinusT + p2 * t;
            Vector3 c = p2 * oneMinusT + p3 * t;
            Vector3 a1 = a * oneMinusT + b * t;
            Vector3 b1 = b * oneMinusT + c * t;
            Vector3 d = a1 * oneMinusT + b1 * t;
            return new List<Vector3>() { p0, a, a1, d, b1, c, p3 };
        }
    }
}
