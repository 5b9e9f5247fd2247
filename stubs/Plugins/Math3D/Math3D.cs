// Stand-in for the community script Math3D (3D line helpers, see README).
using UnityEngine;

public class Math3D
{
    /// <summary>
    /// Where the two lines (point and direction each) meet. False, with a zero point, when they
    /// are parallel or do not lie in one plane.
    /// </summary>
    public static bool LineLineIntersection(out Vector3 intersection, Vector3 linePoint1, Vector3 lineVec1, Vector3 linePoint2, Vector3 lineVec2)
    {
        Vector3 between = linePoint2 - linePoint1;
        Vector3 cross12 = Vector3.Cross(lineVec1, lineVec2);
        float planar = Vector3.Dot(between, cross12);
        if (cross12.sqrMagnitude < 1e-8f || Mathf.Abs(planar) > 1e-4f * cross12.magnitude * between.magnitude + 1e-6f)
        {
            intersection = Vector3.zero;
            return false;
        }
        float s = Vector3.Dot(Vector3.Cross(between, lineVec2), cross12) / cross12.sqrMagnitude;
        intersection = linePoint1 + lineVec1 * s;
        return true;
    }
}
