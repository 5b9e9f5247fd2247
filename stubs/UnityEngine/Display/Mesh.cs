// Stand-in for Unity's UnityEngine.Mesh (see README): keeps the geometry, computes bounds, normals and tangents.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Mesh : Object
    {
        private class SubMesh
        {
            public int[] indices = new int[0];
            public MeshTopology topology = MeshTopology.Triangles;
        }

        private Vector3[] m_Vertices = new Vector3[0];
        private Vector3[] m_Normals = new Vector3[0];
        private Vector4[] m_Tangents = new Vector4[0];
        private Vector2[] m_UV = new Vector2[0];
        private Vector2[] m_UV2 = new Vector2[0];
        private Vector2[] m_UV3 = new Vector2[0];
        private Vector2[] m_UV4 = new Vector2[0];
        private Color[] m_Colors = new Color[0];
        private List<SubMesh> m_SubMeshes = new List<SubMesh> { new SubMesh() };
        private Bounds m_Bounds;

        // The MeshFilter that made this mesh as its own copy (MeshFilter.mesh), if any.
        [NonSerialized] internal MeshFilter instanceOwner;

        public Mesh()
        {
        }

        private static T[] Copy<T>(T[] source)
        {
            if (source == null) return new T[0];
            return (T[])source.Clone();
        }

        // Arrays are copied in and out, as in Unity: changing a returned array does not change the mesh.
        public Vector3[] vertices { get { return Copy(m_Vertices); } set { SetVertexArray(Copy(value)); } }
        public Vector3[] normals { get { return Copy(m_Normals); } set { m_Normals = Copy(value); } }
        public Vector4[] tangents { get { return Copy(m_Tangents); } set { m_Tangents = Copy(value); } }
        public Vector2[] uv { get { return Copy(m_UV); } set { m_UV = Copy(value); } }
        public Vector2[] uv2 { get { return Copy(m_UV2); } set { m_UV2 = Copy(value); } }
        public Vector2[] uv3 { get { return Copy(m_UV3); } set { m_UV3 = Copy(value); } }
        public Vector2[] uv4 { get { return Copy(m_UV4); } set { m_UV4 = Copy(value); } }
        public Color[] colors { get { return Copy(m_Colors); } set { m_Colors = Copy(value); } }

        public Color32[] colors32
        {
            get
            {
                Color32[] result = new Color32[m_Colors.Length];
                for (int i = 0; i < result.Length; i++) result[i] = m_Colors[i];
                return result;
            }
            set
            {
                Color[] result = new Color[value == null ? 0 : value.Length];
                for (int i = 0; i < result.Length; i++) result[i] = value[i];
                m_Colors = result;
            }
        }

        public int vertexCount { get { return m_Vertices.Length; } }

        public void SetVertices(List<Vector3> inVertices) { SetVertexArray(inVertices.ToArray()); }

        // Unity logs and keeps the old vertices when the indices point past the new ones.
        private void SetVertexArray(Vector3[] newVertices)
        {
            foreach (SubMesh s in m_SubMeshes)
            {
                foreach (int i in s.indices)
                {
                    if (i >= newVertices.Length)
                    {
                        Debug.LogError("Mesh.vertices is too small. The supplied vertex array has less vertices than are referenced by the triangles array.");
                        return;
                    }
                }
            }
            m_Vertices = newVertices;
        }
        public void SetNormals(List<Vector3> inNormals) { m_Normals = inNormals.ToArray(); }
        public void SetColors(List<Color> inColors) { m_Colors = inColors.ToArray(); }

        public void SetUVs(int channel, List<Vector2> uvs)
        {
            switch (channel)
            {
                case 0: m_UV = uvs.ToArray(); break;
                case 1: m_UV2 = uvs.ToArray(); break;
                case 2: m_UV3 = uvs.ToArray(); break;
                case 3: m_UV4 = uvs.ToArray(); break;
                default: throw new ArgumentException("Invalid UV channel " + channel);
            }
        }

        public void GetVertices(List<Vector3> vertices) { vertices.Clear(); vertices.AddRange(m_Vertices); }

        // Triangle indices of every triangle submesh, one after the other.
        public int[] triangles
        {
            get
            {
                List<int> all = new List<int>();
                foreach (SubMesh s in m_SubMeshes)
                    if (s.topology == MeshTopology.Triangles) all.AddRange(s.indices);
                return all.ToArray();
            }
            set
            {
                int[] indices = Copy(value);
                if (!IndicesInRange(indices)) return;
                m_SubMeshes = new List<SubMesh> { new SubMesh { indices = indices } };
                RecalculateBounds();
            }
        }

        public int subMeshCount
        {
            get { return m_SubMeshes.Count; }
            set
            {
                if (value < 0) throw new ArgumentException("subMeshCount can't be negative");
                while (m_SubMeshes.Count > value) m_SubMeshes.RemoveAt(m_SubMeshes.Count - 1);
                while (m_SubMeshes.Count < value) m_SubMeshes.Add(new SubMesh());
            }
        }

        private SubMesh GetSubMesh(int submesh)
        {
            if (submesh < 0 || submesh >= m_SubMeshes.Count)
                throw new IndexOutOfRangeException("Failed getting triangles. Submesh index is out of bounds.");
            return m_SubMeshes[submesh];
        }

        public int[] GetTriangles(int submesh)
        {
            SubMesh s = GetSubMesh(submesh);
            return s.topology == MeshTopology.Triangles ? Copy(s.indices) : new int[0];
        }

        public void SetTriangles(int[] triangles, int submesh) { SetTriangles(triangles, submesh, true); }

        public void SetTriangles(int[] triangles, int submesh, bool calculateBounds)
        {
            SetIndices(triangles, MeshTopology.Triangles, submesh, calculateBounds);
        }

        public void SetTriangles(List<int> triangles, int submesh) { SetTriangles(triangles.ToArray(), submesh, true); }

        public int[] GetIndices(int submesh) { return Copy(GetSubMesh(submesh).indices); }

        public MeshTopology GetTopology(int submesh) { return GetSubMesh(submesh).topology; }

        public void SetIndices(int[] indices, MeshTopology topology, int submesh) { SetIndices(indices, topology, submesh, true); }

        public void SetIndices(int[] indices, MeshTopology topology, int submesh, bool calculateBounds)
        {
            SubMesh s = GetSubMesh(submesh);
            if (!IndicesInRange(indices)) return;
            s.indices = Copy(indices);
            s.topology = topology;
            if (calculateBounds) RecalculateBounds();
        }

        // Unity logs and keeps the old indices when one points past the vertices.
        private bool IndicesInRange(int[] indices)
        {
            foreach (int i in indices)
            {
                if (i < 0 || i >= m_Vertices.Length)
                {
                    Debug.LogError("Failed setting triangles. Some indices are referencing out of bounds vertices. IndexCount: "
                        + indices.Length + ", VertexCount: " + m_Vertices.Length);
                    return false;
                }
            }
            return true;
        }

        public Bounds bounds { get { return m_Bounds; } set { m_Bounds = value; } }

        // Bounding box of all vertices.
        public void RecalculateBounds()
        {
            if (m_Vertices.Length == 0)
            {
                m_Bounds = new Bounds(Vector3.zero, Vector3.zero);
                return;
            }
            Vector3 min = m_Vertices[0], max = m_Vertices[0];
            for (int i = 1; i < m_Vertices.Length; i++)
            {
                min = Vector3.Min(min, m_Vertices[i]);
                max = Vector3.Max(max, m_Vertices[i]);
            }
            Bounds b = new Bounds();
            b.SetMinMax(min, max);
            m_Bounds = b;
        }

        // Each vertex normal is the normalized sum of the (area-weighted) normals of the triangles that use it.
        public void RecalculateNormals()
        {
            Vector3[] sum = new Vector3[m_Vertices.Length];
            foreach (SubMesh s in m_SubMeshes)
            {
                if (s.topology != MeshTopology.Triangles) continue;
                for (int t = 0; t + 2 < s.indices.Length; t += 3)
                {
                    int a = s.indices[t], b = s.indices[t + 1], c = s.indices[t + 2];
                    Vector3 n = Vector3.Cross(m_Vertices[b] - m_Vertices[a], m_Vertices[c] - m_Vertices[a]);
                    sum[a] += n;
                    sum[b] += n;
                    sum[c] += n;
                }
            }
            for (int i = 0; i < sum.Length; i++) sum[i] = sum[i].normalized;
            m_Normals = sum;
        }

        // Tangents along the direction of increasing u, with w giving the handedness of the binormal.
        public void RecalculateTangents()
        {
            int n = m_Vertices.Length;
            Vector3[] tan = new Vector3[n];
            Vector3[] bitan = new Vector3[n];
            bool hasUV = m_UV.Length == n;
            if (hasUV)
            {
                foreach (SubMesh s in m_SubMeshes)
                {
                    if (s.topology != MeshTopology.Triangles) continue;
                    for (int t = 0; t + 2 < s.indices.Length; t += 3)
                    {
                        int a = s.indices[t], b = s.indices[t + 1], c = s.indices[t + 2];
                        Vector3 e1 = m_Vertices[b] - m_Vertices[a], e2 = m_Vertices[c] - m_Vertices[a];
                        Vector2 d1 = m_UV[b] - m_UV[a], d2 = m_UV[c] - m_UV[a];
                        float det = d1.x * d2.y - d2.x * d1.y;
                        if (Math.Abs(det) < 1e-12f) continue;
                        float r = 1f / det;
                        Vector3 sdir = (e1 * d2.y - e2 * d1.y) * r;
                        Vector3 tdir = (e2 * d1.x - e1 * d2.x) * r;
                        tan[a] += sdir; tan[b] += sdir; tan[c] += sdir;
                        bitan[a] += tdir; bitan[b] += tdir; bitan[c] += tdir;
                    }
                }
            }
            Vector4[] result = new Vector4[n];
            for (int i = 0; i < n; i++)
            {
                Vector3 normal = i < m_Normals.Length ? m_Normals[i] : Vector3.zero;
                Vector3 t = tan[i] - normal * Vector3.Dot(normal, tan[i]);
                t = t.normalized;
                if (t == Vector3.zero) t = Vector3.right;
                float w = Vector3.Dot(Vector3.Cross(normal, t), bitan[i]) < 0f ? -1f : 1f;
                result[i] = new Vector4(t.x, t.y, t.z, w);
            }
            m_Tangents = result;
        }

        public void Clear() { Clear(true); }

        // Removes all vertex data and indices.
        public void Clear(bool keepVertexLayout)
        {
            m_Vertices = new Vector3[0];
            m_Normals = new Vector3[0];
            m_Tangents = new Vector4[0];
            m_UV = new Vector2[0];
            m_UV2 = new Vector2[0];
            m_UV3 = new Vector2[0];
            m_UV4 = new Vector2[0];
            m_Colors = new Color[0];
            m_SubMeshes = new List<SubMesh> { new SubMesh() };
            m_Bounds = new Bounds();
        }

        public void MarkDynamic()
        {
        }

        public void UploadMeshData(bool markNoLongerReadable)
        {
        }

        public bool isReadable { get { return true; } }

        // A copy of everything, as Object.Instantiate(mesh) or MeshFilter.mesh make.
        internal Mesh Duplicate(string newName)
        {
            Mesh m = new Mesh();
            m.name = newName;
            m.m_Vertices = Copy(m_Vertices);
            m.m_Normals = Copy(m_Normals);
            m.m_Tangents = Copy(m_Tangents);
            m.m_UV = Copy(m_UV);
            m.m_UV2 = Copy(m_UV2);
            m.m_UV3 = Copy(m_UV3);
            m.m_UV4 = Copy(m_UV4);
            m.m_Colors = Copy(m_Colors);
            m.m_SubMeshes = new List<SubMesh>();
            foreach (SubMesh s in m_SubMeshes) m.m_SubMeshes.Add(new SubMesh { indices = Copy(s.indices), topology = s.topology });
            m.m_Bounds = m_Bounds;
            return m;
        }

        // Unit cube centred on the origin, 24 vertices (4 per face) so each face has its own normals and uvs.
        internal static Mesh CreateCube()
        {
            Vector3[] dirs = { Vector3.right, Vector3.left, Vector3.up, Vector3.down, Vector3.forward, Vector3.back };
            List<Vector3> v = new List<Vector3>();
            List<Vector3> n = new List<Vector3>();
            List<Vector2> uv = new List<Vector2>();
            List<int> tris = new List<int>();
            foreach (Vector3 d in dirs)
            {
                Vector3 up = Math.Abs(d.y) > 0.5f ? Vector3.forward : Vector3.up;
                Vector3 side = Vector3.Cross(up, d);
                Vector3 c = d * 0.5f;
                int start = v.Count;
                v.Add(c - side * 0.5f - up * 0.5f);
                v.Add(c - side * 0.5f + up * 0.5f);
                v.Add(c + side * 0.5f + up * 0.5f);
                v.Add(c + side * 0.5f - up * 0.5f);
                for (int i = 0; i < 4; i++) n.Add(d);
                uv.Add(new Vector2(0f, 0f));
                uv.Add(new Vector2(0f, 1f));
                uv.Add(new Vector2(1f, 1f));
                uv.Add(new Vector2(1f, 0f));
                // Clockwise seen from outside, so the face's front points along d.
                tris.AddRange(new[] { start, start + 2, start + 1, start, start + 3, start + 2 });
            }
            Mesh m = new Mesh();
            m.name = "Cube";
            m.m_Vertices = v.ToArray();
            m.m_Normals = n.ToArray();
            m.m_UV = uv.ToArray();
            m.triangles = tris.ToArray();
            return m;
        }
    }
}
