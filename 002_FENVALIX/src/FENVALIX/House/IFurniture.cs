/*
 * Shared controller base for furniture. It sets up the slot's highlight in the furniture colour
 * and turns model change events into view updates. It also turns view drag and selection events
 * into model writes and slot highlight toggles. Every view event is then re-sent as a controller
 * event, whether or not the switch handled it.
 */
namespace FENVALIX.House
{
    public abstract class IFurniture : IHouseContainer
    {
        protected IFurniture(IFurnitureModel model)
            : base(model)
        {

        }

        public override void SetSlot(ASlotModel slotModel)
        {
            // The base call must run first, because it creates _slot on the first call.
            base.SetSlot(slotModel);

            _slot.GetView<ASlotView>().InitialiseHighlight(HouseHighlightColors.FURNITURE_COLOR);
        }

        #region event reception
        protected override void HandleDataEvent(string eventName, object args, object sender)
        {
            switch (eventName)
            {
                case IHouseContainerModel.CONTAINER_SIZE_CHANGE_EVENT:
                    UnityEngine.Vector3 size = (UnityEngine.Vector3)args;
                    // The size goes into the slot model and is read back from it before it reaches
                    // the view.
                    _slot.GetModel<ASlotModel>().size = size;
                    GetView<IFurnitureView>().UpdateSize(_slot.GetModel<ASlotModel>().size);
                    break;
                case IHouseContainerModel.CONTAINER_POSITION_CHANGE_EVENT:
                    GetView<IFurnitureView>().UpdatePosition((UnityEngine.Vector3)args);
                    break;
                case IHouseContainerModel.CONTAINER_DIRECTION_CHANGE_EVENT:
                    GetView<IFurnitureView>().UpdateDirection((UnityEngine.Vector3)args);
                    break;
            }
        }

        protected override void HandleViewEvent(string eventName, object args, object sender)
        {
            switch (eventName)
            {
                case IHouseContainerView.DRAG_EVENT:
                    // Dragging copies the view's world position and forward vector into the model;
                    // those setters raise the position and direction change events.
                    GetModel<IFurnitureModel>().position = GetView<IFurnitureView>().transform.position;
                    GetModel<IFurnitureModel>().direction = GetView<IFurnitureView>().transform.forward;
                    break;
                case IHouseContainerView.BEGIN_DRAG_EVENT:
                    break;
                case IHouseContainerView.END_DRAG_EVENT:
                    break;
                case ASelectableView.SELECT_EVENT:
                    _slot.GetView<ASlotView>().SetHighlightEnabled(true);
                    break;
                case ASelectableView.DESELECT_EVENT:
                    _slot.GetView<ASlotView>().SetHighlightEnabled(false);
                    break;

            } //switch

            // Runs after the switch for every event name, including begin and end drag and names
            // the switch does not list.
            SendControllerEvent(eventName, args, this);

        }
        #endregion


    }
}
