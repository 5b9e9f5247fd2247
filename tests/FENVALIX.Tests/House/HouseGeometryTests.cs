/*
 * Checks the house code's geometry against numbers worked by hand: point-in-outline, projection
 * onto a wall line, picking the floor under the pointer through a camera ray, splitting a cubic
 * Bézier, a curve's transform, ring mesh winding and normals, sizes read from prefab names, and
 * the grid mesh. Each test that builds GameObjects first calls AppSession.NewProcess. The House
 * collection, with parallel runs disabled for the assembly, keeps these tests from overlapping on
 * the single scene.
 */
using System.Collections.Generic;
using FENVALIX.House;
using FENVALIX.House.Internal;
using FENVALIX.Tests.Jobs;
using UnityEngine;
using Xunit;

namespace FENVALIX.Tests.House
{
    // The house code's plan geometry, picking and curves, computed with the engine stand-in's math.
    [Collection("House")]
    public class HouseGeometryTests
    {
        /// <summary>
        /// Passes when the vectors lie within 1e-3 of each other. Vector2 arguments arrive with z
        /// 0.
        /// </summary>
        private static void Near(Vector3 expected, Vector3 actual)
        {
            Assert.True((expected - actual).magnitude < 1e-3f, "expected " + expected.ToString("F4") + " got " + actual.ToString("F4"));
        }

        [Fact]
        public void ContainsPointFollowsTheOutlineOfAnLShapedRoom()
        {
            // A 4 by 4 square with its top-right 2 by 2 corner cut away, so (3,3) sits in the
            // notch and (-1,1) lies left of the outline.
            Vector2[] room =
            {
                new Vector2(0, 0), new Vector2(4, 0), new Vector2(4, 2),
                new Vector2(2, 2), new Vector2(2, 4), new Vector2(0, 4)
            };
            Assert.True(HouseMath.ContainsPoint(new Vector2(1, 3), room));
            Assert.True(HouseMath.ContainsPoint(new Vector2(3, 1), room));
            Assert.False(HouseMath.ContainsPoint(new Vector2(3, 3), room));
            Assert.False(HouseMath.ContainsPoint(new Vector2(-1, 1), room));
        }

        [Fact]
        public void ProjectionOntoAWallLineIsClampedOnlyForASegment()
        {
            // (6,-1) projects to (6,0) on the unbounded line, past the end (4,0); the trailing
            // true clamps it to that end.
            Near(new Vector2(3, 0), HouseMath.GetProjectionPointOnLine(new Vector2(3, 2), Vector2.zero, new Vector2(4, 0)));
            Near(new Vector2(6, 0), HouseMath.GetProjectionPointOnLine(new Vector2(6, -1), Vector2.zero, new Vector2(4, 0)));
            Near(new Vector2(4, 0), HouseMath.GetProjectionPointOnLine(new Vector2(6, -1), Vector2.zero, new Vector2(4, 0), true));
            // From (1,1) the offset (2,0) against the direction (2,2) gives t = 4/8 = 0.5, the
            // point (2,2).
            Near(new Vector2(2, 2), HouseMath.GetProjectionPointOnLine(new Vector2(3, 1), new Vector2(1, 1), new Vector2(3, 3), true));
        }

        [Fact]
        public void GroundPickFindsThePointUnderThePointer()
        {
            AppSession.NewProcess();
            GameObject go = new GameObject("Main Camera");
            Camera cam = go.AddComponent<Camera>();
            // Pitched 45° down from 10 m up, the centre ray drops 10 m while moving 10 m forward,
            // reaching the floor at the origin. Stopping at height 2 gives (0,2,-2).
            go.transform.position = new Vector3(0, 10, -10);
            go.transform.rotation = Quaternion.Euler(45, 0, 0);
            StandIn.SetMousePosition(new Vector3(Screen.width / 2f, Screen.height / 2f, 0));

            Near(Vector3.zero, HouseMath.GetHitPositionOnTheGround(cam));
            Near(new Vector3(0, 2, -2), HouseMath.GetHitPositionAtHeight(cam, 2f));

            // Looking up, the ray never meets the floor.
            go.transform.rotation = Quaternion.Euler(-30, 0, 0);
            Assert.Equal(Vector3.zero, HouseMath.GetHitPositionOnTheGround(cam));
        }

        [Fact]
        public void SplittingACubicSegmentKeepsItsShape()
        {
            Vector3 p0 = Vector3.zero, p1 = new Vector3(1, 2, 0), p2 = new Vector3(3, 2, 0), p3 = new Vector3(4, 0, 0);
            // Evenly spaced collinear control points split at 0.5 give seven points, with split[3]
            // shared by both halves.
            List<Vector3> split = Bezier.AddPoints(new Vector3(0, 0, 0), new Vector3(1, 0, 0), new Vector3(2, 0, 0), new Vector3(3, 0, 0), 0.5f);
            Assert.Equal(new[] { 0f, 0.5f, 1f, 1.5f, 2f, 2.5f, 3f }, split.ConvertAll(v => v.x).ToArray());

            split = Bezier.AddPoints(p0, p1, p2, p3, 0.5f);
            // Each half covers half the parameter range, so its midpoint matches the whole curve
            // at 0.25 and at 0.75.
            Near(Bezier.GetPoint(p0, p1, p2, p3, 0.25f), Bezier.GetPoint(split[0], split[1], split[2], split[3], 0.5f));
            Near(Bezier.GetPoint(p0, p1, p2, p3, 0.75f), Bezier.GetPoint(split[3], split[4], split[5], split[6], 0.5f));
        }

        [Fact]
        public void CurvePointsAndDirectionsFollowTheObjectsTransform()
        {
            AppSession.NewProcess();
            GameObject go = new GameObject("curve");
            BezierCurve curve = go.AddComponent<BezierCurve>();
            curve.Reset();
            go.transform.position = new Vector3(0, 0, 5);
            // A 90° turn about y sends local x to world -z. A direction ignores the position, but
            // a point does not.
            go.transform.rotation = Quaternion.Euler(0, 90, 0);

            Near(new Vector3(0, 0, 1), curve.GetPoint(1f));
            Near(new Vector3(0, 0, -1), curve.GetDirection(0.5f));
        }

        // A closed wall (a ring about a 2 m hole): its cap is wound one way all round, and the walls
        // round the hole face into it.
        [Fact]
        public void ARingsCapIsWoundOneWayAndItsInnerWallsFaceTheHole()
        {
            Vector3[] outer = { new Vector3(-2, 0, -2), new Vector3(2, 0, -2), new Vector3(2, 0, 2), new Vector3(-2, 0, 2) };
            // Halving the 4 m square leaves a 2 m square hole.
            Vector3[] inner = System.Array.ConvertAll(outer, p => p * 0.5f);
            Mesh mesh = new Mesh();
            DynamicSurface.GenerateRing(outer, inner, Vector3.up, ref mesh);
            Vector3[] v = mesh.vertices;
            int[] t = mesh.triangles;
            // A cross product with negative y on every triangle means all of them wind the same
            // way.
            for (int i = 0; i < t.Length; i += 3)
                Assert.True(Vector3.Cross(v[t[i + 1]] - v[t[i]], v[t[i + 2]] - v[t[i]]).y < 0, "triangle " + i / 3 + " is wound the other way");

            Vector3[] outward = System.Array.ConvertAll(outer, p => p.normalized);
            DynamicPolygon.ExtrudeRingWithNormals(outer, inner, outward, new Vector2[outer.Length], 2.8f, ref mesh, null);
            v = mesh.vertices;
            Vector3[] n = mesh.normals;
            // Normals with zero y belong to the walls, and vertices within 1 of the centre lie on
            // the inner ring. A negative dot product with the position means the normal points
            // toward the hole.
            for (int i = 0; i < v.Length; i++)
                if (n[i].y == 0 && Mathf.Abs(v[i].x) <= 1 && Mathf.Abs(v[i].z) <= 1)
                    Assert.True(Vector3.Dot(n[i], v[i]) < 0, "the inner wall at " + v[i] + " faces " + n[i]);
        }

        [Fact]
        public void PrefabNameGivesTheSizeInCentimetreGroups()
        {
            // Three-digit centimetre groups fill x, z, then y. With no third group, y defaults to
            // 1.
            Near(new Vector3(1.5f, 2.0f, 1.0f), Utility.ParseSizeFromString("AA150100200A"));
            Near(new Vector3(1.5f, 1.0f, 1f), Utility.ParseSizeFromString("BB150100"));
        }

        [Fact]
        public void GridViewBuildsItsLineGridOnStart()
        {
            AppSession.NewProcess();
            GameObject go = new GameObject("grid");
            go.AddComponent<MeshFilter>();
            MeshRenderer renderer = go.AddComponent<MeshRenderer>();
            GridView grid = go.AddComponent<GridView>();
            Material shared = new Material(Shader.Find("Unlit/Color"));
            grid.gridMaterial = shared;
            grid.lines = 10;
            grid.scale = 0.5f;
            // One tick runs Start, which builds the mesh.
            StandIn.Tick();

            Mesh mesh = go.GetComponent<MeshFilter>().sharedMesh;
            // Ten lines at 0.5 span 5 m. That gives 11 lines each way, times 2 axes and 2 ends,
            // for 44 vertices, with one index per vertex.
            Assert.Equal(44, mesh.vertexCount);
            Assert.Equal(MeshTopology.Lines, mesh.GetTopology(0));
            Assert.Equal(44, mesh.GetIndices(0).Length);
            Near(new Vector3(5, 0, 5), mesh.bounds.size);
            Near(Vector3.zero, renderer.bounds.center);
            Assert.Equal(grid.gridColor, shared.color);
        }
    }
}
