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
        /// <summary>
        /// Unity rejects normals and uv arrays whose length differs from vertexCount; this stub
        /// keeps any length.
        /// </summary>
        public Vector3[] normals { get { return Copy(m_Normals); } set { m_Normals = Copy(value); } }
        public Vector2[] uv { get { return Copy(m_UV); } set { m_UV = Copy(value); } }
        public Vector2[] uv2 { get { return Copy(m_UV2); } set { m_UV2 = Copy(value); } }

        public int vertexCount { get { return m_Vertices.Length; } }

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
                // Unity also rejects an index count that is not a multiple of three; this stub
                // keeps it.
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

        public int[] GetIndices(int submesh) { return Copy(GetSubMesh(submesh).indices); }

        public MeshTopology GetTopology(int submesh) { return GetSubMesh(submesh).topology; }

        public void SetIndices(int[] indices, MeshTopology topology, int submesh) { SetIndices(indices, topology, submesh, true); }

        public void SetIndices(int[] indices, MeshTopology topology, int submesh, bool calculateBounds)
        {
            SubMesh s = GetSubMesh(submesh);
            // Unlike Unity, this stub keeps a Triangles index count that is not a multiple of
            // three.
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
    }
}
