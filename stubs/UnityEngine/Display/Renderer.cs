// Stand-in for Unity's UnityEngine.Renderer and MeshRenderer (see README): keeps materials and settings,
// computes world bounds from the mesh and the transform, draws nothing.
using UnityEngine.Rendering;

namespace UnityEngine
{
    public class Renderer : Component
    {
        private Material[] m_Materials = new Material[0];

        public bool enabled { get; set; } = true;
        public ShadowCastingMode shadowCastingMode { get; set; } = ShadowCastingMode.On;
        public bool receiveShadows { get; set; } = true;
        public LightProbeUsage lightProbeUsage { get; set; } = LightProbeUsage.BlendProbes;
        public ReflectionProbeUsage reflectionProbeUsage { get; set; } = ReflectionProbeUsage.BlendProbes;
        public int lightmapIndex { get; set; } = -1;
        public Vector4 lightmapScaleOffset { get; set; } = new Vector4(1f, 1f, 0f, 0f);

        public Material sharedMaterial
        {
            get { return m_Materials.Length > 0 ? m_Materials[0] : null; }
            set
            {
                Material[] copy = m_Materials.Length > 0 ? (Material[])m_Materials.Clone() : new Material[1];
                copy[0] = value;
                m_Materials = copy;
            }
        }

        public Material[] sharedMaterials
        {
            get { return (Material[])m_Materials.Clone(); }
            set { m_Materials = value == null ? new Material[0] : (Material[])value.Clone(); }
        }

        // The first read gives this renderer its own copy of the shared material.
        public Material material
        {
            get
            {
                if (m_Materials.Length == 0) return null;
                Material m = m_Materials[0];
                if (m == null || ReferenceEquals(m.instanceOwner, this)) return m;
                Material copy = Instance(m);
                Material[] list = (Material[])m_Materials.Clone();
                list[0] = copy;
                m_Materials = list;
                return copy;
            }
            set { sharedMaterial = value; }
        }

        // Own copies of all shared materials.
        public Material[] materials
        {
            get
            {
                Material[] list = (Material[])m_Materials.Clone();
                for (int i = 0; i < list.Length; i++)
                {
                    if (list[i] != null && !ReferenceEquals(list[i].instanceOwner, this)) list[i] = Instance(list[i]);
                }
                m_Materials = list;
                return (Material[])list.Clone();
            }
            set { sharedMaterials = value; }
        }

        private Material Instance(Material source)
        {
            Material copy = new Material(source);
            copy.name = source.name + " (Instance)";
            copy.instanceOwner = this;
            return copy;
        }

        // World-space box around the local bounds of the mesh this renderer draws.
        public Bounds bounds
        {
            get
            {
                Transform t = transform;
                Vector3 position = t == null ? Vector3.zero : t.position;
                MeshFilter filter = gameObject == null ? null : gameObject.GetComponent<MeshFilter>();
                Mesh mesh = filter == null ? null : filter.sharedMesh;
                if (mesh == null || t == null) return new Bounds(position, Vector3.zero);
                return TransformBounds(t.localToWorldMatrix, mesh.bounds);
            }
        }

        // Axis-aligned box around the eight corners of a local box after an affine transform.
        internal static Bounds TransformBounds(Matrix4x4 m, Bounds local)
        {
            Vector3 center = m.MultiplyPoint3x4(local.center);
            Vector3 e = local.extents;
            Vector3 extents = new Vector3(
                Mathf.Abs(m.m00) * e.x + Mathf.Abs(m.m01) * e.y + Mathf.Abs(m.m02) * e.z,
                Mathf.Abs(m.m10) * e.x + Mathf.Abs(m.m11) * e.y + Mathf.Abs(m.m12) * e.z,
                Mathf.Abs(m.m20) * e.x + Mathf.Abs(m.m21) * e.y + Mathf.Abs(m.m22) * e.z);
            return new Bounds(center, extents * 2f);
        }
    }

    public class MeshRenderer : Renderer
    {
    }
}
