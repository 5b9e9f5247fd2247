/*
 * Keeps this object's mesh in step with a BezierSpline as a flat band m_Thickness wide. Enabling
 * the component subscribes Draw to OnChanged and draws once; disabling it unsubscribes. A looped
 * spline becomes a ring between its outer and inner offset lines, and an open one becomes a single
 * closed outline.
 */
using System.Collections.Generic;
using UnityEngine;

namespace FENVALIX.House.Internal
{
    [RequireComponent(typeof(MeshFilter))]
    public class Curve2DDrawer : MonoBehaviour
    {
        public BezierSpline m_SplineCurve;
        public float m_Thickness = 0.2f;

        private void Attach()
        {
            m_SplineCurve.OnChanged += Draw;
            Draw();
        }

        private void Draw()
        {
            // The shared mesh is cleared and reused in place; a new one is created and assigned
            // only when the filter has none.
            Mesh mesh = GetComponent<MeshFilter>().sharedMesh;
            if (mesh == null)
            {
                mesh = new Mesh();
                gameObject.GetComponent<MeshFilter>().sharedMesh = mesh;
            }
            mesh.Clear(false);
            if (m_SplineCurve.Loop)
            {
                CurveConvertor.ConvertToInnerOutterPoints(m_SplineCurve, m_Thickness, out var outsidePoints, out var insidePoint, out var normals, out var uv2s);
                DynamicSurface.GenerateRing(outsidePoints.ToArray(), insidePoint.ToArray(), Vector3.up, ref mesh);
            }
            else
            {
                List<Vector3> normals = new List<Vector3>();
                List<Vector2> uv2s = new List<Vector2>();
                var points = CurveConvertor.ConvertTo2DPoints(m_SplineCurve, m_Thickness,out normals, out uv2s);
                DynamicSurface.Generate(points.ToArray(), Vector3.up, ref mesh);
            }
        }
        private void OnEnable()
        {
            Attach();
        }

        private void OnDisable()
        {
            m_SplineCurve.OnChanged -= Draw;
        }
    }
}
