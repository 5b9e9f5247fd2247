/*
 * View for a door that adds nothing to the initialisation done by IOpeningView.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using HighlightingSystem;

namespace FENVALIX.House
{
    public class DoorView : IOpeningView
    {
        public DoorView() { }

        protected override void Init(IModel model)
        {
            base.Init(model);

        }
    }
}
