/*
 * Builds Unity meshes for flat surfaces. Generate fills a single polygon, and GenerateRing fills
 * the band between an outer loop and an inner loop of points. Both flatten points into 2D by
 * projecting them onto the plane perpendicular to the surface normal, then rotating that plane to
 * face -Vector3.forward. The same 2D coordinates serve as UVs, and for Generate they also feed the
 * Triangulator. Each method overwrites the vertices, triangles and uv of the mesh it is given.
 */
using System.Collections.Generic;
using UnityEngine;

namespace FENVALIX.House
{
    public class DynamicSurface
    {
		#region Static Functions
		public static void Generate(Vector3[] points, Vector3 surfaceNormal, ref Mesh newMesh){
			List<Vector3> vertices = new List<Vector3>();
			List<int> indices = new List<int>();
			List<Vector2> uv = new List<Vector2>();
			Vector3[] projectedPoints = new Vector3[points.Length];
			Vector3 normal = surfaceNormal;
			
			for(int i = 0; i < points.Length;i++){
				projectedPoints[i] = points[i];
			}
			
			indices.AddRange( GetIndices(projectedPoints,normal,0) );
			
			uv.AddRange( GetUVs(projectedPoints,normal));
			vertices.AddRange(projectedPoints);
			
			newMesh.vertices = vertices.ToArray();
			newMesh.triangles = indices.ToArray();
			newMesh.uv = uv.ToArray();
			// Normals are derived here from the triangles, whereas GenerateRing assigns
			// surfaceNormal to every vertex directly.
			newMesh.RecalculateNormals();

		}

		public static void GenerateRing(Vector3[] outerPoints, Vector3[] innerPoints, Vector3 surfaceNormal, ref Mesh newMesh){
			List<Vector3> vertices = new List<Vector3>();
			List<int> indices = new List<int>();
			List<Vector3> normal = new List<Vector3>();
			List<Vector2> uv = new List<Vector2>();
	
			int startOuterNumber = 0;
			// Vertices are interleaved as outer/inner pairs, with outer at even indices and inner
			// at odd ones. The loop runs for the longer array. Once one side runs out, its index
			// is held back and points are taken by startOuterNumber, which both branches advance.
			for(int o =0, i = 0; o < outerPoints.Length || i < innerPoints.Length; o++, i++){

				if(o == outerPoints.Length){
					--o;
					vertices.Add( outerPoints[startOuterNumber++]);
				}
				else{
					vertices.Add( outerPoints[o]);
				}
				normal.Add(surfaceNormal);

				if(i == innerPoints.Length){
					--i;
					vertices.Add( innerPoints[startOuterNumber++]);
				}
				else{
					vertices.Add( innerPoints[i]);
				}
				normal.Add(surfaceNormal);
				
			}

			// Each step joins pair i with the next pair as a quad of two triangles. The last pair
			// wraps back to vertices 0 and 1, closing the ring with the same winding.
			for (int i = 0; i < vertices.Count; i+=2)
			{
				// Example: three pairs (6 vertices) give (0,3,1) and (2,3,0), then (2,5,3) and
				// (4,5,2), then the wrap (4,1,5) and (0,1,4).
				if (i == vertices.Count-2)
				{
					indices.Add( i );
					indices.Add( 1 );
					indices.Add( i+1 );
					indices.Add( 0 );
					indices.Add( 1 );
					indices.Add( i );
				}
				else
				{
					indices.Add( i );
					indices.Add( i+3 );
					indices.Add( i+1 );
					indices.Add( i+2 );
					indices.Add( i+3 );
					indices.Add( i );
				}
			}

			uv.AddRange( GetUVs(vertices.ToArray(),surfaceNormal));
			newMesh.vertices = vertices.ToArray();
			newMesh.triangles = indices.ToArray();
			newMesh.uv = uv.ToArray();
			newMesh.normals = normal.ToArray();
		}
		#endregion	

		#region Private Functions
		private static int[] GetIndices(Vector3[] points, Vector3 normal, int startIndex){
			Triangulator tr = new Triangulator(Get2DPoints(points,normal).ToArray());
			int[] indices = tr.Triangulate();
			for (int i = 0; i < indices.Length; i++) {
				// Offsets indices for vertices that start later in a shared array; Generate passes
				// 0, which leaves them unchanged.
				indices[i] += startIndex;
			}
			return indices;	
		}

		private static Vector2[] GetUVs(Vector3[] points, Vector3 normal){
			return Get2DPoints(points,normal).ToArray();
		}

		private static List<Vector2> Get2DPoints(Vector3[] points, Vector3 normal){
			//decide normals and make all the points projections on the plane defined by those two normals
			if(points.Length < 1)
				return new List<Vector2>();
		
			Vector3 surfaceNormal = normal.normalized;
			
			// Example: a normal of -Vector3.forward gives the identity rotation, so point (x, y,
			// z) projects to (x, y, 0) and maps to (x, y).
			Quaternion rot = Quaternion.FromToRotation(surfaceNormal, -Vector3.forward);

			List<Vector2> points2d = new List<Vector2>();

			for (int i = 0; i < points.Length; i++)
			{
				Vector3 point = Vector3.ProjectOnPlane(points[i], surfaceNormal);
				Vector3 point2d = rot * point;
				points2d.Add(new Vector2(point2d.x, point2d.y));
			}
			
			return points2d;
		}
		#endregion
    }
}
