/*
 * Base view for draggable house objects. Init adds a trigger box and a flat top box, lets the
 * subclass pick a drag behavior, applies the model's position and direction, and enables dragging
 * and selection. Begin and end drag switch the dragging state in this view and in HouseInput.
 * While dragging, Update drives the drag behavior once per frame and reports each step as a
 * DRAG_EVENT, and subclasses hook in through the virtual handling methods. The top box's height
 * follows the first parent wall's height.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

namespace FENVALIX.House
{
    public abstract class IHouseContainerView : ASelectableView, IDraggable
    {
        public const string DRAG_EVENT = "drag_event";
        public const string BEGIN_DRAG_EVENT = "begin_drag_event";
        public const string END_DRAG_EVENT = "end_drag_event";

        protected BoxCollider _collider;
        protected BoxCollider _topCollider;

        private Collider _parentCollider;

        protected abstract void InitDragBehavior();
        protected abstract void OnSetDragBehavior();

        protected IHouseContainerView() { }

        protected override void Init(IModel model)
        {
            _collider = gameObject.AddComponent<BoxCollider>();
            // The main box is a trigger; the top box stays solid.
            _collider.isTrigger = true;
            _topCollider = gameObject.AddComponent<BoxCollider>();

            InitDragBehavior();

            // Both colliders must exist before UpdatePosition below, because it recomputes the top
            // box's height.
            IHouseContainerModel containerModel = model as IHouseContainerModel;

            if (containerModel != null)
            {
                UpdatePosition(containerModel.position);
                UpdateDirection(containerModel.direction);
            }

            _isDragging = false;
            _enableDrag = true;

            SetIsSelectable(true);
        }

        private bool _isDragging;

        private bool _enableDrag;

        private void Update()
        {
            // Drag steps come from here, once per frame, rather than from the
            // OnDrag(PointerEventData) callback, which is empty.
            if (_isDragging && _enableDrag)
            {
                OnDrag();
            }
        }

        protected override void OnSelectHandling(BaseEventData eventData)
        {
        }

        protected override void OnDeselectHandling(BaseEventData eventData)
        {
        }

        #region IDraggable implementation

        private IDragBehavior _dragBehavior;

        public TDragBehavior SetDragBehavior<TDragBehavior>() where TDragBehavior: class
        {
            try
            {
                // The behavior type is constructed with this transform as its only argument. If
                // construction throws, the error is logged and the previous behavior stays. A type
                // that is not an IDragBehavior leaves null.
                _dragBehavior = Activator.CreateInstance(typeof(TDragBehavior), new object[] { transform }) as IDragBehavior;
                OnSetDragBehavior();
            }
            catch (Exception e)
            {
                Debug.LogErrorFormat("Drag behavior creation error: {0}", e.Message);
            }

            return _dragBehavior as TDragBehavior;
        }

        public TDragBehavior GetDragBehavior<TDragBehavior>() where TDragBehavior : class
        {
            return _dragBehavior as TDragBehavior;
        }

        protected virtual void OnBeginDragHandling(PointerEventData eventData)
        {

        }

        public void OnBeginDrag(PointerEventData eventData)
        {
            if (!_enableDrag)
            {
                return;
            }
            // A drag starts only when dragging is enabled, HouseInput has this object selected,
            // and the left button is used.
            if (!HouseInput.instance.IsSelected(gameObject))
            {
                return;
            }
            if (eventData.button != PointerEventData.InputButton.Left)
            {
                return;
            }
            _isDragging = true;
            HouseInput.instance.isDragging = true;

            // The subclass hook runs before the behavior's BeginDrag, and the event is sent last.
            OnBeginDragHandling(eventData);

            _dragBehavior.BeginDrag();

            SendViewEvent(BEGIN_DRAG_EVENT);
        }


        protected virtual object OnEndDragHandling(PointerEventData eventData)
        {
            return null;
        }

        public void OnEndDrag(PointerEventData eventData)
        {
            if (!_enableDrag)
            {
                return;
            }
            // Ending checks only _enableDrag. It clears both this view's and HouseInput's dragging
            // flags, and the subclass result is sent as the END_DRAG_EVENT argument.
            _isDragging = false;
            _dragBehavior.EndDrag();
            HouseInput.instance.isDragging = false;

            object result = OnEndDragHandling(eventData);

            SendViewEvent(END_DRAG_EVENT, result);
        }


        protected virtual object OnDragHandling(object dragResultObject)
        {
            return null;
        }

        private void OnDrag()
        {
            // Each step passes the behavior's result through OnDragHandling and sends what that
            // returns with DRAG_EVENT; the base version returns null.
            object dragResultObject = _dragBehavior.DoDrag();

            object result = OnDragHandling(dragResultObject);

            SendViewEvent(DRAG_EVENT, result);
        }

        public void OnDrag(PointerEventData eventData)
        {

        }

        public void SetIsDraggable(bool enabled)
        {
            _enableDrag = enabled;
        }
        #endregion

        #region public methods

        public virtual void UpdateSize(Vector3 size)
        {
            // The box gains 0.010 in z and sits on the pivot; a size of (1, 2, 0.5) gives a box of
            // (1, 2, 0.51) centered at (0, 1, 0).
            _collider.size = size + new Vector3(0, 0, 0.010f);
            _collider.center = new Vector3(0f, size.y * 0.5f, 0f);

            UpdateTopColliderSize(size);
            UpdateTopColliderHeight();
        }

        public virtual void UpdatePosition(Vector3 position)
        {
            gameObject.transform.position = position;
            // The top box's local height depends on the world y, so every move recomputes it.
            UpdateTopColliderHeight();
        }

        public virtual void UpdateDirection(Vector3 direction)
        {
            transform.forward = direction;
        }
        #endregion

        #region private methods

        private void UpdateTopColliderSize(Vector3 size)
        {
            // The top box keeps the x and z footprint but is only 0.001 thick.
            size.y = 0.001f;
            _topCollider.size = size;
        }

        protected virtual void UpdateTopColliderHeight()
        {
            // Uses 2.801 unless the first parent id names a wall, in which case it uses that
            // wall's height plus 0.001. Subtracting the world y turns this into a local offset;
            // for example, a wall of 2.8 and a y of 0.9 give a center y of 1.901.
            float height = 2.801f;

            List<Guid> parentIdList = GetController<IHouseContainer>().GetModel<IHouseContainerModel>().parentIdList;

            if (parentIdList.Count > 0)
            {

                Wall wall = House.instance.GetController<Wall>(parentIdList[0]);
                if (wall != null)
                {
                    height = wall.GetModel<WallModel>().size.y + 0.001f;
                }
            }

            height -= transform.position.y;
            _topCollider.center = new Vector3(0, height, 0);
        }



        public void TurnOffParentCollider(bool toTurnOff)
        {
            if (toTurnOff)
            {
                // Needs a first parent id that names an existing wall. That wall's collider
                // becomes a trigger and is remembered so that a false call can restore it.
                Guid wallId = GetController<IHouseContainer>().GetModel<IHouseContainerModel>().parentIdList[0];
                WallView wallView = House.instance.GetController<Wall>(wallId).GetView<WallView>();
                _parentCollider = wallView.GetComponent<Collider>();
                _parentCollider.isTrigger = true;

            }
            else
            {
                if (_parentCollider != null)
                {
                    _parentCollider.isTrigger = false;
                    _parentCollider = null;
                }
            }
        }

        #endregion

    }
}
