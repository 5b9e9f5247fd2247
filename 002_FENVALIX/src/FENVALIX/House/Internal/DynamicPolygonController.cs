/*
 * Builds an extruded wall slab on this object from a four-point outline and lets the arrow keys
 * reshape it, re-extruding on each change, while W, A, S and D move a separate hole object and
 * recompute a CSG subtraction. Start must run first: it adds the MeshFilter, MeshRenderer and
 * PrefabLightBaker that Extrude and ApplyLightmap look up, and it loads the lightmap reference
 * prefab.
 */
using UnityEngine;
using Parabox.CSG;

namespace FENVALIX.House.Internal
{
    public class DynamicPolygonController : MonoBehaviour
    {
        public Material m_Mat;
        public GameObject m_LightmapPrefab;
        public GameObject m_HoleObj;
        public GameObject m_ResultObj;

        /// <summary>
        /// Default outline is a 2 by 0.2 rectangle on the ground plane; points 1 and 2 form the +X
        /// end and points 2 and 3 the -Z side, which are the ones Update moves.
        /// </summary>
        public Vector3[] m_TopFacePoints = new Vector3[] { new Vector3(-1.0f, 0.0f, 0.1f), new Vector3(1.0f, 0.0f, 0.1f), new Vector3(1.0f, 0.0f, -0.1f), new Vector3(-1.0f, 0.0f, -0.1f) };
        float m_Height = 2.8f;
        // Start is called before the first frame update
        void Start()
        {
            // Loads from Resources and replaces any prefab set in the inspector; the loaded prefab
            // needs a MeshFilter and a PrefabLightBaker.
            m_LightmapPrefab = Resources.Load<GameObject>("Wall");
            gameObject.AddComponent<MeshFilter>();
            gameObject.AddComponent<MeshRenderer>();
            gameObject.AddComponent<PrefabLightBaker>();
            MeshRenderer meshR = gameObject.GetComponent<MeshRenderer>();
            meshR.sharedMaterial = m_Mat;
            PrefabLightBaker plb = GetComponent<PrefabLightBaker>();
            plb.Copy(m_LightmapPrefab.GetComponent<PrefabLightBaker>());
            Extrude(m_TopFacePoints);
        }

        // Update is called once per frame
        void Update()
        {
            // Only the first matching branch runs each frame, and the Ctrl combinations are tested
            // before plain Up and Down so Ctrl+Up moves the outline instead of the height. Each
            // frame a key is held moves by 0.1.
            if(Input.GetKey(KeyCode.RightArrow))
            {
                m_TopFacePoints[1].x += 0.1f;
                m_TopFacePoints[2].x += 0.1f;
                Extrude(m_TopFacePoints);
            }
            else if (Input.GetKey(KeyCode.LeftArrow))
            {
                m_TopFacePoints[1].x -= 0.1f;
                m_TopFacePoints[2].x -= 0.1f;
                Extrude(m_TopFacePoints);
            }
            else if (Input.GetKey(KeyCode.LeftControl)&&Input.GetKey(KeyCode.UpArrow))
            {
                m_TopFacePoints[2].z += 0.1f;
                m_TopFacePoints[3].z += 0.1f;
                Extrude(m_TopFacePoints);
            }
            else if (Input.GetKey(KeyCode.LeftControl) && Input.GetKey(KeyCode.DownArrow))
            {
                m_TopFacePoints[2].z -= 0.1f;
                m_TopFacePoints[3].z -= 0.1f;
                Extrude(m_TopFacePoints);
            }
            else if(Input.GetKey(KeyCode.UpArrow))
            {
                m_Height += 0.1f;
                Extrude(m_TopFacePoints);
            }
            else if (Input.GetKey(KeyCode.DownArrow))
            {
                m_Height -= 0.1f;
                Extrude(m_TopFacePoints);
            }
            else if(Input.GetKey(KeyCode.W))
            {
                m_HoleObj.transform.position += new Vector3(0, 0.1f, 0);
                Subtract(m_ResultObj, m_HoleObj);
            }
            else if (Input.GetKey(KeyCode.S))
            {
                m_HoleObj.transform.position -= new Vector3(0, 0.1f, 0);
                Subtract(m_ResultObj, m_HoleObj);
            }
            else if (Input.GetKey(KeyCode.A))
            {
                m_HoleObj.transform.position -= new Vector3(0.1f, 0, 0);
                Subtract(m_ResultObj, m_HoleObj);
            }
            else if (Input.GetKey(KeyCode.D))
            {
                m_HoleObj.transform.position += new Vector3(0.1f, 0, 0);
                Subtract(m_ResultObj, m_HoleObj);
            }

        }

        void Extrude(Vector3[] points)
        {
            // .mesh gives this object's own mesh instance, which is cleared and refilled in place;
            // the result object is then pointed at that same instance.
            Mesh newMesh = GetComponent<MeshFilter>().mesh;
            newMesh.Clear();

            Mesh lightmapMesh = m_LightmapPrefab.GetComponent<MeshFilter>().sharedMesh;
            Vector3[] test = lightmapMesh.vertices;
            DynamicPolygon.Extrude(points, m_Height, ref newMesh, lightmapMesh);
            ApplyLightmap();
            m_ResultObj.GetComponent<MeshFilter>().sharedMesh = newMesh;
        }

        void ApplyLightmap()
        {
            PrefabLightBaker plb = GetComponent<PrefabLightBaker>();
            plb.ApplyBakedLighting();
        }

        void Subtract(GameObject obj1,GameObject obj2)
        {
            // The CSG result replaces this object's mesh until the next Extrude call refills it.
            gameObject.GetComponent<MeshFilter>().sharedMesh = CSG.Subtract(obj1, obj2);
        }
    }
}
