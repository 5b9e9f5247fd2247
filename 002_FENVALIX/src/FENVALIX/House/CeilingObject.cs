/*
 * Controller for an object hung from the ceiling. It creates a CeilingObjectView when constructed
 * and uses a CeilingSlotController for its slot, where Bed uses a HouseSlot.
 */
using System;
using UnityEngine;

namespace FENVALIX.House
{
    public class CeilingObject : IFurniture
    {
        public CeilingObject(CeilingObjectModel model)
            : base(model)
        {
            _view = IView.Create<CeilingObjectView>(this, model);
        }

        protected override ASlotController CreateSlot(ASlotModel slotModel)
        {
            return IController.Create<CeilingSlotController>(slotModel);
        }

        public static SlotModel DefaultSlotModel()
        {
            // A new Guid per call keeps each returned slot model distinct.
            return new SlotModel(System.Guid.NewGuid(), "FENVALIX/House/Prefabs/CeilingObject/CeilingObject", new SizeRange(1000, 500, 1500), new SizeRange(1000, 500, 1500), new SizeRange(1000, 500, 1500), null, null);
        }
    }
}
