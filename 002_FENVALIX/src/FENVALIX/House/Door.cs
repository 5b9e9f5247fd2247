/*
 * Controller for a door, which is an IOpening rather than furniture. It creates a DoorView when
 * constructed and uses a HouseSlot for its slot.
 */
using System;
using UnityEngine;

namespace FENVALIX.House
{
    public class Door : IOpening
    {
        public Door(DoorModel model)
            : base(model)
        {
            _view = IView.Create<DoorView>(this, model);
        }

        protected override ASlotController CreateSlot(ASlotModel slotModel)
        {
            return IController.Create<HouseSlot>(slotModel);
        }

        public static SlotModel DefaultSlotModel()
        {
            // Unlike the furniture defaults, the three size ranges here differ from each other and
            // the last two arguments are filled in.
            return new SlotModel(System.Guid.NewGuid(), "FENVALIX/House/Prefabs/Door/Door_A", new SizeRange(900, 800, 1000), new SizeRange(200, 200, 200), new SizeRange(2150, 2150, 2150), "ME", "A");
        }
    }
}
