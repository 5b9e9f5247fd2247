/*
 * View for the corner window, built from three box colliders in an L shape: a segment along local
 * x, a leg along local z, and a square joint at the corner. Each of the three is paired with a
 * flat top collider lifted to the top of the wall. Dragging uses a corner behaviour that reports
 * arrays of walls, and the last array seen is what the drop hands to the controller. UpdateSize
 * rebuilds all six boxes from the size and the thickness pair, then moves the top boxes to the
 * height of the first parent wall.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

namespace FENVALIX.House
{
    public class LWindowView : IOpeningView
    {
        private BoxCollider _colliderL;
        private BoxCollider _colliderJoint;
        private Wall[] _curParents = null;

        private BoxCollider _topColliderL;
        private BoxCollider _topColliderJoint;
        
        public LWindowView() { }

        protected override void Init(IModel model)
        {
            // The extra colliders are added before base.Init, so they already exist if that
            // initialisation reaches UpdateSize.
            _colliderL = gameObject.AddComponent<BoxCollider>();
            _colliderJoint = gameObject.AddComponent<BoxCollider>();

            _topColliderL = gameObject.AddComponent<BoxCollider>();
            _topColliderJoint = gameObject.AddComponent<BoxCollider>();
            
            base.Init(model);
        }

        protected override void InitDragBehavior()
        {
            SetDragBehavior<DragOnTheWallCornerBehavior>();
        }

        protected override void OnBeginDragHandling(PointerEventData eventData)
        {
            GetDragBehavior<DragOnTheWallCornerBehavior>().heightToFloor = _heightToGround;
            GetDragBehavior<DragOnTheWallCornerBehavior>().objSize = _collider.size;
        }

        protected override object OnEndDragHandling(PointerEventData eventData)
        {
            return _curParents;
        }
        
        protected override object OnDragHandling(object dragResultObject)
        {
            Wall[] walls = dragResultObject as Wall[];
            if (walls != null)
            {
                _curParents = walls;
            }

            return _curParents;
        }

        public void UpdateSize(Vector3 size, Vector2 thickness)
        {
            // Both thickness entries get 0.005 added before use. Example: size (1.2, 1.5, 0.6)
            // with thickness (0.2, 0.2) gives a segment of (1.2, 1.5, 0.205) centred at (0.6,
            // 0.75, 0), a leg of (0.205, 1.5, 0.6) centred at (0, 0.75, 0.3), and a joint of
            // (0.205, 1.5, 0.205) at (0, 0.75, 0).
            thickness.x += 0.005f;
            thickness.y += 0.005f;

            Vector3 sizeWall = new Vector3(size.x, size.y, thickness.y);
            Vector3 centerWall = new Vector3(size.x * 0.5f, size.y * 0.5f, 0f);

            Vector3 sizeL = new Vector3(thickness.x, size.y, size.z);
            Vector3 centerL = new Vector3(0f, size.y * 0.5f, size.z * 0.5f);

            Vector3 sizeJoint = new Vector3(thickness.x, size.y, thickness.y);
            Vector3 centerJoint = new Vector3(0f, size.y * 0.5f, 0f);

            _collider.size = sizeWall;
            _collider.center = centerWall;

            _colliderL.size = sizeL;
            _colliderL.center = centerL;

            _colliderJoint.size = sizeJoint;
            _colliderJoint.center = centerJoint;

            UpdateTopColliderSize(sizeWall, sizeL, sizeJoint);

            UpdateTopColliderHeight();
        }

        /// <summary>
        /// Each top box has the same footprint as its lower box but is 0.001 tall; the centres are
        /// set separately in UpdateTopColliderHeight.
        /// </summary>
        private void UpdateTopColliderSize(Vector3 size, Vector3 sizeL, Vector3 sizeJoint)
        {
            size.y     = 0.001f;
            sizeL.y    = 0.001f;
            sizeJoint.y = 0.001f;
            _topCollider.size      = size;
            _topColliderL.size     = sizeL;
            _topColliderJoint.size = sizeJoint;
        }

        protected override void UpdateTopColliderHeight()
        {
            // Falls back to 2.8 plus 0.001 when the opening has no parent or when its first parent
            // is not found as a Wall.
            float height = 2.8f + 0.001f;

            List<Guid> parentIds = GetController<IHouseContainer>().GetModel<IHouseContainerModel>().parentIdList;
            if (parentIds.Count > 0)
            {
                Wall wall = House.instance.GetController<Wall>(parentIds[0]);
                if (wall != null)
                    height = wall.GetModel<WallModel>().size.y + 0.001f;
            }

            // Turns the world height into a local centre height: a wall 2.8 tall with the window
            // at y 0.9 gives a centre y of 1.901.
            height -= transform.position.y;

            Vector3 center     = _collider.center;
            Vector3 centerL    = _colliderL.center;
            Vector3 centerJoint = _colliderJoint.center;
            center.y           = height;
            centerL.y          = height;
            centerJoint.y       = height;
            _topCollider.center      = center;
            _topColliderL.center     = centerL;
            _topColliderJoint.center = centerJoint;
        }
    }
}
