/*
 * View for a ceiling object: it drags along the ceiling instead of the floor, and its collider
 * hangs below the pivot.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using HighlightingSystem;

namespace FENVALIX.House
{
    public class CeilingObjectView : IFurnitureView
    {
        public CeilingObjectView() { }

        protected override void Init(IModel model)
        {
            base.Init(model);

            CeilingObjectModel ceiling = model as CeilingObjectModel;

            if (ceiling != null)
            {
                transform.position = ceiling.position;
            }
        }

        protected override void InitDragBehavior()
        {
            SetDragBehavior<DragOnTheCeilingBehavior>();
        }

        public override void UpdateSize(Vector3 size)
        {
            // This override leaves the top collider untouched and hangs the box below the pivot; a
            // size of (1, 0.4, 1) gives a center of (0, -0.2, 0), so the box spans y from -0.4 to
            // 0.
            _collider.size = size;
            _collider.center = new Vector3(0f, size.y * -0.5f, 0f);
        }
    }
}
