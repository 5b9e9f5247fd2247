/*
 * Controller for a window that wraps a wall corner and is attached to two walls at once. Its slot
 * keeps a Vector2 thickness, one entry per wall, beside the size, and the two are passed to the
 * view together. Size events and drop events are handled here and then passed to the base under
 * new event names. Because the base matches no case for those names, its own size and end-drag
 * branches do not run, and the events are only forwarded. On a drop, the walls under the window
 * become its parents and the point they share, if there is one, is stored on the model.
 */
using System;
using System.Linq;
using UnityEngine;

namespace FENVALIX.House
{
    public class LWindow : IOpening
    {
        public const string CONTAINER_SIZE_CHANGE_EVENT = "lwindow_container_size_change_event";
        public const string END_DRAG_EVENT = "lwindow_end_drag_event";

        public LWindow(LWindowModel model) : base(model)
        {
            _view = IView.Create<LWindowView>(this, model);
        }

        protected override ASlotController CreateSlot(ASlotModel slotModel)
        {
            return IController.Create<LSlotController>(slotModel);
        }

        /// <summary>
        /// A new Guid is drawn on each call, so every default slot model is distinct.
        /// </summary>
        public static LSlotModel DefaultSlotModel()
        {
            return new LSlotModel(Guid.NewGuid(), "FENVALIX/House/Prefabs/L_Window/L_Window_B", new Vector2Int(200, 200),
                new SizeRange(1200, 1000, 1500), new SizeRange(600, 400, 900), new SizeRange(1500, 1200, 1600), "LC", "B");
        }

        protected override void HandleDataEvent(string eventName, object args, object sender)
        {
            switch (eventName)
            {
                case "container_size_change_event":
                    LSlotModel lslotModel = _slot.GetModel<LSlotModel>();
                    lslotModel.size = (Vector3)args;
                    GetView<LWindowView>().UpdateSize(lslotModel.size, lslotModel.thickness);

                    // Parent walls repaint so they reflect the new window size.
                    var parents = GetParents();
                    foreach (var parent in parents)
                    {
                        parent.Repaint();
                    }

                    base.HandleDataEvent(CONTAINER_SIZE_CHANGE_EVENT, args, sender);
                    break;
                case "container_thickness_change_event":
                    {
                        lslotModel = _slot.GetModel<LSlotModel>();
                        // Here the argument is a Vector2, the per-wall thickness pair raised by
                        // LWindowModel.SetThickness, not the float the base handler expects.
                        lslotModel.thickness = (Vector2)args;
                        GetView<LWindowView>().UpdateSize(lslotModel.size, lslotModel.thickness);
                        break;
                    }
                default:
                    base.HandleDataEvent(eventName, args, sender);
                    break;
            }
        }

        protected override void HandleViewEvent(string eventName, object args, object sender)
        {
            switch (eventName)
            {
                case "end_drag_event":
                    if (args != null)
                    {
                        // Expects at least two walls: only walls[0] and walls[1] are used to find
                        // the shared point, though every entry in the array becomes a parent.
                        Wall[] walls = args as Wall[];
                        var sharedPoint = walls[0].GetModel<WallModel>().GetSharedPoint(walls[1].GetModel<WallModel>());
                        if (sharedPoint != null)
                        {
                            GetModel<LWindowModel>().pointGuid = sharedPoint.guid;
                        }

                        var parents = walls.ToList();
                        // If the same walls are dropped on again, ChangeParentId leaves the
                        // parents unchanged, but each wall is still repainted.
                        ChangeParentId(parents);
                        foreach (var parent in parents)
                        {
                            parent.Repaint();
                        }
                    }
                    base.HandleViewEvent(END_DRAG_EVENT, args, sender);
                    break;
                default:
                    base.HandleViewEvent(eventName, args, sender);
                    break;
            }
        }


    }
}
