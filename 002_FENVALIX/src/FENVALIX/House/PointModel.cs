/*
 * Represents a wall endpoint: a position plus the walls that meet at it, with a static guid-keyed
 * registry of points. Moving a point or changing its walls re-sorts connectingWalls by angle and
 * calls Refresh on each wall. GetEdgePoints and GetLWall read that list through FilterBadWalls,
 * which copies it and drops incomplete, zero-length and same-direction walls. They then work out
 * corner points from each wall's half thickness (size.z) and its angular neighbours. Of this
 * class's own members, vec alone is marked for JSON; connectingWalls is not serialized.
 */
using UnityEngine;
using System;
using System.Linq;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace FENVALIX.House
{

    [JsonObject(MemberSerialization = MemberSerialization.OptIn)]
    public class PointModel : IModel
    {
        public const string CONST_NAME = "Point";
        /// <summary>
        /// Shared by all points. Add ignores a guid already present, so the first instance
        /// registered under a guid stays.
        /// </summary>
        static Dictionary<Guid, PointModel> pointModels = new Dictionary<Guid, PointModel>();
        [JsonIgnore]
        public List<WallModel> connectingWalls { get; private set; } = new List<WallModel>();

        public PointModel()
        {
        }

        public PointModel(Vector3 vec, bool needRefresh = true)
        {
            SetPosition(vec,needRefresh);
        }

        /// <summary>
        /// Copies the position only, without refreshing. The copy starts with no connecting walls
        /// and is not added to the registry.
        /// </summary>
        public PointModel(PointModel other)
        {
            SetPosition(other.vec, false);
        }

        public override string NAME {
            get {return CONST_NAME;}
        }

        public override Type ControllerType
        {
            get { return null;}
        }

        [JsonProperty]
        public Vector3 vec { get; private set; }

        #region AboutWallModel
        public static void AddRange(List<PointModel> pointModels)
        {
            for (int i = 0; i < pointModels.Count; i++)
            {
                Add(pointModels[i]);
            }
        }

        public static void AddRange(PointModel[] pointModels)
        {
            for (int i = 0; i < pointModels.Length; i++)
            {
                Add(pointModels[i]);
            }
        }

        public static void Add(PointModel pointModel)
        {
            if (pointModels.ContainsKey(pointModel.guid))
                return;
            pointModels.Add(pointModel.guid, pointModel);
        }

        public static void Remove(Guid guid)
        {
            if (!pointModels.ContainsKey(guid))
                return;
            pointModels.Remove(guid);
        }
        
        public static PointModel GetPointModel(Guid guid)
        {
            if (!pointModels.ContainsKey(guid))
                return null;
            return pointModels[guid];
        }

        public static void Clear()
        {
            pointModels.Clear();
        }

        public static List<PointModel> GetAllPointList()
        {
            return pointModels.Select(kvp => kvp.Value).ToList();
        }

        /// <summary>
        /// Removes this point from the registry by its guid.
        /// </summary>
        public void Delete()
        {
            pointModels.Remove(guid);
        }
        #endregion

        #region AboutConnectingWalls
        /// <summary>
        /// Walls are matched by guid, so a second instance of the same wall is not added. With
        /// needRefresh false, the list stays unsorted until a later refresh.
        /// </summary>
        public void AddWall(WallModel wallModel, bool needRefresh = true)
        {
            if(connectingWalls.Exists(wall => wall.guid == wallModel.guid))
                return;
            connectingWalls.Add(wallModel);
            if(needRefresh)
                RefreshConnectingWalls();
        }

        public void RemoveWall(WallModel wallModel, bool needRefresh = true)
        {
            if(!connectingWalls.Exists(wall => wall.guid == wallModel.guid))
                return;
            connectingWalls.Remove(wallModel);
            if(needRefresh)
                RefreshConnectingWalls();
        }

        /// <summary>
        /// Unity's Vector3 == tolerates tiny differences, so a negligible move neither changes vec
        /// nor refreshes the walls. A new point at the origin also returns here, because vec starts
        /// at zero.
        /// </summary>
        public void SetPosition(Vector3 position, bool needRefresh = true)
        {
            if(vec == position)
                return;
            this.vec = position;
            if(needRefresh)
                RefreshConnectingWalls();
        }

        /// <summary>
        /// Sorting comes first so that the walls refreshed afterwards see connectingWalls in
        /// angular order.
        /// </summary>
        public void RefreshConnectingWalls()
        {
            SortConnectingWalls();
            for (int i = 0; i < connectingWalls.Count; i++)
            {
                connectingWalls[i].Refresh();
            }
        }

        /// <summary>
        /// Returns null when this point is neither the wall's start nor its end. GetOtherPointGuid
        /// returns Guid.Empty in that case.
        /// </summary>
        public PointModel GetOtherPoint(WallModel wallModel)
        {
            if (wallModel.startPointGuid == this.guid)
                return wallModel.end;
            else if (wallModel.endPointGuid == this.guid)
                return wallModel.start;
            return null;
        }

        public Guid GetOtherPointGuid(WallModel wallModel)
        {
            if (wallModel.startPointGuid == this.guid)
                return wallModel.endPointGuid;
            else if (wallModel.endPointGuid == this.guid)
                return wallModel.startPointGuid;
            return Guid.Empty;
        }

        #endregion

        #region AboutCalculation
        /// <summary>
        /// Returns the outline of wallModel's end at this point. A lone wall gives two points;
        /// otherwise the result is the left meeting point, this point and the right meeting point.
        /// fillerPoints is set to a triangle when wallModel is taller than a neighbour. The method
        /// returns null if the wall is degenerate or was filtered out.
        /// </summary>
        public List<Vector3> GetEdgePoints(WallModel wallModel, out Vector3[] fillerPoints)
        {
            fillerPoints = null;
             var wallList = FilterBadWalls(connectingWalls, wallModel);
             if(wallList == null || wallList.Count == 0 
             || !wallList.Exists(wall => wall.guid == wallModel.guid))
                return null;

            List<Vector3> edgePoints = new List<Vector3>();
            try 
            {
                if (wallList.Count == 1)
                {
                    PointModel otherPoint = GetOtherPoint(wallModel);
                    // For a wall from (0,0,0) to (4,0,0) with size.z 0.2, Cross gives (0,0,4), so
                    // the edge points are (0,0,-0.1) and (0,0,0.1).
                    Vector3 forward = Vector3.Cross(otherPoint.vec - vec, Vector3.up).normalized;
                    float size = wallModel.size.z * 0.5f;
                    edgePoints.Add(vec - forward * size);
                    edgePoints.Add(vec + forward * size);
                    return edgePoints;
                }
                Vector3 pointOrigin = vec;
                int requiredWallIndex = wallList.FindIndex(wall => wall == wallModel);
                // Neighbours wrap around the cyclic order. With three walls and the target at
                // index 0, the left neighbour is index 2 and the right neighbour is index 1.
                int leftWallIndex = (requiredWallIndex - 1 + wallList.Count) % wallList.Count;
                int rightWallIndex = (requiredWallIndex + 1) % wallList.Count;
                Vector3 maybeRightPoint = CalculateMeetingPoint(pointOrigin, wallList[leftWallIndex], wallList[requiredWallIndex]);
                Vector3 maybeLeftPoint = CalculateMeetingPoint(pointOrigin, wallList[requiredWallIndex], wallList[rightWallIndex], true);
                edgePoints.Add(maybeLeftPoint);
                edgePoints.Add(pointOrigin);
                edgePoints.Add(maybeRightPoint);
                float curHeight = wallList[requiredWallIndex].GetHeight();
                float leftHeight = wallList[leftWallIndex].GetHeight();
                float rightHeight = wallList[rightWallIndex].GetHeight();
                // A taller wall gets a triangle that closes the gap above its shorter left
                // neighbour. The triangle runs from the right meeting point through this point to
                // half the wall's thickness along the neighbour. The left case wins if both
                // neighbours are lower.
                if(!Mathf.Approximately(curHeight, leftHeight) && curHeight > leftHeight)
                {
                    fillerPoints = new Vector3[3];
                    fillerPoints[0] = maybeRightPoint;
                    fillerPoints[1] = pointOrigin;
                    PointModel leftPointModel = GetOtherPoint(wallList[leftWallIndex]);
                    Vector3 fillPointForward = (leftPointModel.vec - this.vec).normalized * wallList[requiredWallIndex].GetThickness()*0.5f;
                    fillerPoints[2] = pointOrigin + fillPointForward;
                }
                else if(!Mathf.Approximately(curHeight, rightHeight) && curHeight > rightHeight)
                {
                    fillerPoints = new Vector3[3];
                    fillerPoints[2] = maybeLeftPoint;
                    fillerPoints[1] = pointOrigin;
                    PointModel rightPointModel = GetOtherPoint(wallList[rightWallIndex]);
                    Vector3 fillPointForward = (rightPointModel.vec - this.vec).normalized * wallList[requiredWallIndex].GetThickness()*0.5f;
                    fillerPoints[0] = pointOrigin + fillPointForward;
                }
            } 
            catch (Exception e)
            {
                // Any failure, such as a missing far point, is logged and yields null rather than
                // a partial outline.
                Debug.LogError("Error searching for edge points: " + e.Message);
                return null;
            }
            return edgePoints;
        }

        void SortConnectingWalls()
        {
            connectingWalls.Sort((wall1, wall2) => 
            {
                PointModel otherPoint1 = GetOtherPoint(wall1);
                PointModel otherPoint2 = GetOtherPoint(wall2);
                // Walls whose far point is missing compare as greater, so they move to the end of
                // the list.
                if (otherPoint1 == null || otherPoint2 == null)
                    return (otherPoint1 == null).CompareTo(otherPoint2 == null);
                // Signed angle from world forward around up; walls are ordered by descending angle.
                float angle1 = Vector3.SignedAngle(otherPoint1.vec - vec, Vector3.forward, Vector3.up);
                float angle2 = Vector3.SignedAngle(otherPoint2.vec - vec, Vector3.forward, Vector3.up);
                // A far point along +X gives -90, along +Z gives 0 and along -X gives 90, so those
                // walls are ordered -X, +Z, +X.
                return angle2.CompareTo(angle1);
            });
        }
        /// <summary>
        /// 这是一个垃圾方法，
        /// 根据一个墙的 List 求出有效的 List
        /// 例如 List 里有垃圾墙或者重复墙，长度为0，两个Point相同，length 为 1 等等
        /// </summary>
        List<WallModel> FilterBadWalls(List<WallModel> walls, WallModel requireWall)
        {
            // Returns null when the target wall lacks an end or has both ends at one position.
            if(requireWall.start == null || requireWall.end == null)
                return null;
            if (requireWall.start.vec == requireWall.end.vec)
                return null;   
            // Works on a copy so that connectingWalls itself is not trimmed. Incomplete walls are
            // removed first because the zero-distance check reads the far point's position.
            var list = new List<WallModel>(walls);
            RemoveIncompleteWalls(ref list);
            RemoveZeroDistanceWalls(ref list);
            return RemoveParallelWalls(list,requireWall);
        }

        /// <summary>
        /// Expects sorted input so that walls pointing the same way are adjacent. A wall within 0.1
        /// degrees of the last kept wall is dropped, unless it is the target wall, which then takes
        /// the kept wall's place. For example, far points at 90, 90.05 and 0 degrees keep two
        /// walls.
        /// </summary>
        List<WallModel> RemoveParallelWalls(List<WallModel> walls, WallModel requiredWall)
        {
            if(walls.Count <= 1)
                return walls;
            List<WallModel> result = new List<WallModel>();
            result.Add(walls[0]);
            int lastWallIndex = 0;
            for (int i = 1; i < walls.Count; i++)
			{
                PointModel lastPoint = GetOtherPoint(walls[lastWallIndex]);
                PointModel curPoint = GetOtherPoint(walls[i]);
                // 如果当前这个点与上一个点 相对于目标点的角度 大于容差就加到最后
                if (Vector3.Angle(lastPoint.vec - vec, curPoint.vec - vec) > 0.1f)
                {
                    result.Add(walls[i]);
                    lastWallIndex = i;
                }    // 否则，如果当前点恰巧是requiredWall，就替换之前的那个点
                else if(walls[i] == requiredWall)
                {   // 相当于替换 List 里存在的那个，需要遍历
                    int index = result.FindIndex(wall => wall == walls[lastWallIndex]);
                    result[index] = requiredWall;
                    lastWallIndex = i;
                }
			}
            // 头尾判断相同
            if (result.Count >= 2)
            {
                // The order is cyclic, so the last and first kept walls are compared too. If they
                // coincide, the last wall is removed, after first being copied to the front when
                // it is the target.
                PointModel startPoint = GetOtherPoint(result[0]);
                PointModel endPoint = GetOtherPoint(result[result.Count - 1]);
                if (Vector3.Angle(startPoint.vec - vec, endPoint.vec - vec) <= 0.1f)
                {
                    // 如果 List 最后一面墙是要求墙就赋值过来
                    if (result[result.Count-1] == requiredWall)
                    {
                        result[0] = result[result.Count-1];
                    }
                    result.RemoveAt(result.Count - 1);
                }
            }
            return result;
        }

        void RemoveIncompleteWalls(ref List<WallModel> walls)
        {
            // Iterates backwards so that RemoveAt does not shift entries not yet visited.
            for (int i = walls.Count-1; i >= 0 ; i--)
            {
                if(walls[i].start == null || walls[i].end == null)
                    walls.RemoveAt(i);
            }
        }

        void RemoveZeroDistanceWalls(ref List<WallModel> walls)
        {
            for (int i = walls.Count-1; i >= 0 ; i--)
            {
                var endPoint = GetOtherPoint(walls[i]);
                if(endPoint.vec == vec)
                    walls.RemoveAt(i);
            }
        }

        /// <summary>
        /// Finds where the offset edges of two walls meet: origin + lineA * sizeB / sin + lineB *
        /// sizeA / sin, where sin comes from the signed angle from A to B. Swapping A and B flips
        /// the sign and therefore the side. For example, with lineA +X, lineB +Z and half widths
        /// 0.1, the angle is -90 and sin is -1, giving (-0.1, 0, -0.1); with A and B reversed, the
        /// result is (0.1, 0, 0.1).
        /// </summary>
        Vector3 CalculateMeetingPoint(Vector3 pointOrigin, WallModel wallA, WallModel wallB, bool fallbackToThicknessA = false)
        {
            var pointA = GetOtherPoint(wallA).vec;
            var pointB = GetOtherPoint(wallB).vec;
            var sizeA = wallA.size.z * 0.5f;
            var sizeB = wallB.size.z * 0.5f;

            Vector3 lineA = (pointA - pointOrigin).normalized;
            Vector3 lineB = (pointB - pointOrigin).normalized;

            float angle = Vector3.SignedAngle(lineA, lineB, Vector3.up);
            float sin = Mathf.Sin(angle * Mathf.Deg2Rad);
            float absAngle = Mathf.Abs(angle);
            // Within 1 degree of straight or folded back, sin is near zero, so the point is
            // instead offset sideways from B's direction. GetEdgePoints sets the flag on its left
            // call, so both of its calls fall back to the target wall's half width.
            if (absAngle >= 179 || absAngle <= 1)
            {
                var forwardB = absAngle < 90 ? -lineB : lineB;
                var rightB = Vector3.Cross(forwardB, Vector3.up);
                return pointOrigin + rightB * (fallbackToThicknessA ? sizeA : sizeB);
            }
            float lenA = sizeB / sin;
            float lenB = sizeA / sin;
            var offsetA = lineA * lenA;
            var offsetB = lineB * lenB;
            var offsetC = offsetA + offsetB;
            return pointOrigin + offsetC;
        }

        public WallModel[] GetLWall(WallModel wallModel)
        {
            if(wallModel == null)
                return null;
            // Sorts first, then accepts exactly two valid walls meeting within 1 degree of a right
            // angle. Anything else returns null.
            SortConnectingWalls();
            var wallList = FilterBadWalls(connectingWalls, wallModel);
            if(wallList == null || wallList.Count != 2)
                return null;
            int index = wallList.FindIndex(wall => wall.guid == wallModel.guid);
            int nextIndex = (index + 1)%wallList.Count;
            PointModel curPoint = GetOtherPoint(wallList[index]);
            PointModel nextPoint = GetOtherPoint(wallList[nextIndex]);
            float angle = Vector3.SignedAngle(curPoint.vec - vec, nextPoint.vec - vec, Vector3.up);
            float deltaAngle = Mathf.Abs(angle) - 90;
            if(Mathf.Abs(deltaAngle) > 1)
                return null;
            // The pair is ordered by the sign of the angle from the given wall to the other one,
            // so the same corner yields the same order whichever of its two walls is passed in.
            if(angle < 0)
                return new WallModel[2] { wallList[index], wallList[nextIndex] };
            else
                return new WallModel[2] { wallList[nextIndex], wallList[index] };
        }
        #endregion
    }
}
