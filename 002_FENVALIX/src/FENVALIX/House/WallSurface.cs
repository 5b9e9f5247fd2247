/*
 * Renders and selects one face of a wall. Init attaches it under a WallView and adds its
 * components, and Repaint rebuilds a thin extruded slab between two side points. Selection state
 * and pointer-down handling are delegated to the parent WallView. A left click selects this face,
 * then follows runs of parallel walls from both ends and adds the matching face of each.
 * GetParallelNeighbour decides which wall continues the run. The same test adjusts the second UV
 * set.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using HighlightingSystem;

namespace FENVALIX.House
{
    /// <summary>
    /// 墙体里的每一面
    /// </summary>
    public class WallSurface : MonoBehaviour, ISelectable
    {
        public MeshFilter meshFilter
        {
            get;
            private set;
        }

        public MeshRenderer meshRenderer
        {
            get;
            private set;
        }

        public ESide side
        {
            get;
            private set;
        }

        public WallView parent { get; private set; }

        public enum ESide
        {
            Front = 0,
            Back = 1,
            Count = 2
        }
        MeshCollider _collider;
        Highlighter _highlighter;

        /// <summary>
        /// Must run before Repaint, SetMaterial or TurnOnHighlight, which use the components added
        /// here; the face sits at the WallView's origin unrotated, so its mesh is in the wall
        /// view's space.
        /// </summary>
        public void Init(WallView parent, ESide side)
        {
            this.parent = parent;
            this.side = side;
            this.name =  "Wall Inner " + (side == ESide.Front ? "Front" : "Back");
            this.transform.SetParent(parent.transform);
            this.transform.localPosition = Vector3.zero;
            this.transform.localRotation = Quaternion.identity;

            meshRenderer = gameObject.AddComponent<MeshRenderer>();
            meshRenderer.material = HouseConstant.DEFAULT_MATERIAL;
            meshRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;

            meshFilter = gameObject.AddComponent<MeshFilter>();

            _highlighter = gameObject.AddComponent<Highlighter>();
            _highlighter.constantColor = HouseHighlightColors.SELECTED_COLOR;
            _highlighter.overlay = true;
        }

        public void SetIsSelectable(bool enabled)
        {
            parent.SetIsSelectable(enabled);
        }

        public bool IsSelectable()
        {
            return parent.IsSelectable();
        }

        public int MinimumClickCount()
        {
            return parent.MinimumClickCount();
        }

        public void OnPointerDown(PointerEventData eventData)
        {
            parent.OnPointerDown(eventData);
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            // Acts only on a selectable face, a left click and at least MinimumClickCount clicks.
            if (!IsSelectable() || eventData.button != PointerEventData.InputButton.Left
                || eventData.clickCount < MinimumClickCount())
                return;

            HouseInput.instance.SetSelectedGameObject(this.gameObject, eventData);
            WallModel wallModel = this.parent.GetController<Wall>().GetModel<WallModel>();
            SelectOtherWallSurface(wallModel, this.side, -1, eventData);
            SelectOtherWallSurface(wallModel, this.side, 1, eventData);
        }
        private void SelectOtherWallSurface(WallModel wallModel, ESide side, int direction, PointerEventData eventData) {
            List<WallSurface> wallSurfaceList = new List<WallSurface>();
            GetOtherAlignedWallSurfaces(wallModel, side, direction, ref wallSurfaceList);
            for (int i = 0; i < wallSurfaceList.Count; i++) {
                HouseInput.instance.AddSelectedGameObject(wallSurfaceList[i].gameObject, eventData, true);
            }
        }

        public void OnSelect(BaseEventData eventData)
        {
            parent.OnSelect(eventData);
            // Also adds the parent wall's object to the selection.
            HouseInput.instance.AddSelectedGameObject(parent.gameObject, eventData as PointerEventData, false);
            TurnOnHighlight(true);
        }

        public void OnDeselect(BaseEventData eventData)
        {
            parent.OnDeselect(eventData);
        }

        public void Repaint(Vector3[] sidePoints, float height, Mesh lightmapPrefabMesh)
        {
            // Only exactly two side points are accepted. The footprint spans their x values and
            // lies 0.0005 either side of the first point's z. For example, (-2,0,0.1) and
            // (2,0,0.1) give x -2..2 and z 0.0995..0.1005.
            if (sidePoints.Length != 2) return;

            Destroy(_collider);
            Vector3[] pillarPoints = new Vector3[4];
            pillarPoints[0] =  new Vector3(sidePoints[0].x, 0, sidePoints[0].z + 0.0005f);
            pillarPoints[1] =  new Vector3(sidePoints[1].x, 0, sidePoints[0].z + 0.0005f);
            pillarPoints[2] =  new Vector3(sidePoints[1].x, 0, sidePoints[0].z - 0.0005f);
            pillarPoints[3] =  new Vector3(sidePoints[0].x, 0, sidePoints[0].z - 0.0005f);

            Mesh mesh = this.meshFilter.mesh;
            mesh.Clear(false);
            DynamicPolygon.Extrude(pillarPoints, height, ref mesh, lightmapPrefabMesh, false);
            SetupUV2(pillarPoints, ref mesh);

            _collider = gameObject.AddComponent<MeshCollider>();
        }
        
        /// <summary>
        /// Where a parallel neighbour continues this face, second-UV x values on that end are
        /// pulled in: below 0.5 to 0.2 at the start and above 0.5 to 0.8 at the end, with exactly
        /// 0.5 left alone. The first points.Length * 2 entries, eight here, are not touched.
        /// </summary>
        private void SetupUV2(Vector3[] points, ref Mesh mesh) {
            WallModel wallModel = parent.GetController<Wall>().GetModel<WallModel>();
            bool hasNeighbourStart = GetParallelNeighbour(wallModel, this.side, -1) != null;
            bool hasNeighbourEnd = GetParallelNeighbour(wallModel, this.side, 1) != null;

            Vector2[] uv2 = mesh.uv2;
            for (int i = points.Length * 2; i < uv2.Length; i++) {
                if (hasNeighbourStart && uv2[i].x < 0.5f) {
                    uv2[i].x = 0.2f;
                }
                if (hasNeighbourEnd && uv2[i].x > 0.5f) {
                    uv2[i].x = 0.8f;
                }
            }
            mesh.uv2 = uv2;
        }

        /// <summary>
        /// direction must be -1 or 1, otherwise point stays null; for the front face -1 picks the
        /// start and 1 the end, and the back face takes the reverse.
        /// </summary>
        private WallModel GetParallelNeighbour(WallModel wallModel, ESide side, int direction) {
            PointModel point = null;
            switch (direction) {
                case -1:
                    point = side == ESide.Front? wallModel.start : wallModel.end;
                    break;
                case 1:
                    point = side == ESide.Front? wallModel.end : wallModel.start;
                    break;
            }

            int index = point.connectingWalls.IndexOf(wallModel);
            // Steps through connectingWalls with wrap-around: index 0, direction -1 and three
            // walls give (0 - 1 + 3) % 3 = 2. A lone wall gives nextIndex equal to index and
            // returns null.
            int nextIndex = (index + direction + point.connectingWalls.Count) % point.connectingWalls.Count;
            if (index != nextIndex) {
                WallModel nextWallModel = point.connectingWalls[nextIndex];
                // Unity's Vector3 equality tolerates tiny differences.
                if ((wallModel.direction == nextWallModel.direction 
                        || wallModel.direction == -nextWallModel.direction )) {
                    return nextWallModel;
                }
            }
            return null;
        }

        public void TurnOnHighlight(bool enable)
        {
            this._highlighter.constant = enable;
        }
        
        public void SetMaterial(Material material)
        {
            this.meshRenderer.sharedMaterial = material;
        }

        /// <summary>
        /// Recurses along the run, adding one face per parallel wall in chain order until no
        /// neighbour follows.
        /// </summary>
        public void GetOtherAlignedWallSurfaces(WallModel wallModel, ESide side, int direction, ref List<WallSurface> wallSurfaces)
        {
            WallModel nextWallModel = GetParallelNeighbour(wallModel, side, direction);

            if (nextWallModel != null)
            {
                // 如果不是共线墙，则判断该侧是否反过来
                if (nextWallModel.direction != wallModel.direction)
                {
                    // An opposite-facing neighbour has its faces swapped relative to this wall.
                    side = side == WallSurface.ESide.Front ? WallSurface.ESide.Back : WallSurface.ESide.Front;
                }

                WallView nextWallView = House.instance.GetController<Wall>(nextWallModel.guid).GetView<WallView>();
                wallSurfaces.Add(nextWallView.GetSurface(side));

                GetOtherAlignedWallSurfaces(nextWallModel, side, direction, ref wallSurfaces);
            }
        }

        /// <summary>
        /// Only triangles whose three vertices lie above the mesh's middle z count. Each triangle
        /// is measured in x and y, since assigning a Vector3 to a Vector2 drops z. For example,
        /// that face spanning x -2..2 at height 3 sums to 12.
        /// </summary>
        public float GetSurfaceArea()
        {
            var vertices = meshFilter.mesh.vertices;
            float minZ = float.MaxValue;
            float maxZ = float.MinValue;
            for (int i = 0; i < vertices.Length; ++i)
            {
                minZ = Mathf.Min(minZ, vertices[i].z);
                maxZ = Mathf.Max(maxZ, vertices[i].z);
            }
            var middleZ = (minZ + maxZ) * 0.5f;

            float area = 0f;
            var triangles = meshFilter.mesh.triangles;
            Vector2[] points = new Vector2[3];
            for (int i = 0; i < triangles.Length; i += 3)
            {
                var valid = true;
                for (int j = 0; j < 3; ++j)
                {
                    if (vertices[triangles[i + j]].z <= middleZ)
                    {
                        valid = false;
                    }
                    points[j] = vertices[triangles[i + j]];
                }
                if (valid)
                {
                    area += Mathf.Abs(Math2D.CalculatePolygonArea(points));
                }
            }
            return area;
        }
    }
}
