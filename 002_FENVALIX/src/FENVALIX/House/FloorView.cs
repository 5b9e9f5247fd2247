/*
 * Draws and selects a room's floor. Init builds a polygon mesh from the room model's inner points,
 * applies a material, and adds a mesh collider and a highlighter on the foundation layer. A
 * pointer-up resolves the floor under the hit point and selects it through HouseInput, and select
 * and deselect switch the constant highlight on and off. Setting CurrentMaterial also passes the
 * material to those of the room's walls for which IsRoomBigger holds.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using HighlightingSystem;
using System.Collections.Generic;

namespace FENVALIX.House
{
    public class FloorView : ASelectableView
    {
        private MeshRenderer _meshRenderer;

        private Highlighter _highlighter;

        private MeshCollider _collider;

        public FloorView() { }

        protected override void Init(IModel model)
        {
            // The MeshFilter must exist before Repaint, which reads it through GetComponent.
            MeshFilter meshFilter = gameObject.AddComponent<MeshFilter>();
            _meshRenderer = gameObject.AddComponent<MeshRenderer>();

            FloorModel floorModel = model as FloorModel;
            if (floorModel != null)
            {
                // A missing material is written back into the model as the default, so the model
                // and the renderer agree.
                if (floorModel.currentMaterial == null)
                {
                    floorModel.currentMaterial = HouseConstant.DEFAULT_MATERIAL;
                }
                Repaint(floorModel);

                CurrentMaterial = floorModel.currentMaterial;

                // The collider, layer and highlighter are only created for a FloorModel, and
                // SetIsSelectable and TurnOnHighlight depend on them.
                _collider = gameObject.AddComponent<MeshCollider>();
                gameObject.layer = (int)LayerSettings.FOUNDATION;

                _highlighter = gameObject.AddComponent<Highlighter>();
                _highlighter.constantColor = HouseHighlightColors.FLOOR_COLOR;
                _highlighter.overlay = true;
            }
        }

        public override void OnPointerUp(PointerEventData eventData)
        {
            // The floor is found again from the world hit point projected onto XZ, so the checks
            // below read the resolved floor's view rather than this instance's fields.
            Vector2 location = eventData.pointerPressRaycast.worldPosition.XZToVector2();
            Floor floor = HouseHelper.GetFloorFromLocation(location);
            if (floor == null)
            {
                return;
            }
            FloorView floorView = floor.GetView<FloorView>();
            if (!floorView._enableSelection)
            {
                return;
            }
            if (eventData.button != PointerEventData.InputButton.Left)
            {
                return;
            }
            // With a minimum of 2, a single click (clickCount 1) returns here without selecting.
            if (eventData.clickCount < floorView.MinimumClickCount())
            {
                return;
            }
            HouseInput.instance.SetSelectedGameObject(floorView.gameObject, eventData);
        }

        public override void SetIsSelectable(bool enabled)
        {
            base.SetIsSelectable(enabled);
            // Turning selection off also disables the mesh collider, so physics raycasts no longer
            // hit the floor.
            _collider.enabled = enabled;
        }

        protected override void OnSelectHandling(BaseEventData eventData)
        {
            TurnOnHighlight(true);
        }

        protected override void OnDeselectHandling(BaseEventData eventData)
        {
            TurnOnHighlight(false);
        }

        #region public methods

        /// <summary>
        /// 重画
        /// </summary>
        /// <param name="floorModel"></param>
        public void Repaint(FloorModel floorModel)
        {
            // The object moves to the room position and the points become offsets from it; for a
            // room at (2, 0, 3), a point at (5, 0, 3) becomes (3, 0, 0).
            gameObject.transform.position = floorModel.roomModel.position;
            List<Vector3> innerPoints = floorModel.roomModel.innerPoints;
            Vector3[] pointPositions = new Vector3[innerPoints.Count];
            for (int i = 0; i < innerPoints.Count; ++i)
            {
                pointPositions[i] = innerPoints[i] - gameObject.transform.position;
            }

            Mesh mesh = GetComponent<MeshFilter>().mesh;
            // The previous geometry is cleared before DynamicSurface fills the same mesh by
            // reference.
            mesh.Clear(false);
            DynamicSurface.Generate(pointPositions, Vector3.up, ref mesh);
        }

        public Material CurrentMaterial
        {
            get
            {
                return _meshRenderer.sharedMaterial;
            }
            set
            {
                // sharedMaterial assigns the material asset itself, not a copy for this renderer
                // only.
                _meshRenderer.sharedMaterial = value;
                UpdateWallFloor(value);
            }
        }

        public void TurnOnHighlight(bool enable)
        {
            _highlighter.constant = enable;
        }

        #endregion

        #region private methods

        private void UpdateWallFloor(Material material)
        {
            // Returns quietly when the floor has no room model or House.instance is null.
            // Otherwise only the room's walls for which IsRoomBigger holds get the material.
            Floor floor = GetController<Floor>();

            RoomModel roomModel = floor.GetModel<FloorModel>().roomModel;
            if(roomModel == null)
            {
                return;
            }
            if (House.instance == null)
            {
                return;
            }
            List<Wall> walls = House.instance.GetControllers<Wall>(roomModel.wallRefList);
            for(int i=0;i < walls.Count;++i)
            {
                if(walls[i].IsRoomBigger(roomModel))
                {
                    walls[i].SetFloorMaterial(material);
                }
            }
        }

        #endregion
    }
}
