/*
 * Controller for a plain hole in a wall. It pairs the shared opening behaviour with a WallHoleView
 * and uses a HouseSlot for its slot.
 */
using System;

namespace FENVALIX.House
{
    public class WallHole : IOpening
    {
        public WallHole(WallHoleModel model) : base(model)
        {
            _view = IView.Create<WallHoleView>(this, model);
        }

        protected override ASlotController CreateSlot(ASlotModel slotModel)
        {
            return IController.Create<HouseSlot>(slotModel);
        }

        /// <summary>
        /// Each call draws a new Guid, so every default slot model is distinct.
        /// </summary>
        public static SlotModel DefaultSlotModel()
        {
            return new SlotModel(Guid.NewGuid(), string.Empty, new SizeRange(1000, 500, 1500),
                new SizeRange(200, 200, 200), new SizeRange(1000, 500, 1500), "QD", null);
        }
    }
}
