/*
 * Base view for furniture: it makes the object drag along the floor and does nothing extra when a
 * drag behavior is set.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace FENVALIX.House
{
    public abstract class IFurnitureView : IHouseContainerView
    {
        protected IFurnitureView() { }

        protected override void Init(IModel model)
        {
            base.Init(model);
        }

        protected override void InitDragBehavior()
        {
            SetDragBehavior<DragOnTheFloorBehavior>();
        }

        protected override void OnSetDragBehavior()
        {

        }

    }
}
