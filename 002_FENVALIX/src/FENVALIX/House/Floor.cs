using UnityEngine;

namespace FENVALIX.House
{
    /// <summary>
    /// Controller for the floor of a room; it repaints the view when the room outline or the
    /// material changes.
    /// </summary>
    public class Floor : IController
    {
        public Floor(FloorModel model) : base(model)
        {
            _view = IView.Create<FloorView>(this, model);
        }

        protected override void HandleDataEvent(string eventName, object args, object sender)
        {
            switch (eventName)
            {
                case FloorModel.FLOOR_REFRESH_EVENT:
                    GetView<FloorView>().Repaint(GetModel<FloorModel>());
                    break;

                case FloorModel.FLOOR_MATERIAL_CHANGE_EVENT:
                    GetView<FloorView>().CurrentMaterial = (Material)args;
                    break;
            }
            SendControllerEvent(eventName, args, this);
        }

        protected override void HandleViewEvent(string eventName, object args, object sender)
        {
            SendControllerEvent(eventName, args, this);
        }
    }
}
