using UnityEngine;

namespace FENVALIX.House
{
    /// <summary>
    /// Moves a ceiling object over the horizontal plane at its own height, so it slides along the
    /// ceiling it hangs from.
    /// </summary>
    public class DragOnTheCeilingBehavior : DragOnTheFloorBehavior
    {
        public DragOnTheCeilingBehavior(Transform transform) : base(transform)
        {
        }

        protected override Vector3 GetPointerPosition()
        {
            return HouseMath.GetHitPositionAtHeight(Camera.main, _transform.position.y);
        }
    }
}
