using UnityEngine;

namespace FENVALIX.House
{
    /// <summary>
    /// Moves the object over the ground plane under the pointer, keeping its height and the offset
    /// between the pointer and the object at the start of the drag. DoDrag returns the new
    /// position.
    /// </summary>
    public class DragOnTheFloorBehavior : IDragBehavior
    {
        protected Transform _transform;
        private Vector3 _offset;

        public DragOnTheFloorBehavior(Transform transform)
        {
            _transform = transform;
        }

        protected virtual Vector3 GetPointerPosition()
        {
            return HouseMath.GetHitPositionOnTheGround(Camera.main);
        }

        public void BeginDrag()
        {
            _offset = _transform.position - GetPointerPosition();
            _offset.y = 0f;
        }

        public object DoDrag()
        {
            Vector3 position = GetPointerPosition() + _offset;
            position.y = _transform.position.y;
            _transform.position = position;
            return position;
        }

        public void EndDrag()
        {
        }
    }
}
