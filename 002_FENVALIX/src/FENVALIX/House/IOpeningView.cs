/*
 * Base view for openings in a single wall. It uses a drag behaviour that slides the object along a
 * wall and, at drag start, gives that behaviour the stored ground height and the collider size. It
 * remembers the last wall hit during the drag so the drop can report that wall to the controller.
 */
using UnityEngine.EventSystems;

namespace FENVALIX.House
{
    public abstract class IOpeningView : IHouseContainerView
    {
        /// <summary>
        /// Last wall reported while dragging. It is kept when a drag step hits no wall, so the drop
        /// returns the most recent wall, and null only if no wall has been hit yet.
        /// </summary>
        private Wall _curParent = null;
        protected float _heightToGround;

        protected IOpeningView() { }

        protected override void Init(IModel model)
        {
            base.Init(model);

            IOpeningModel openingModel = model as IOpeningModel;
            _heightToGround = openingModel.heightFromGround;
        }

        protected override void InitDragBehavior()
        {
            SetDragBehavior<DragOnTheWallBehavior>();
        }

        protected override void OnSetDragBehavior()
        {
        }

        protected override void OnBeginDragHandling(PointerEventData eventData)
        {
            GetDragBehavior<DragOnTheWallBehavior>().heightToFloor = _heightToGround;
            GetDragBehavior<DragOnTheWallBehavior>().objSize = _collider.size;
        }

        protected override object OnEndDragHandling(PointerEventData eventData)
        {
            return _curParent;
        }

        protected override object OnDragHandling(object dragResultObject)
        {
            Wall wall = dragResultObject as Wall;
            if (wall != null)
            {
                _curParent = wall;
            }

            return _curParent;
        }

        /// <summary>
        /// Only stores the value; it takes effect at the start of the next drag.
        /// </summary>
        public virtual void UpdateHeightFromGround(float height)
        {
            _heightToGround = height;
        }
    }
}
