// Stand-in for the pb_CSG plug-in's Parabox.CSG.CSG (see README). No boolean geometry: nothing in
// the app reads the result's shape (the walls are only displayed), so Subtract returns the first
// object's mesh in world space, as the real result is, without the hole.
using UnityEngine;

namespace Parabox.CSG
{
    public static class CSG
    {
        /// <summary>
        /// lhs's mesh with its vertices and normals taken to world space; rhs is not cut out.
        /// </summary>
        public static Mesh Subtract(GameObject lhs, GameObject rhs)
        {
            Mesh source = lhs.GetComponent<MeshFilter>().sharedMesh;
            Transform t = lhs.transform;
            Vector3[] vertices = source.vertices;
            for (int i = 0; i < vertices.Length; i++)
                vertices[i] = t.TransformPoint(vertices[i]);
            Vector3[] normals = source.normals;
            for (int i = 0; i < normals.Length; i++)
                normals[i] = t.TransformDirection(normals[i]);

            Mesh mesh = new Mesh();
            mesh.vertices = vertices;
            mesh.normals = normals;
            mesh.uv = source.uv;
            mesh.triangles = source.triangles;
            return mesh;
        }
    }
}
