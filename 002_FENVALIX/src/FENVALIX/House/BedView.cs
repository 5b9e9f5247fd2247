/*
 * View for a bed that, after the base setup, moves its transform to the model's position when the
 * model is a BedModel.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using HighlightingSystem;

namespace FENVALIX.House
{
    public class BedView : IFurnitureView
    {
        public BedView() { }

        protected override void Init(IModel model)
        {
            base.Init(model);

            BedModel bedModel = model as BedModel;

            if (bedModel != null)
            {
                transform.position = bedModel.position;
            }

        }
    }
}
