/*
 * Extrudes a BezierSpline into a wall mesh of thickness m_Thickness and height m_Height, and
 * redraws on each OnChanged while enabled. Each draw uses the mesh of a Wall prefab loaded from
 * Resources as a template. It also makes sure this object has a PrefabLightBaker set up from the
 * prefab's own, then calls ApplyBakedLighting on it. Looped splines are extruded as a ring, and
 * open ones as a closed outline.
 */
using System.Collections.Generic;
using UnityEngine;
namespace FENVALIX.House.Internal
{
    [RequireComponent(typeof(MeshFilter))]
    [RequireComponent(typeof(MeshRenderer))]
    public class Curve3DDrawer : MonoBehaviour
    {
        public BezierSpline m_SplineCurve;

        /// <summary>
        /// Because this field is static, the prefab is loaded once and shared by every instance.
        /// </summary>
        private static GameObject lightmapPrefab;

        public float m_Thickness = 0.2f;
        public float m_Height = 2.8f;
        private void Attach()
        {
            m_SplineCurve.OnChanged += Draw;
            Draw();
        }

        private void Draw()
        {
            Mesh mesh = GetComponent<MeshFilter>().sharedMesh;
            if (mesh == null)
            {
                mesh = new Mesh();
                GetComponent<MeshFilter>().sharedMesh= mesh;
            }
            mesh.Clear();
            if (lightmapPrefab == null)
            {
                lightmapPrefab = Resources.Load<GameObject>("FENVALIX/House/Prefabs/Wall");
            }
            // The baker has to exist before ApplyLightmap, which fetches it with GetComponent.
            if (gameObject.GetComponent<PrefabLightBaker>() == null)
            {
                InitLightmap();
            }
            Mesh templateMesh = lightmapPrefab.GetComponent<MeshFilter>().sharedMesh;
            if (m_SplineCurve.Loop)
            {
                CurveConvertor.ConvertToInnerOutterPoints(m_SplineCurve, m_Thickness, out var outsidePoints, out var insidePoint, out var normals, out var uv2s);
                DynamicPolygon.ExtrudeRingWithNormals(outsidePoints.ToArray(), insidePoint.ToArray(),normals.ToArray(),(uv2s.ToArray()), m_Height,ref mesh , templateMesh , false);
            }
            else
            {
                List<Vector3> normals = new List<Vector3>();
                List<Vector2> uv2s = new List<Vector2>();
                var points = CurveConvertor.ConvertTo2DPoints(m_SplineCurve, m_Thickness, out normals, out uv2s);
                DynamicPolygon.ExtrudeWithNormals(points.ToArray(), normals.ToArray(),(uv2s.ToArray()), m_Height,ref mesh , templateMesh , false);
            }
            ApplyLightmap();
        }
        private void OnEnable()
        {
            
            Attach();
        }

        private void OnDisable()
        {
            m_SplineCurve.OnChanged -= Draw;
        }
        /// <summary>
        /// Adds the component, then calls Copy on it with the prefab's baker.
        /// </summary>
        void InitLightmap()//添加lightmapping组件
        {
            gameObject.AddComponent<PrefabLightBaker>();
            PrefabLightBaker templatePLB = lightmapPrefab.GetComponent<PrefabLightBaker>();
            PrefabLightBaker newPLB = GetComponent<PrefabLightBaker>();
            newPLB.Copy(templatePLB);
        }
        void ApplyLightmap()
        {
            PrefabLightBaker PLB = GetComponent<PrefabLightBaker>();
            PLB.ApplyBakedLighting();
        }
    }
}
