using UnityEngine;

namespace FENVALIX.House
{
    /// <summary>
    /// Controller for the ceiling of a room; it repaints the view when the room outline, the height
    /// or the material changes.
    /// </summary>
    public class Ceiling : IController
    {
        public Ceiling(CeilingModel model) : base(model)
        {
            _view = IView.Create<CeilingView>(this, model);
        }

        protected override void HandleDataEvent(string eventName, object args, object sender)
        {
            switch (eventName)
            {
                case CeilingModel.CEILING_REFRESH_EVENT:
                case CeilingModel.CEILING_HEIGHT_CHANGE_EVENT:
                    GetView<CeilingView>().Repaint(GetModel<CeilingModel>());
                    break;

                case CeilingModel.CEILING_MATERIAL_CHANGE_EVENT:
                    GetView<CeilingView>().CurrentMaterial = (Material)args;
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
