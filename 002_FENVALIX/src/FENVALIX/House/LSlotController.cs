/*
 * Controls an L-shaped slot built from several meshes. Model changes reload or resize the
 * LSlotView, and thickness changes also resize it, which a plain slot has no event for. Every data
 * or view event is re-raised as a controller event. Wall openings are added and removed once per
 * mesh returned by GetSlotMeshes, all under the slot's first parent id.
 */
using System;
using UnityEngine;

namespace FENVALIX.House
{
    public class LSlotController : ASlotController
    {
        public LSlotController(LSlotModel model) : base(model)
        {
            _view = IView.Create<LSlotView>(this, model);
        }

        protected override void HandleDataEvent(string eventName, object args, object sender)
        {
            switch (eventName)
            {
                case "slot_prefab_change_event":
                    GetView<LSlotView>().LoadPrefab((string)args);
                    break;

                case "slot_length_change_event":
                case "slot_width_change_event":
                case "slot_height_change_event":
                // The thickness setter in LSlotModel sends the model itself as args, which is what
                // the 'as LSlotModel' cast below expects.
                case LSlotModel.SLOT_THICKNESS_CHANGE_EVENT:
                    GetView<LSlotView>().Resize(args as LSlotModel);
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

        public override void AddOpeningToWall(Wall wall)
        {
            // Add Opening to Wall
            Guid parentGuid = GetModel<ASlotModel>().parentIdList[0];

            // Cut Mesh
            GameObject[] slotMeshes = GetView<LSlotView>().GetSlotMeshes();
            // Each section mesh cuts the wall under the same parent id; the view's three sections
            // (length, width, joint) give three AddOpening calls.
            for (int i = 0; i < slotMeshes.Length; i++)
            {
                wall.GetView<WallView>().AddOpening(parentGuid, slotMeshes[i], wall.GetModel<WallModel>());
            }
        }

        public override void RemoveOpeningFromWall(Wall wall)
        {
            // Remove Opening from Wall
            Guid parentGuid = GetModel<ASlotModel>().parentIdList[0];

            GameObject[] slotMeshes = GetView<LSlotView>().GetSlotMeshes();
            // Walks the same meshes as AddOpeningToWall so that each cut made there is undone.
            for (int i = 0; i < slotMeshes.Length; i++)
            {
                wall.GetView<WallView>().RemoveOpening(parentGuid, slotMeshes[i], wall.GetModel<WallModel>());
            }
        }
    }
}
