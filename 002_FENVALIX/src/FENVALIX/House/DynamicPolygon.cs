/*
 * Builds prism meshes by lifting a flat outline straight up by a height, with a top cap, a
 * reversed bottom cap and one quad per edge, and writes them into a Mesh the caller passes in.
 * Each public extrude method fills parallel lists face by face: vertices, triangle indices, UVs,
 * optional lightmap UV2s and normals. It offsets each face's indices by the vertex count gathered
 * so far, then assigns all the lists at once. Caps are triangulated and UV-mapped by projecting
 * their points onto a plane along the face normal. Lightmap UV2s are copied from fixed four-entry
 * face slots in the uv2 array of a reference lightmap mesh. The ring variant uses the output mesh
 * as scratch space for DynamicSurface.GenerateRing before the final assignment.
 */
using System.Collections.Generic;
using UnityEngine;

namespace FENVALIX.House
{
    public class DynamicPolygon
    {
        /// <summary>
        /// Lightmap face slot used for every side wall, and as the fallback when a requested slot
        /// lies past the end of the reference uv2 array; slot 2 covers uv2 entries 8 to 11.
        /// </summary>
        private static int DEFAULT_LIGHTMAP_FACE_INDEX = 2;
        /// <summary>
        /// Output has n top vertices, n bottom vertices and four per side wall, so a 4-point
        /// outline gives 24 vertices. Walls don't share corners, which keeps each wall flat-shaded.
        /// The outline is closed, with the last point joined back to the first. The top cap takes
        /// lightmap slot 0 and the bottom cap slot 1.
        /// </summary>
        public static void Extrude(Vector3[] points, float height, ref Mesh newMesh, Mesh lightmapMesh,bool loop = false)
        {
            List<Vector3> vertices = new List<Vector3>();
            List<int> triangles = new List<int>();
            List<Vector2> uvs = new List<Vector2>();
            List<Vector2> uvsLightmap = new List<Vector2>();
            List<Vector3> normals = new List<Vector3>();

            int faceIndex = 0;
            //Draw the top face
            Vector3[] tempTop = new Vector3[points.Length];
            Vector3 topNormal = Vector3.up;
            for (int i = 0; i < points.Length; i++)
            {
                tempTop[i] = points[i] + new Vector3(0, height, 0);
            }

            // Indices are built before the vertices are appended, so vertices.Count is the offset
            // where this face's vertices will start; swapping the two steps would shift every
            // index past its vertex.
            triangles.AddRange(DynamicPolygon.GetIndices(tempTop, topNormal, vertices.Count));
            uvs.AddRange(DynamicPolygon.GetUVsFromFaceNormal(tempTop, topNormal));
            if(lightmapMesh != null)
            {
                uvsLightmap.AddRange(DynamicPolygon.GenerateUV2s(tempTop, lightmapMesh, faceIndex++));
            }
            normals.AddRange(DynamicPolygon.GetNormalsFromFaceNormal(tempTop, topNormal));
            vertices.AddRange(tempTop);

            //Draw the bottom face
            tempTop = new Vector3[points.Length];
            topNormal = -Vector3.up;
            for (int i = 0; i < points.Length; i++)
            {
                // Reversing the outline flips the winding so the bottom cap faces down; these
                // points stay at the original height.
                tempTop[i] = points[points.Length - 1 - i];
            }
            triangles.AddRange(DynamicPolygon.GetIndices(tempTop, topNormal, vertices.Count));
            uvs.AddRange(DynamicPolygon.GetUVsFromFaceNormal(tempTop, topNormal));
            if (lightmapMesh != null)
            {
                uvsLightmap.AddRange(DynamicPolygon.GenerateUV2s(tempTop, lightmapMesh, faceIndex++));
            }
            normals.AddRange(DynamicPolygon.GetNormalsFromFaceNormal(tempTop, topNormal));
            vertices.AddRange(tempTop);

            //Draw the side faces
            for (int i = 0; i < points.Length; i++)
            {
                Vector3[] tempSide = new Vector3[4];
                tempSide[0] = points[i];
                // The last edge wraps to points[0], closing the outline.
                if(i == points.Length-1)
                {
                    tempSide[1] = points[0];
                }
                else
                {
                    tempSide[1] = points[i + 1];
                }
                // Quad order is bottom i, bottom i+1, top i+1, top i.
                tempSide[2] = tempSide[1] + new Vector3(0, height, 0);
                tempSide[3] = tempSide[0] + new Vector3(0, height, 0);
                // Cross of the bottom edge and the upward edge, so the side it faces follows the
                // outline's winding: points (0,0,0) to (1,0,0) with height 1 give (1,0,0) x
                // (0,1,0) = (0,0,1).
                Vector3 faceNormal = Vector3.Cross(tempSide[1] - tempSide[0], tempSide[2] - tempSide[1]);
                triangles.AddRange(DynamicPolygon.GetIndices(tempSide, faceNormal, vertices.Count));
                uvs.AddRange(DynamicPolygon.GetUVsFromFaceNormal(tempSide, faceNormal));
                if (lightmapMesh != null)
                {
                    uvsLightmap.AddRange(DynamicPolygon.GenerateUV2s(tempSide, lightmapMesh, DEFAULT_LIGHTMAP_FACE_INDEX));
                }
                normals.AddRange(DynamicPolygon.GetNormalsFromFaceNormal(tempSide, faceNormal));
                vertices.AddRange(tempSide);
            }

            //apply to mesh
            newMesh.vertices = vertices.ToArray();
            newMesh.triangles = triangles.ToArray();
            newMesh.uv = uvs.ToArray();
            if (lightmapMesh != null)
            {
                newMesh.uv2 = uvsLightmap.ToArray();
            }
            newMesh.normals = normals.ToArray();
            // Tangents are derived from the normals and uv just assigned, so this stays last.
            newMesh.RecalculateTangents();
        }

        /// <summary>
        /// Same caps as Extrude, but side walls take per-point normals from normalOfPoints and
        /// lightmap UV2s placed by per-point fractions in uv2OfPoints, and wall UVs run as one
        /// continuous strip. All three arrays are indexed together and need at least as many
        /// entries as points.
        /// </summary>
        public static void ExtrudeWithNormals(Vector3[] points, Vector3[] normalOfPoints, Vector2[] uv2OfPoints ,float height, ref Mesh newMesh, Mesh lightmapMesh, bool loop = false)
        {
            List<Vector3> vertices = new List<Vector3>();
            List<int> triangles = new List<int>();
            List<Vector2> uvs = new List<Vector2>();
            List<Vector2> uvsLightmap = new List<Vector2>();
            List<Vector3> normals = new List<Vector3>();
            int faceIndex = 0;

            Vector3[] tempTop = new Vector3[points.Length];
            Vector3 topNormal = Vector3.up;
            //Draw the top face
            for (int i = 0; i < points.Length; i++)
            {
                tempTop[i] = points[i] + new Vector3(0, height, 0);
            }

            triangles.AddRange(DynamicPolygon.GetIndices(tempTop, topNormal, vertices.Count));
            uvs.AddRange(DynamicPolygon.GetUVsFromFaceNormal(tempTop, topNormal));
            if (lightmapMesh != null)
            {
                uvsLightmap.AddRange(DynamicPolygon.GenerateUV2s(tempTop, lightmapMesh, faceIndex++));
            }
            normals.AddRange(DynamicPolygon.GetNormalsFromFaceNormal(tempTop, topNormal));
            vertices.AddRange(tempTop);

            //Draw the bottom face
            tempTop = new Vector3[points.Length];
            topNormal = -Vector3.up;
            for (int i = 0; i < points.Length; i++)
            {
                tempTop[i] = points[points.Length - 1 - i];
            }
            triangles.AddRange(DynamicPolygon.GetIndices(tempTop, topNormal, vertices.Count));
            uvs.AddRange(DynamicPolygon.GetUVsFromFaceNormal(tempTop, topNormal));
            if (lightmapMesh != null)
            {
                uvsLightmap.AddRange(DynamicPolygon.GenerateUV2s(tempTop, lightmapMesh, faceIndex++));
            }
            normals.AddRange(DynamicPolygon.GetNormalsFromFaceNormal(tempTop, topNormal));
            vertices.AddRange(tempTop);

            // The UV strip starts at the first point projected along its normal; each wall then
            // moves u back by its own length.
            Vector2 lastUV2 = Get2DPoint(points[0], normalOfPoints[0]);
            //Draw the side faces
            for (int i = 0; i < points.Length; i++)
            {
                Vector3[] tempSide = new Vector3[4];
                Vector3[] tempNormal = new Vector3[4];
                Vector2[] tempUV2P = new Vector2[2];
                tempSide[0] = points[i];
                tempNormal[0] = normalOfPoints[i];
                tempUV2P[0] = uv2OfPoints[i];
                if (i == points.Length - 1)
                {
                    tempSide[1] = points[0];
                    tempNormal[1] = normalOfPoints[0];
                    tempUV2P[1] = uv2OfPoints[0];
                }
                else
                {
                    tempSide[1] = points[i + 1];
                    tempNormal[1] = normalOfPoints[i + 1];
                    tempUV2P[1] = uv2OfPoints[i + 1];
                }
                tempSide[2] = tempSide[1] + new Vector3(0, height, 0);
                // Top corners reuse the normal of the bottom corner under them, so wall shading
                // follows the point normals.
                tempNormal[2] = tempNormal[1];
                tempSide[3] = tempSide[0] + new Vector3(0, height, 0);
                tempNormal[3] = tempNormal[0];

                Vector2[] tempUV = new Vector2[4];
                tempUV[0] = lastUV2;
                // Example: starting u of 0 and a wall 2 long give u 0 at its first corner and -2
                // at its second, with v 0 at the bottom and height at the top. lastUV2 then
                // carries -2 into the next wall, so the texture runs on without a jump.
                tempUV[1] = tempUV[0] - new Vector2(Vector3.Distance(tempSide[0],tempSide[1]),0);
                tempUV[2] = tempUV[1] + new Vector2(0, height);
                tempUV[3] = tempUV[0] + new Vector2(0, height);
                lastUV2 = tempUV[1];


                Vector3 faceNormal = Vector3.Cross(tempSide[1] - tempSide[0], tempSide[2] - tempSide[1]);
                triangles.AddRange(DynamicPolygon.GetIndices(tempSide, faceNormal, vertices.Count));
                uvs.AddRange(tempUV);
                if (lightmapMesh != null)
                {
                    uvsLightmap.AddRange(DynamicPolygon.GenerateUV2sBasedOnPercentage(tempUV2P, lightmapMesh, DEFAULT_LIGHTMAP_FACE_INDEX));
                }
                normals.AddRange(tempNormal);
                vertices.AddRange(tempSide);
            }

            //apply to mesh
            newMesh.vertices = vertices.ToArray();
            newMesh.triangles = triangles.ToArray();
            newMesh.uv = uvs.ToArray();
            if (lightmapMesh != null)
            {
                newMesh.uv2 = uvsLightmap.ToArray();
            }
            newMesh.normals = normals.ToArray();
            newMesh.RecalculateTangents();
        }

        /// <summary>
        /// Extrudes the band between an outer and an inner outline. The caps come from
        /// DynamicSurface.GenerateRing run on newMesh as scratch space, which is cleared after each
        /// use, so any earlier content of newMesh is lost. Walls are built for the outer outline in
        /// order, then for the inner outline reversed.
        /// </summary>
        public static void ExtrudeRingWithNormals(Vector3[] outerPoints, Vector3[] innerPoints, Vector3[] normalOfPoints, Vector2[] uv2OfPoints, float height, ref Mesh newMesh, Mesh lightmapMesh, bool loop = false)
        {
            List<Vector3> vertices = new List<Vector3>();
            List<int> triangles = new List<int>();
            List<Vector2> uvs = new List<Vector2>();
            List<Vector2> uvsLightmap = new List<Vector2>();
            List<Vector3> normals = new List<Vector3>();
            int faceIndex = 0;

            Vector3 topNormal = Vector3.up;
            //Draw the top face
            DynamicSurface.GenerateRing(outerPoints, innerPoints, topNormal, ref newMesh);
            // The top cap is the first face, so its indices from GenerateRing need no offset; only
            // the positions are lifted by the height.
            List<Vector3> tempVertices = new List<Vector3>(newMesh.vertices);
            for (int i = 0; i < tempVertices.Count; i++)
            {
                tempVertices[i] += new Vector3(0, height, 0);
            }

            vertices.AddRange(tempVertices);

            triangles.AddRange(newMesh.triangles);
            uvs.AddRange(newMesh.uv);
            normals.AddRange(newMesh.normals);
            if (lightmapMesh != null)
            {
                uvsLightmap.AddRange(DynamicPolygon.GenerateUV2s(tempVertices.ToArray(), lightmapMesh, faceIndex++));
            }
            //Draw the bottom face
            newMesh.Clear();

            topNormal = -Vector3.up;
            // Both outlines are reversed so GenerateRing winds the bottom cap the other way,
            // matching the downward normal.
            Vector3[] tempOutP = new Vector3[outerPoints.Length];
            Vector3[] tempInP = new Vector3[innerPoints.Length];
            for (int i = 0; i < outerPoints.Length; i++)
            {
                tempOutP[i] = outerPoints[outerPoints.Length - i - 1];
            }
            for (int i = 0; i < innerPoints.Length; i++)
            {
                tempInP[i] = innerPoints[innerPoints.Length - i - 1];
            }
            DynamicSurface.GenerateRing(tempOutP, tempInP, topNormal, ref newMesh);
            int[] ringIndices = new int[newMesh.triangles.Length];
            for (int i = 0; i < newMesh.triangles.Length; i++)
            {
                // Unlike the top cap, these indices must be shifted past the top cap's vertices
                // already in the list.
                ringIndices[i] = newMesh.triangles[i] + vertices.Count;
            }
            vertices.AddRange(newMesh.vertices);
            triangles.AddRange(ringIndices);
            uvs.AddRange(newMesh.uv);
            normals.AddRange(newMesh.normals);
            if (lightmapMesh != null)
            {
                uvsLightmap.AddRange(DynamicPolygon.GenerateUV2s(newMesh.vertices, lightmapMesh, faceIndex++));
            }

            newMesh.Clear();

            Vector2 lastUV2 = Get2DPoint(outerPoints[0], normalOfPoints[0]);
            //Draw the side faces
            bool over;
            // iIndex counts walls built; after the outer pass it equals outerPoints.Length - 1,
            // which is what switches the loop to the inner outline.
            int iIndex = 0;
            List<Vector3> concatPoints = new List<Vector3>(outerPoints);
            over = false;
            // The body runs twice: first over the outer points, then, once iIndex reaches
            // outerPoints.Length - 1, over the reversed inner points, after which over stays true
            // and the loop ends.
            while (!over)
            {
                if(!over)
                {
                    if(iIndex == outerPoints.Length - 1)
                    {
                        over = true;
                        concatPoints.Clear();
                        concatPoints.AddRange(innerPoints);
                        concatPoints.Reverse();
                        iIndex = 0;
                    }
                }
                // Each pass joins consecutive points only, so an outline of n points yields n - 1
                // walls and no wall from its last point back to its first.
                for (int i = 0; i < concatPoints.Count -1; i++)
                {
                    Vector3[] tempSide = new Vector3[4];
                    Vector3[] tempNormal = new Vector3[4];
                    Vector2[] tempUV2P = new Vector2[2];
                    tempSide[0] = concatPoints[i];
                    // Normals and lightmap fractions line up with the points of both outlines, so
                    // a point walked in reverse takes those at its own index; the inner walls face
                    // the hole, so their normals are turned round.
                    int at = over ? concatPoints.Count - 1 - i : i, next = over ? at - 1 : at + 1;
                    float facing = over ? -1f : 1f;
                    tempNormal[0] = facing * normalOfPoints[at];
                    tempUV2P[0] = uv2OfPoints[at];

                    tempSide[1] = concatPoints[i + 1];
                    tempNormal[1] = facing * normalOfPoints[next];
                    tempUV2P[1] = uv2OfPoints[next];

                    tempSide[2] = tempSide[1] + new Vector3(0, height, 0);
                    tempNormal[2] = tempNormal[1];
                    tempSide[3] = tempSide[0] + new Vector3(0, height, 0);
                    tempNormal[3] = tempNormal[0];

                    Vector2[] tempUV = new Vector2[4];
                    // lastUV2 is not reset between the outer and inner pass, so the inner walls
                    // continue the same u strip.
                    tempUV[0] = lastUV2;
                    tempUV[1] = tempUV[0] - new Vector2(Vector3.Distance(tempSide[0], tempSide[1]), 0);
                    tempUV[2] = tempUV[1] + new Vector2(0, height);
                    tempUV[3] = tempUV[0] + new Vector2(0, height);
                    lastUV2 = tempUV[1];


                    Vector3 faceNormal = Vector3.Cross(tempSide[1] - tempSide[0], tempSide[2] - tempSide[1]);
                    triangles.AddRange(DynamicPolygon.GetIndices(tempSide, faceNormal, vertices.Count));
                    uvs.AddRange(tempUV);
                    if (lightmapMesh != null)
                    {
                        uvsLightmap.AddRange(DynamicPolygon.GenerateUV2sBasedOnPercentage(tempUV2P, lightmapMesh, DEFAULT_LIGHTMAP_FACE_INDEX));
                    }
                    normals.AddRange(tempNormal);
                    vertices.AddRange(tempSide);
                    iIndex++;
                }
            }

            //apply to mesh
            newMesh.vertices = vertices.ToArray();
            newMesh.triangles = triangles.ToArray();
            newMesh.uv = uvs.ToArray();
            if (lightmapMesh != null)
            {
                newMesh.uv2 = uvsLightmap.ToArray();
            }
            newMesh.normals = normals.ToArray();
            newMesh.RecalculateTangents();
        }

        /// <summary>
        /// Flattens points by projecting them onto the plane through the origin perpendicular to
        /// normal, then rotating that plane so normal points along -Z and keeping x and y. The
        /// result serves both as triangulation input and as planar UVs, so UVs are in mesh units.
        /// Empty input gives an empty list.
        /// </summary>
        static List<Vector2> Get2DPoints(Vector3[] points, Vector3 normal)
        {
            if (points.Length < 1)
            {
                return new List<Vector2>();
            }
            Vector3 normalized = normal.normalized;
            Quaternion q = Quaternion.FromToRotation(normalized, -Vector3.forward);

            List<Vector2> twoDPoints = new List<Vector2>();
            for (int i = 0; i < points.Length; i++)
            {
                Vector3 onPlane = Vector3.ProjectOnPlane(points[i], normalized);
                Vector3 rotated = q * onPlane;
                twoDPoints.Add(new Vector2(rotated.x, rotated.y));
            }
            return twoDPoints;
        }
        /// <summary>
        /// Single-point form, used for the wall UV starting point and for per-vertex UVs in
        /// RecalculateMeshUV.
        /// </summary>
        static Vector2 Get2DPoint(Vector3 point, Vector3 normal)
        {
            Quaternion q = Quaternion.FromToRotation(normal, -Vector3.forward);

            Vector3 onPlane = Vector3.ProjectOnPlane(point, normal);
            Vector3 rotated = q * onPlane;
            return new Vector2(rotated.x, rotated.y);
        }

        /// <summary>
        /// Triangulates the flattened outline and shifts each index by startIndex, the position in
        /// the shared vertex list where this face's points will be appended.
        /// </summary>
        static int[] GetIndices(Vector3[] points, Vector3 normal, int startIndex)
        {
            Triangulator tr = new Triangulator(Get2DPoints(points, normal).ToArray());
            int[] indices = tr.Triangulate();
            for (int i = 0; i < indices.Length; i++)
            {
                indices[i] = indices[i] + startIndex;
            }
            return indices;
        }

        /// <summary>
        /// lengthOffset shifts u only; every caller here uses the default of 0.
        /// </summary>
        static Vector2[] GetUVsFromFaceNormal(Vector3[] points, Vector3 normal, float lengthOffset = 0f)
        {
            Vector2[] uvs = Get2DPoints(points, normal).ToArray();
            for (int i = 0; i < uvs.Length; i++)
            {
                uvs[i].x += lengthOffset;
            }
            return uvs;
        }

        /// <summary>
        /// Every vertex of a face gets the same normal, giving flat shading.
        /// </summary>
        static Vector3[] GetNormalsFromFaceNormal(Vector3[] points, Vector3 faceNormal)
        {
            Vector3[] normals = new Vector3[points.Length];
            for (int i = 0; i < points.Length; i++)
            {
                normals[i] = faceNormal;
            }
            return normals;
        }


        /// <summary>
        /// Treats the reference uv2 array as consecutive four-entry face slots, so a 24-entry array
        /// has floor(24 * 0.25) = 6 slots, and a faceIndex of 6 or more falls back to slot 2.
        /// Example: slot 1 reads entries 4 to 7, giving point 0 entry 6, point 1 entry 4, point 2
        /// entry 7 and point 3 entry 5. Points beyond the fourth repeat point 3's UV2. At least
        /// three points are needed, since index 2 is written unconditionally.
        /// </summary>
        static Vector2[] GenerateUV2s(Vector3[] points, Mesh lightmapMesh, int faceIndex)
        {
            Vector2[] tempUV2 = new Vector2[points.Length];
            Vector2[] lightmapUV2 = lightmapMesh.uv2;
            //use a predetermined earray of uv2s that wrap the inside of the houseprefab
            if(faceIndex >= Mathf.FloorToInt(lightmapUV2.Length * 0.25f))
            {
                faceIndex = DEFAULT_LIGHTMAP_FACE_INDEX;
            }
            int startingFaceIndex = faceIndex * 4;
            tempUV2[0] = lightmapUV2[startingFaceIndex + 2];
            tempUV2[1] = lightmapUV2[startingFaceIndex];
            tempUV2[2] = lightmapUV2[startingFaceIndex + 3];
            if(tempUV2.Length > 3)
            {
                tempUV2[3] = lightmapUV2[startingFaceIndex + 1];
            }
             
            if (points.Length > 4)
            {
                for (int i = 4; i < points.Length; i++)
                {
                    tempUV2[i] = tempUV2[3];
                }
            }
            return tempUV2;
        }

        /// <summary>
        /// distance is the length between slot entries 2 and 0, and each fraction's x is scaled by
        /// it and added along u. The bottom edge starts from entry 2, the top edge from entry 1.
        /// Example: distance 0.5 with fractions 0.2 and 0.6 shifts the first corner by 0.1 and the
        /// second by 0.3. Only the x of each fraction is used.
        /// </summary>
        static Vector2[] GenerateUV2sBasedOnPercentage(Vector2[] uv2Percentage, Mesh lightmapMesh, int faceIndex)
        {
            Vector2[] tempUV2 = new Vector2[4];
            Vector2[] lightmapUV2 = lightmapMesh.uv2;
            //use a predetermined earray of uv2s that wrap the inside of the houseprefab
            if (faceIndex >= Mathf.FloorToInt(lightmapUV2.Length * 0.25f))
            {
                faceIndex = DEFAULT_LIGHTMAP_FACE_INDEX;
            }
            int startingFaceIndex = faceIndex * 4;
            float distance = Vector2.Distance(lightmapUV2[startingFaceIndex + 2], lightmapUV2[startingFaceIndex]);
            tempUV2[0] = lightmapUV2[startingFaceIndex + 2] + new Vector2(uv2Percentage[0].x * distance, 0);
            tempUV2[1] = lightmapUV2[startingFaceIndex + 2] + new Vector2(uv2Percentage[1].x * distance, 0);
            tempUV2[2] = lightmapUV2[startingFaceIndex + 1] + new Vector2(uv2Percentage[1].x * distance, 0);
            tempUV2[3] = lightmapUV2[startingFaceIndex + 1] + new Vector2(uv2Percentage[0].x * distance, 0);
            return tempUV2;
        }

        /// <summary>
        /// Rotates the array in place and returns that same array, so the caller's points change
        /// too.
        /// </summary>
        static Vector3[] RotateVertices(Vector3[] points,Vector3 eulerAngles)
        {
            Quaternion q = Quaternion.Euler(eulerAngles);
            for (int i = 0; i < points.Length; i++)
            {
                points[i] = q * points[i];
            }
            return points;
        }

        /// <summary>
        /// Rebuilds planar UVs after a resize: each vertex is scaled component-wise by newSize and
        /// projected along its own normal, so texture density follows the scaled size. The mesh
        /// needs a normal for every vertex.
        /// </summary>
        public static void RecalculateMeshUV(ref Mesh mesh,Vector3 newSize)
        {
            Vector3[] tempVectors = mesh.vertices;
            Vector3[] tempNormals = mesh.normals;
            List<Vector2> tempUVs = new List<Vector2>();
            for (int i = 0; i < tempVectors.Length; i++)
            {
                Vector3 multiplied = new Vector3(tempVectors[i].x * newSize.x, tempVectors[i].y * newSize.y, tempVectors[i].z* newSize.z);
                tempUVs.Add(Get2DPoint(multiplied, tempNormals[i]));
            }
            mesh.uv = tempUVs.ToArray();
        }

        public static void AttachLightmapToMesh(ref Mesh mesh, Mesh lightmapMesh, int faceIndex = 0)
        {
            // Every vertex past the fourth receives the fourth's UV2, and a faceIndex past the
            // slot count falls back to slot 2.
            Vector2[] tempUV2 = DynamicPolygon.GenerateUV2s(mesh.vertices, lightmapMesh, faceIndex);
            mesh.uv2 = tempUV2;
        }
    }
}
