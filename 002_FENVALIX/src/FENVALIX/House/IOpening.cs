/*
 * Base controller for openings set into walls. It keeps the parent wall ids in its model in step
 * with each wall's own list of openings, and it relays model and view events. Model events copy a
 * new size, depth, position or direction into the slot model and the view, and a size change also
 * repaints the parent walls. View drag events write the view's transform back into the model, and
 * a drop re-parents the opening to the wall under the pointer. ChangeParentId is the single place
 * that rewrites the parent list, and Delete detaches the opening from its walls before the base
 * deletion.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace FENVALIX.House
{
    public abstract class IOpening : IHouseContainer
    {   
        protected IOpening(IOpeningModel model) : base(model)
        {
        }

        public override void SetSlot(ASlotModel slotModel)
        {
            base.SetSlot(slotModel);
            _slot.GetView<ASlotView>().InitialiseHighlight(HouseHighlightColors.OPENING_COLOR);

            // Registers this opening with each wall listed as a parent once the slot exists; an id
            // whose controller is not a Wall is skipped.
            foreach (var parentGuid in GetModel<IOpeningModel>().parentIdList)
            {
                var wall = House.instance.controllers[parentGuid] as Wall;
                if (wall != null)
                {
                    wall.AddOpening(GetModel<IOpeningModel>().guid);
                }
            }
        }

        protected override void HandleDataEvent(string eventName, object args, object sender)
        {
            switch (eventName)
            {
                case "container_size_change_event":
                    Vector3 size = (Vector3)args;
                    _slot.GetModel<ASlotModel>().size = size;
                    // The view is resized from the slot model value just written, not from the raw
                    // argument.
                    GetView<IOpeningView>().UpdateSize(_slot.GetModel<ASlotModel>().size);

                    // Parent walls repaint so their geometry reflects the new opening size.
                    var parents = GetParents();
                    foreach (var parent in parents)
                    {
                        parent.Repaint();
                    }
                    break;
                case "container_thickness_change_event":
                    {
                        // Only the depth (z) of the slot size changes, and x and y are kept; here
                        // the argument is a single float, and no wall is repainted.
                        Vector3 tmp = _slot.GetModel<ASlotModel>().size;
                        tmp.z = (float)args;
                        _slot.GetModel<ASlotModel>().size = tmp;
                        GetView<IOpeningView>().UpdateSize(tmp);
                        break;
                    }
                case "container_position_change_event":
                    GetView<IOpeningView>().UpdatePosition((Vector3)args);
                    break;
                case "container_direction_change_event":
                    GetView<IOpeningView>().UpdateDirection((Vector3)args);
                    break;
                // A height change needs no local work, but it still reaches the forward below.
                case IOpeningModel.OPENING_HEIGHT_TO_GROUND_CHANGE_EVENT:
                    break;
            }

            // Forwarded for every event name, including names no case handles.
            SendControllerEvent(eventName, args, this);
        }

        protected override void HandleViewEvent(string eventName, object args, object sender)
        {
            switch (eventName)
            {
                case "drag_event":
                    // During a drag the drag behaviour moves the view, so the model follows the
                    // view's transform rather than the other way round.
                    GetModel<IOpeningModel>().position = GetView<IOpeningView>().transform.position;
                    GetModel<IOpeningModel>().direction = GetView<IOpeningView>().transform.forward;
                    break;
                case "begin_drag_event":
                    break;
                case "end_drag_event":
                    // A null argument means the drop found no wall, so the parents stay unchanged.
                    if (args != null)
                    {
                        Wall wall = args as Wall;
                        AttachToWall(wall);
                    }
                    break;
                case "select_event":
                    _slot.GetView<ASlotView>().SetHighlightEnabled(true);
                    break;
                case "deselect_event":
                    _slot.GetView<ASlotView>().SetHighlightEnabled(false);
                    break;
            }

            SendControllerEvent(eventName, args, this);
        }

        public void AttachToWall(Wall parentWall)
        {            
            List<Wall> parents = new List<Wall>() { parentWall };
            ChangeParentId(parents);

            foreach (var parent in parents)
            {
                parent.Repaint();
            }
        }

        public void AttachToWall(List<Guid> wallGuids)
        {
            // Walls are picked from the house's Wall controllers, so a guid with no matching wall
            // is dropped and only the matched walls are re-parented and repainted.
            var parents = House.instance.GetControllers<Wall>().FindAll(w => wallGuids.Contains(w.GetGuid()));
            ChangeParentId(parents);

            foreach (var parent in parents)
            {
                parent.Repaint();
            }
        }

        protected void ChangeParentId(List<Wall> parentWalls)
        {            
            var model = GetModel<IHouseContainerModel>(); 
            List<Guid> parentIdList = model.parentIdList;
            
            // True when at least one given wall is not yet a parent; if the given walls are
            // exactly the current parents nothing is changed.
            bool same = false;
            foreach (var wall in parentWalls)
            {
                Guid wallGuid = wall.GetModel<WallModel>().guid;
                if (!parentIdList.Contains(wallGuid))
                {
                    same = true;
                    break;
                }
            }
            
            // Example: with parents [A, B], the given walls [B, A] return here with no change; the
            // given walls [A] give counts 2 and 1, so the list is rebuilt as [A] and B is dropped.
            if (!same && parentIdList.Count == parentWalls.Select(w => w.GetModel<WallModel>().guid).Distinct().Count())
            {
                return; 
            }

            // Every old parent forgets this opening before the list is cleared, so a wall that
            // stays a parent is removed and then added back.
            foreach (var parent in parentIdList)
            {
                var wall = House.instance.controllers[parent] as Wall;
                wall.RemoveOpening(model.guid);
            }
            parentIdList.Clear();

            foreach (var wall in parentWalls)
            {
                Guid wallGuid = wall.GetModel<WallModel>().guid;
                // A wall given twice is stored once in the id list, though AddOpening still runs
                // for each entry.
                if (!model.parentIdList.Contains(wallGuid))
                {
                    parentIdList.Add(wallGuid);
                }
                wall.AddOpening(model.guid);
            }
            // The rebuilt list is written back through the model property.
            model.parentIdList = parentIdList;
        }

        public void ToggleHighlight(bool enabled)
        {
            _slot.GetView<ASlotView>().SetHighlightEnabled(enabled);
        }

        /// <summary>
        /// Resolves the ids in list order; a controller that is not a Wall yields a null entry.
        /// </summary>
        protected List<Wall> GetParents()
        {
            List<Wall> parents = new List<Wall>();

            var model = GetModel<IHouseContainerModel>();
            foreach (var p in model.parentIdList)
            {
                var wall = House.instance.controllers[p] as Wall;

                parents.Add(wall);
            }

            return parents;
        }

        /// <summary>
        /// Walls are detached before base.Delete, so no wall keeps the id of a deleted opening.
        /// </summary>
        public override void Delete()
        {
            IOpeningModel model = GetModel<IOpeningModel>();
            foreach (var p in model.parentIdList)
            {
                var wall = House.instance.controllers[p] as Wall;
                wall.RemoveOpening(model.guid);
            }
            base.Delete();
        }

    }
}
