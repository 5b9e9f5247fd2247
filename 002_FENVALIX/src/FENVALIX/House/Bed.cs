/*
 * Controller for a bed: it builds a BedView when constructed and uses a HouseSlot for its slot.
 */
using System;
using UnityEngine;

namespace FENVALIX.House
{
    public class Bed : IFurniture
    {
        public Bed(BedModel model)
            : base(model)
        {
            _view = IView.Create<BedView>(this, model);
        }

        protected override ASlotController CreateSlot(ASlotModel slotModel)
        {
            return IController.Create<HouseSlot>(slotModel);
        }

        public static SlotModel DefaultSlotModel()
        {
            // Each call makes a new Guid, so every returned slot model is distinct.
            return new SlotModel(System.Guid.NewGuid(), "FENVALIX/House/Prefabs/Bed/Bed", new SizeRange(1000, 500, 1500), new SizeRange(1000, 500, 1500), new SizeRange(1000, 500, 1500), null, null);
        }

    }
}
