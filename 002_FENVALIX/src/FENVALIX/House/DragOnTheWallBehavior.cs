using UnityEngine;

namespace FENVALIX.House
{
    /// <summary>
    /// Slides an opening along the wall under the pointer, at heightToFloor, kept inside the wall
    /// by half its length. DoDrag returns that Wall, or null when the pointer is over no wall.
    /// </summary>
    public class DragOnTheWallBehavior : IDragBehavior
    {
        public float heightToFloor;
        public Vector3 objSize;

        protected Transform _transform;

        public DragOnTheWallBehavior(Transform transform)
        {
            _transform = transform;
        }

        public void BeginDrag()
        {
        }

        public virtual object DoDrag()
        {
            RaycastHit hit;
            Wall wall = GetWallUnderPointer(out hit);
            if (wall == null)
            {
                return null;
            }

            Vector3 position = wall.GetPointInside(hit.point, objSize.x * 0.5f);
            position.y = heightToFloor;
            _transform.position = position;
            _transform.forward = -wall.GetModel<WallModel>().direction;
            return wall;
        }

        public void EndDrag()
        {
        }

        /// <summary>
        /// The nearest wall surface, filler or wall body hit by the ray through the pointer.
        /// </summary>
        public static Wall GetWallUnderPointer(out RaycastHit wallHit)
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit[] hits = Physics.RaycastAll(ray);
            wallHit = new RaycastHit();
            Wall nearest = null;
            float distance = float.MaxValue;
            foreach (RaycastHit hit in hits)
            {
                WallView wallView = hit.transform.GetComponentInParent<WallView>();
                if (wallView == null || hit.distance >= distance)
                {
                    continue;
                }
                nearest = wallView.GetController<Wall>();
                distance = hit.distance;
                wallHit = hit;
            }
            return nearest;
        }
    }
}
