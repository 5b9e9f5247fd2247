/*
 * View for a window, keeping the single-wall dragging unchanged.
 */
namespace FENVALIX.House
{
    public class WindowView : IOpeningView
    {
        public WindowView() { }

        protected override void Init(IModel model)
        {
            base.Init(model);
        }
    }
}
