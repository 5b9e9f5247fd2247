/*
 * Builds a flat, square line grid centred on the origin in the XZ plane. When Start runs,
 * including in edit mode, it assigns the grid to this object's renderer with gridMaterial tinted
 * by gridColor.
 */
using UnityEngine;

[RequireComponent(typeof(MeshFilter))]
[RequireComponent(typeof(MeshRenderer))]
[ExecuteInEditMode()]
public class GridView: MonoBehaviour
{
	public Material gridMaterial;
	[Tooltip("This script generates a grid mesh on load.")]
	public int lines = 10;
	public float scale = 1f;
	public Color gridColor = new Color(0.5f, 0.5f, 0.5f, 0.6f);

	void Start()
	{
		Mesh mesh = GridMesh(lines, scale);
		GetComponent<MeshFilter>().sharedMesh = mesh;
		GetComponent<MeshRenderer>().sharedMaterial = gridMaterial;
		// Setting the colour on the shared material changes it for every renderer that uses
		// gridMaterial.
		GetComponent<MeshRenderer>().sharedMaterial.color = gridColor;

		// The grid vertices are centred on the local origin, so moving the object to world zero
		// centres the grid there.
		transform.position = Vector3.zero;
	}

	Mesh GridMesh(int lineCount, float scale)
	{
		// Example: lineCount 10 and scale 1 give width 5 and 11 lines per axis running from -5 to
		// 5, which makes 44 vertices.
		float width = ((float)lineCount / 2f) * scale;
		lineCount += 1;
		Vector3[] verts = new Vector3[lineCount * 2 * 2];
		Vector3[] norm = new Vector3[verts.Length];
		Vector2[] uv = new Vector2[verts.Length];
		int[] inds = new int[verts.Length];
		int c = 0;

		for (int i = 0; i < lineCount; i++)
		{
			inds[c] = c;
			// Every tenth line, starting with the first, gets UV (1,1) and the rest get (0,0),
			// which lets the material tell them apart.
			uv[c] = (i % 10 == 0) ? Vector2.one : Vector2.zero;
			verts[c] = new Vector3((i * scale) - width, 0, -width);
			c++;

			inds[c] = c;
			uv[c] = (i % 10 == 0) ? Vector2.one : Vector2.zero;
			verts[c] = new Vector3((i * scale) - width, 0, width);
			c++;

			inds[c] = c;
			uv[c] = (i % 10 == 0) ? Vector2.one : Vector2.zero;
			verts[c] = new Vector3(-width, 0, (i * scale) - width);
			c++;

			inds[c] = c;
			uv[c] = (i % 10 == 0) ? Vector2.one : Vector2.zero;
			verts[c] = new Vector3(width, 0, (i * scale) - width);
			c++;
		}
		for (int i = 0; i < verts.Length; i++)
			norm[i] = Vector3.up;

		Mesh mesh = new Mesh();
		mesh.name = "GridMesh";
		mesh.vertices = verts;
		mesh.normals = norm;
		mesh.subMeshCount = 1;
		// With line topology each consecutive index pair forms one segment, so index i simply
		// equals vertex i.
		mesh.SetIndices(inds, MeshTopology.Lines, 0);
		mesh.uv = uv;
		return mesh;
	}
}
