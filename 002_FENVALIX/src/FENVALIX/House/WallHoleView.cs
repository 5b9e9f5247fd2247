/*
 * View for a wall hole, using the single-wall drag behaviour unchanged.
 */
namespace FENVALIX.House
{
    public class WallHoleView : IOpeningView
    {
        public WallHoleView() { }

        protected override void Init(IModel model)
        {            
            base.Init(model);
        }
    }
}
