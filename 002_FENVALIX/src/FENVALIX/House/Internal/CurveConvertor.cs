/*
 * Turns a BezierSpline into offset point lines for the mesh drawers. ConvertTo2D samples the
 * spline at m_StepPerCurve × CurveCount + 1 evenly spaced parameters. At each sample it offsets
 * the world position by half the thickness along a horizontal normal on both sides, and records
 * the normal and a second UV running from 1 down to 0. ConvertToInnerOutterPoints returns the two
 * lines unchanged for ring meshes, while ConvertTo2DPoints joins them into one closed outline.
 */
using System.Collections.Generic;
using UnityEngine;

namespace FENVALIX.House.Internal
{
    public class CurveConvertor
    {
        /// <summary>
        /// The outline runs forward along the outer line, then back along the inner one. Normals
        /// and UVs are reversed the same way, so each point keeps its own entry; with 21 samples
        /// every list holds 42 entries.
        /// </summary>
        public static List<Vector3> ConvertTo2DPoints(BezierSpline splineCurve, float thickness,out List<Vector3> normals , out List<Vector2> uv2s)
        {
            Vector3 dir1 = splineCurve.GetDirection(0);
            Vector3 normal1 = GetNormalFromDir(dir1);
            Vector3 dir2 = splineCurve.GetDirection(1);
            Vector3 normal2 = GetNormalFromDir(dir2);

            ConvertTo2D(splineCurve, thickness,normal1, normal2,out var outsidePoints, out var insidePoint, out var nml, out var uv2);
            normals = new List<Vector3>();
            normals.AddRange(nml);
            nml.Reverse();
            normals.AddRange(nml);

            uv2s = new List<Vector2>();
            uv2s.AddRange(uv2);
            uv2.Reverse();
            uv2s.AddRange(uv2);
            List<Vector3> points = new List<Vector3>();
            points.AddRange(outsidePoints);
            insidePoint.Reverse();
            points.AddRange(insidePoint);
            return points;
        }
        public static void ConvertToInnerOutterPoints(BezierSpline splineCurve, float thickness, out List<Vector3> outterPoints, out List<Vector3> innterPoints, out List<Vector3> normals, out List<Vector2> uv2s)
        {
            Vector3 dir1 = splineCurve.GetDirection(0);
            Vector3 normal1 = GetNormalFromDir(dir1);
            Vector3 dir2 = splineCurve.GetDirection(1);
            Vector3 normal2 = GetNormalFromDir(dir2);

            ConvertTo2D(splineCurve, thickness, normal1, normal2, out outterPoints, out innterPoints, out var nml, out var uv2);
            normals = new List<Vector3>();
            normals.AddRange(nml);

            uv2s = new List<Vector2>();
            uv2s.AddRange(uv2);
        }
        private static void ConvertTo2D(BezierSpline splineCurve, float thickness ,Vector3 startNormal,Vector3 endNormal, out List<Vector3> outterPoints, out List<Vector3> innerPoints, out List<Vector3> normals , out List<Vector2> uv2s)
        {
            outterPoints = new List<Vector3>();
            innerPoints = new List<Vector3>();
            normals = new List<Vector3>();
            uv2s = new List<Vector2>();
            float halfThickness = thickness * 0.5f;
            // With 10 steps per curve and two curves this takes 21 samples, from t = 0 to t = 1.
            int maxStepCount = splineCurve.m_StepPerCurve * splineCurve.CurveCount;
            for (int i = 0; i <= maxStepCount; i++)
            {
                float t = (float)i / maxStepCount;
                Vector3 normal = GetNormalFromDir(splineCurve.GetDirection(t));
                normals.Add(normal);
                uv2s.Add(new Vector2(1 - t, 0));
                outterPoints.Add(GetOutterPoint(splineCurve.GetPoint(t), normal, halfThickness));
                innerPoints.Add(GetInnerPoints(splineCurve.GetPoint(t), normal,halfThickness));
            }
        }
        /// <summary>
        /// Cross(dir, dir + up) equals Cross(dir, up), which is horizontal and perpendicular to
        /// dir: dir (1,0,0) gives (0,0,1). A vertical dir gives a zero vector.
        /// </summary>
        private static Vector3 GetNormalFromDir(Vector3 dir)
        {
            Vector3 tmp = dir + new Vector3(0, 1, 0);
            return (Vector3.Cross(dir, tmp)).normalized;
        }
        private static Vector3 GetOutterPoint(Vector3 point , Vector3 normal,float halfThickness)
        {
            return point + normal * halfThickness;
        }
        private static Vector3 GetInnerPoints(Vector3 point , Vector3 normal,float halfThickness)
        {
            return point - normal * halfThickness;
        }
    }
}
