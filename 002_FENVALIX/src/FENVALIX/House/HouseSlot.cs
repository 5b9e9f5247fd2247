/*
 * Controls a plain rectangular slot. Model changes reach its SlotView as a prefab reload, a resize
 * or mirroring, and every data or view event is re-raised as a controller event sent by this slot.
 * A Wall calls AddOpeningToWall or RemoveOpeningFromWall to cut or restore the wall view using
 * this slot's single mesh.
 */
using System;
using UnityEngine;

namespace FENVALIX.House
{
    public class HouseSlot : ASlotController
    {
        /// <summary>
        /// The view is built here from the same model, so every GetView call below relies on
        /// construction having finished.
        /// </summary>
        public HouseSlot(SlotModel model) : base(model)
        {
            _view = IView.Create<SlotView>(this, model);
        }

        protected override void HandleDataEvent(string eventName, object args, object sender)
        {
            switch (eventName)
            {
                case "slot_prefab_change_event":
                    GetView<SlotView>().LoadPrefab((string)args);
                    break;

                case "slot_length_change_event":
                case "slot_width_change_event":
                case "slot_height_change_event":
                    // All three size events share one resize; args is read with an 'as' cast, so
                    // an argument that is not a SlotModel arrives as null.
                    GetView<SlotView>().Resize(args as SlotModel);
                    break;

                case "slot_mirror_horizontal_change_event":
                    GetView<SlotView>().SetMirrorHorizontal((bool)args);
                    break;

                case "slot_mirror_vertical_change_event":
                    GetView<SlotView>().SetMirrorVertical((bool)args);
                    break;

                default:
                    break;
            }
            SendControllerEvent(eventName, args, this);
        }

        protected override void HandleViewEvent(string eventName, object args, object sender)
        {
            SendControllerEvent(eventName, args, this);
        }

        /// <summary>
        /// The slot's first parent id keys the opening on the wall view, so parentIdList needs at
        /// least one entry; RemoveOpeningFromWall passes the same id and mesh to undo the cut.
        /// </summary>
        public override void AddOpeningToWall(Wall wall)
        {
            // Add Opening to Wall
            Guid parentGuid = GetModel<ASlotModel>().parentIdList[0];

            // Cut Mesh
            wall.GetView<WallView>().AddOpening(parentGuid, GetView<SlotView>().GetSlotMesh(), wall.GetModel<WallModel>());
        }

        public override void RemoveOpeningFromWall(Wall wall)
        {
            // Remove Opening from Wall
            Guid parentGuid = GetModel<ASlotModel>().parentIdList[0];

            wall.GetView<WallView>().RemoveOpening(parentGuid, GetView<SlotView>().GetSlotMesh(), wall.GetModel<WallModel>());
        }
    }
}
