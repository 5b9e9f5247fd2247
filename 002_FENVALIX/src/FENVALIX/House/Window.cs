/*
 * Controller for an ordinary window in a single wall: shared opening behaviour, a WindowView, and
 * a HouseSlot whose default loads a window prefab.
 */
using System;

namespace FENVALIX.House
{
    public class Window : IOpening
    {
        public Window(WindowModel model) : base(model)
        {
            _view = IView.Create<WindowView>(this, model);
        }

        protected override ASlotController CreateSlot(ASlotModel slotModel)
        {
            return IController.Create<HouseSlot>(slotModel);
        }

        /// <summary>
        /// A new Guid on each call keeps every default slot model distinct.
        /// </summary>
        public static SlotModel DefaultSlotModel()
        {
            return new SlotModel(Guid.NewGuid(), "FENVALIX/House/Prefabs/Window/Window_B", new SizeRange(1200, 1100, 1300),
                new SizeRange(200, 200, 200), new SizeRange(1500, 1400, 1600), "CK", "B");
        }
    }
}
