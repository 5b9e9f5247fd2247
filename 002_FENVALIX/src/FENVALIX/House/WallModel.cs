/*
 * Holds one straight wall between two PointModel endpoints. It caches the wall's position,
 * direction and tangent, and its size as x length, y height and z thickness. It also holds two
 * face materials and the outline that its endpoints compute. Refresh derives the cached values
 * from the endpoints, while the public setters work the other way: they move the endpoints to fit
 * a new value, then ask the endpoints to refresh the walls they connect. Setting an endpoint
 * detaches the wall from the old PointModel, attaches it to the new one and records the new
 * point's guid. Changes are announced through SendDataChanged.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using Newtonsoft.Json;

namespace FENVALIX.House
{
    /// <summary>
    /// Under OptOut every public member is serialized unless marked [JsonIgnore], so the two
    /// material properties are left out while the endpoint guids and size are written.
    /// </summary>
    [JsonObject(MemberSerialization.OptOut)]
    public class WallModel : IModel
    {
        /// <summary>
        /// Filled by RefreshEdgePoints with the start point's edge points followed by the end
        /// point's, or with four copies of the start position for a zero-length wall;
        /// GetNearestSide, IsInsideWall and GetSideEdgePoints read it, so it is current only after
        /// Refresh.
        /// </summary>
        public List<Vector3> listEdgePoints { get; private set; } = new List<Vector3>();
        /// <summary>
        /// One array per endpoint that reported extra points in the last RefreshEdgePoints, so it
        /// holds zero to two entries.
        /// </summary>
        public List<Vector3[]> fillerPoints { get; private set; } = new List<Vector3[]>();
        
        /// <summary>
        /// _defaultMaterial is fixed here and is what ResetMaterial restores to both faces.
        /// </summary>
        public WallModel() : base() {
            _parentIdList = new List<Guid>();
            _defaultMaterial = HouseConstant.DEFAULT_MATERIAL;
            _frontMaterial = HouseConstant.DEFAULT_MATERIAL;
            _backMaterial = HouseConstant.DEFAULT_MATERIAL;
        }

        /// <summary>
        /// Both endpoints are attached without refreshing, so position, tangent, direction and
        /// length (size.x is 0 here) stay unset until Refresh runs; a null mat gives both faces the
        /// default material.
        /// </summary>
        public WallModel(PointModel start, PointModel end, float thickness, float height, Material mat = null) : this() {
            // size.x as length
            // size.y as height
            // size.z as thickness
            SetStartPoint(start, false);
            SetEndPoint(end, false);
            this.size = new Vector3(0, height, thickness);
            _frontMaterial = mat == null ? HouseConstant.DEFAULT_MATERIAL : mat;
            _backMaterial = mat == null ? HouseConstant.DEFAULT_MATERIAL : mat;
        }

        public const string WALL_NAME_CHANGE_EVENT = "wall_name_change_event";
        public const string WALL_SIZE_CHANGE_EVENT = "wall_size_change_event";
        public const string WALL_POSITION_CHANGE_EVENT = "wall_position_change_event";
        public const string WALL_DIRECTION_CHANGE_EVENT = "wall_direction_change_event";
        public const string WALL_TANGENT_CHANGE_EVENT = "wall_tangent_change_event";
        public const string WALL_FRONT_MATERIAL_CHANGE_EVENT = "wall_front_material_change_event";
        public const string WALL_BACK_MATERIAL_CHANGE_EVENT = "wall_back_material_change_event";
        public const string CONST_NAME = "Wall";

        public override string NAME { get { return CONST_NAME; } }
        public override Type ControllerType { get { return typeof(Wall); } }

        [JsonProperty]
        public Guid startPointGuid { get; set; }
       
        [JsonProperty]
        public Guid endPointGuid { get; set; }
        
        [JsonProperty]
        public Vector3 size { get; private set; }
        
        public Vector3 position { get; private set; }
        
        public Vector3 direction { get; private set; }
        
        public Vector3 tangent { get; private set; }
        
        public Vector3 inverseTangent { get { return tangent.Rotate(180); } }
        
        /// <summary>
        /// Recomputed from both endpoints on each read, so unlike the cached position it needs
        /// start and end to be set.
        /// </summary>
        public Vector3 midPoint { get { return (start.vec + end.vec) * 0.5f; } }
        
        private Material _defaultMaterial;
        private Material _frontMaterial;
        private Material _backMaterial;
        [JsonIgnore]
        public Material frontMaterial
        {
            get { return _frontMaterial; }
            set {
                // Assigning the material already in use sends no event; backMaterial behaves the
                // same.
                if (_frontMaterial != value) {
                    _frontMaterial = value;
                    SendDataChanged(WALL_FRONT_MATERIAL_CHANGE_EVENT, value);
                }
            }
        }
        [JsonIgnore]
        public Material backMaterial
        {
            get { return _backMaterial; }
            set {
                if (_backMaterial != value) {
                    _backMaterial = value;
                    SendDataChanged(WALL_BACK_MATERIAL_CHANGE_EVENT, value);
                }
            }
        }

        public PointModel start { get; private set; }
        public PointModel end { get; private set; }

        /// <summary>
        /// Shifts both endpoints by the offset from the old position. For example, moving from
        /// (0,0,0) to (1,0,0) with start (-2,0,0) and end (2,0,0) gives offset (1,0,0), start
        /// (-1,0,0) and end (3,0,0).
        /// </summary>
        public void SetPosition(Vector3 position, bool needRefresh = true, bool refreshPoints = true)
        {
            if (this.position == position) {
                return;
            }

            Vector3 offset = position - this.position;
            this.position = position;

            bool positionRefreshed = false;
            if (refreshPoints) {
                if (start != null)
                {
                    positionRefreshed = true;
                    start.SetPosition(start.vec + offset, false);
                }
                if (end != null)
                {
                    positionRefreshed = true;
                    end.SetPosition(end.vec + offset, false);
                }
            }
            // positionRefreshed is set only inside the refreshPoints branch, so no refresh happens
            // when refreshPoints is false or no endpoint exists; the other setters repeat this
            // pattern.
            if (needRefresh && positionRefreshed) {
                if (refreshPoints)
                {
                    RefreshByPoints();
                }
                else {
                    Refresh();
                }
            }

            SendDataChanged(WALL_POSITION_CHANGE_EVENT, position);
        }
        
        /// <summary>
        /// Rejects the zero vector and an unchanged direction, then places the endpoints at
        /// position minus and plus half the length along direction.Rotate(90).
        /// </summary>
        public void SetDirection(Vector3 direction, bool needRefresh = true, bool refreshPoints = true)
        {
            if (this.direction == direction || direction == Vector3.zero) {
                return;
            }

            this.direction = direction;
            bool positionRefreshed = false;
            if (refreshPoints) {
                Vector3 anchor = direction.Rotate(90) * size.x * 0.5f;
                if (start != null) {
                    positionRefreshed = true;
                    start.SetPosition(position - anchor, false);
                }
                if (end != null) {
                    positionRefreshed = true;
                    end.SetPosition(position + anchor, false);
                }
            }
            if (needRefresh && positionRefreshed) {
                if (refreshPoints) {
                    RefreshByPoints();
                }
                else {
                    Refresh();
                }
            }

            SendDataChanged(WALL_DIRECTION_CHANGE_EVENT, direction);
        }
        
        /// <summary>
        /// Places the endpoints half the length either side of position along the new tangent. For
        /// example, position (0,0,0), tangent (1,0,0) and size.x 4 give anchor (2,0,0), start
        /// (-2,0,0) and end (2,0,0).
        /// </summary>
        public void SetTangent(Vector3 tangent, bool needRefresh = true, bool refreshPoints = true)
        {
            if (this.tangent == tangent || tangent == Vector3.zero)
            {
                return;
            }

            this.tangent = tangent;
            bool positionRefreshed = false;
            if (refreshPoints) {
                Vector3 anchor = tangent * size.x * 0.5f;
                if (start != null) {
                    positionRefreshed = true;
                    start.SetPosition(position - anchor, false);
                }
                if (end != null) {
                    positionRefreshed = true;
                    end.SetPosition(position + anchor, false);
                }
            }
            if (needRefresh && positionRefreshed) {
                if (refreshPoints)
                {
                    RefreshByPoints();
                }
                else {
                    Refresh();
                }
            }

            SendDataChanged(WALL_TANGENT_CHANGE_EVENT, tangent);
        }
        
        /// <summary>
        /// The endpoints are re-placed along the current tangent using the new size.x, so even a
        /// height or thickness change rewrites both endpoint positions. The event carries the whole
        /// model, not just the size.
        /// </summary>
        public void SetSize(Vector3 size, bool needRefresh = true, bool refreshPoints = true)
        {
            if (this.size == size || size == Vector3.zero)
            {
                return;
            }

            this.size = size;
            bool positionRefreshed = false;
            if (refreshPoints) {
                Vector3 anchor = tangent * size.x * 0.5f;
                if (start != null) {
                    positionRefreshed = true;
                    start.SetPosition(position - anchor, false);
                }
                if (end != null) {
                    positionRefreshed = true;
                    end.SetPosition(position + anchor, false);
                }
            }
            if (needRefresh && positionRefreshed) {
                if (refreshPoints)
                {
                    RefreshByPoints();
                }
                else {
                    Refresh();
                }
            }

            SendDataChanged(WALL_SIZE_CHANGE_EVENT, this);
        }
        
        public void SetLength(float length, bool needRefresh = true, bool refreshPoints = true)
        {
            // size is a struct property, so a copy is edited and passed back through SetSize to
            // keep its checks and event; SetHeight and SetThickness do the same.
            Vector3 size = this.size;
            size.x = length;
            SetSize(size, needRefresh, refreshPoints);
        }
        
        public void SetHeight(float height, bool needRefresh = true, bool refreshPoints = true)
        {
            Vector3 size = this.size;
            size.y = height;
            SetSize(size, needRefresh, refreshPoints);
        }
        
        public void SetThickness(float thickness, bool needRefresh = true, bool refreshPoints = true)
        {
            Vector3 size = this.size;
            size.z = thickness;
            SetSize(size, needRefresh, refreshPoints);
        }
        
        public float GetLength()
        {
            return size.x;
        }
        
        public float GetHeight()
        {
            return size.y;
        }
        
        public float GetThickness()
        {
            return size.z;
        }

        /// <summary>
        /// Passing the point already set does nothing. Otherwise the wall leaves the old point,
        /// passing needRefresh on, and joins the new one with refresh off. RefreshConnectingWalls
        /// then runs once on the new point.
        /// </summary>
        public void SetStartPoint(PointModel startPoint, bool needRefresh = true)
        {
            if (start == startPoint) return;
            if (start != null) start.RemoveWall(this, needRefresh);
            start = startPoint;
            // With a null point the wall is only detached, and startPointGuid keeps the old
            // point's guid.
            if (startPoint == null) return;
            start.AddWall(this, false);
            this.startPointGuid = start.guid;
            if (needRefresh) start.RefreshConnectingWalls();
        }
        
        public void SetEndPoint(PointModel endPoint, bool needRefresh = true)
        {
            if (end == endPoint) return;
            if (end != null) end.RemoveWall(this, needRefresh);
            end = endPoint;
            if (endPoint == null) return;
            end.AddWall(this, false);
            this.endPointGuid = end.guid;
            if (needRefresh) end.RefreshConnectingWalls();
        }
        
        public void SetStartAndEndPoint(PointModel startPoint, PointModel endPoint, bool needRefresh = true)
        {
            // The start point is set without refresh, so only the end point's connecting walls are
            // refreshed.
            SetStartPoint(startPoint, false);
            SetEndPoint(endPoint, needRefresh);
        }
        
        /// <summary>
        /// Matches by guid; start is checked first, and if neither guid matches the wall is
        /// unchanged.
        /// </summary>
        public void ReplacePoint(PointModel from, PointModel to, bool needRefresh = true)
        {
            if (startPointGuid == from.guid) {
                SetStartPoint(to, needRefresh);
            }
            else if (endPointGuid == from.guid) {
                SetEndPoint(to, needRefresh);
            }
        }

        /// <summary>
        /// Each setter runs with needRefresh and refreshPoints off, so no endpoint moves and no
        /// refresh recurses, though each still sends its event. For example, start (0,0,0) and end
        /// (4,0,0) give position (2,0,0), tangent (1,0,0), direction Cross((4,0,0), up) normalized
        /// = (0,0,1) and length 4.
        /// </summary>
        public void Refresh()
        {
            if (start == null || end == null) return; 
            SetPosition((start.vec + end.vec) * 0.5f, false, false);
            SetTangent((end.vec - start.vec).normalized, false, false);
            SetDirection(Vector3.Cross(end.vec - start.vec, Vector3.up).normalized, false, false);
            SetLength(Vector3.Distance(start.vec, end.vec), false, false);
            RefreshEdgePoints(start, end);
        }

        public void RefreshByPoints()
        {
            if (start != null) start.RefreshConnectingWalls();
            if (end != null) end.RefreshConnectingWalls();
        }

        private void RefreshEdgePoints(PointModel startPoint, PointModel endPoint)
        {
            listEdgePoints.Clear();
            fillerPoints.Clear();
            // A zero-length wall gets four copies of the start position, so the outline still has
            // four entries.
            if (start.vec == end.vec) {
                for (var i=0;i<4;i++)  listEdgePoints.Add(start.vec);
            }
            else {
                Vector3[] extraPoints;
                var lst = startPoint.GetEdgePoints(this, out extraPoints);
                if (lst != null) listEdgePoints.AddRange(lst);
                if (extraPoints != null) fillerPoints.Add(extraPoints);

                extraPoints = null;
                lst = endPoint.GetEdgePoints(this, out extraPoints);
                if (lst != null) listEdgePoints.AddRange(lst);
                if (extraPoints != null) fillerPoints.Add(extraPoints);
            }
     
            SendDataChanged(WALL_SIZE_CHANGE_EVENT, this);
        }

        /// <summary>
        /// Corners sit at half the length on local x and half the thickness on local z, in the
        /// order (-L,+T), (+L,+T), (+L,-T), (-L,-T), then are rotated to face direction and moved
        /// to position.
        /// </summary>
        private List<Vector3> GenerateEdgePointsFromSize(Vector3 size)
        {
            List<Vector3> listPoints = new List<Vector3>();
            //列出四个端点坐标，坐标为局部坐标+position
            float halfLength = size.x * 0.5f;
            float halfThickness = size.z * 0.5f;
            var quaternion = Quaternion.LookRotation(direction);
            listPoints.Add(quaternion * new Vector3(-halfLength, 0, halfThickness) + position);
            listPoints.Add(quaternion * new Vector3(halfLength, 0, halfThickness) + position);
            listPoints.Add(quaternion * new Vector3(halfLength, 0, -halfThickness) + position);
            listPoints.Add(quaternion * new Vector3(-halfLength, 0, -halfThickness) + position);

            return listPoints;
        }

        public bool Contains(PointModel point)
        {
            if (start == point || end == point) return true;
            return false;
        }

        public PointModel GetSharedPoint(WallModel other)
        {
            if (other == null) return null;
            if (other.Contains(start)) return start;
            if (other.Contains(end)) return end;
            return null;
        }

        public PointModel GetAnotherPoint(PointModel point)
        {
            if (point == null) return null;
            if (start == point) return end;
            if (end == point) return start;
            return null;
        }

        /// <summary>
        /// 获得相对靠近position位置那端墙体，连接到的L墙体
        /// </summary>
        /// <param name="position"></param>
        /// <returns></returns>
        public WallModel[] GetLWall(Vector3 position) {
            if (start == null || end == null) {
                return null;
            }
            float startSqrMagnitude = (start.vec - position).sqrMagnitude;
            float endSqrMagnitude = (end.vec - position).sqrMagnitude;
            // Compares squared distances; on a tie the end point is chosen.
            PointModel nearestPoint = startSqrMagnitude < endSqrMagnitude ? start : end;
            return nearestPoint.GetLWall(this);
        }
        /// <summary>
        /// 根据当前位置，获取墙体最近的一侧
        /// </summary>
        /// <param name="position"></param>
        /// <returns></returns>
        public List<Vector3> GetNearestSide(Vector3 position) {
            if (start == null || end == null || listEdgePoints == null) {
                return null;
            }
            var stratEndVec = (end.vec - start.vec);
            var toPosVec = (position -  start.vec);
            // The sign of the XZ cross product of start-to-end with start-to-position gives the
            // side. For example, start (0,0,0), end (1,0,0) and position (0,0,1) give 1*1 - 0*0 =
            // 1, so isLeft is true. Mathf.Sign returns 1 for zero, so a position on the line
            // counts as left.
            bool isLeft =  Mathf.Sign(stratEndVec.x*toPosVec.z - stratEndVec.z*toPosVec.x) > 0;
            List<Vector3> sidePoints = new List<Vector3>();
            for (int i = 0; i < listEdgePoints.Count; i++) {
                float val = 0;
                var pos = listEdgePoints[i];
                // Outline points that coincide with an endpoint lie on the line, so they are
                // skipped.
                if (pos == start.vec || pos == end.vec) continue;
                toPosVec = (pos -  start.vec);
                val = Mathf.Sign(stratEndVec.x*toPosVec.z - stratEndVec.z*toPosVec.x);
                if (isLeft == (val > 0)){
                    sidePoints.Add(pos);
                }
            }
            return sidePoints;
        }

        public bool IsInsideWall(Vector2 position) {
            return HouseMath.ContainsPoint(position, listEdgePoints.Select(v => v.XZToVector2()).ToArray());
        }

        public bool HasBothPoint(Guid point1Guid, Guid point2Guid)
        {
            return (this.startPointGuid == point1Guid && this.endPointGuid == point2Guid) ||
                (this.startPointGuid == point2Guid && this.endPointGuid == point1Guid);// 两点相连
        }

        /// <summary>
        /// Returns null unless the wall joins both points, and true when it runs from point2 to
        /// point1. For example, a wall from A to B gives false for (A, B) and true for (B, A).
        /// </summary>
        public bool? IsBackSide(Guid point1Guid, Guid point2Guid) {
            if (!HasBothPoint(point1Guid, point2Guid)) {
                return null;
            }
            return startPointGuid == point2Guid;
        }

        /// <summary>
        /// 从一侧边缘点
        /// </summary>
        /// <param name="isFrontSide"></param>
        /// <returns></returns>
        public List<Vector3> GetSideEdgePoints(bool isFrontSide)
        {
            if (listEdgePoints == null || listEdgePoints.Count <= 2) {
                return null;
            }
            var side = isFrontSide ? 1 : -1;
            var localPosList = ConvertWorldToLocal(listEdgePoints);
            // In local space the front side keeps the two highest-z points ordered by ascending x,
            // and the back keeps the two lowest ordered by descending x. For example, local
            // (-2,0,0.1), (2,0,0.1), (2,0,-0.1), (-2,0,-0.1) give front (-2,0,0.1), (2,0,0.1) and
            // back (2,0,-0.1), (-2,0,-0.1).
            localPosList = localPosList.OrderBy(p => p.z * (-side)).Take(2).OrderBy(p => p.x * side).ToList();
            return ConvertLocalToWorld(localPosList);
        }

        /// <summary>
        /// Removes position and undoes the yaw of LookRotation(direction) by rotating 360 minus
        /// that angle about y; ConvertLocalToWorld applies the yaw back, so the two are inverses
        /// about y.
        /// </summary>
        private List<Vector3> ConvertWorldToLocal(List<Vector3> worldPosList) {
            var newPosList = new List<Vector3>();
            var angle = Quaternion.LookRotation(direction).eulerAngles.y;
            var removeAngle = 360 - angle;
            var quaternion = Quaternion.Euler(0, removeAngle, 0f);
            for (int i = 0; i < worldPosList.Count; i++) {
                var localPos = quaternion * (worldPosList[i] - position);
                newPosList.Add(localPos);
            }
            return newPosList;
        }

        private List<Vector3> ConvertLocalToWorld(List<Vector3> localPosList) {
            var newPosList = new List<Vector3>();
            var angle = Quaternion.LookRotation(direction).eulerAngles.y;
            var quaternion = Quaternion.Euler(0, angle, 0f);
            for (int i = 0; i < localPosList.Count; i++) {
                var localPos = quaternion * localPosList[i] + position;
                newPosList.Add(localPos);
            }
            return newPosList;
        }

        /// <summary>
        /// Goes through the setters, so an event is sent only for a face whose material actually
        /// changes.
        /// </summary>
        public void ResetMaterial()
        {
            this.frontMaterial = this._defaultMaterial;
            this.backMaterial = this._defaultMaterial;
        }
    }
}
