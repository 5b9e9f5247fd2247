/*
 * Controls one wall. It routes size, position, direction, name and material events to WallView and
 * re-raises all events. Geometry questions are answered from the wall's edge points: these are
 * moved into wall-local space, the innermost x on each face is taken, and the result is mapped
 * back to world space. Fit checks, inner length and point clamping all build on those inner ends.
 * Openings are found in the house's controller table and handed to their slot, which calls back
 * into WallView.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace FENVALIX.House
{
    public class Wall : IController
    {
        public Wall(WallModel model) : base(model)
        {
			// Only logs the problem; construction continues and the view is still created.
			if (model.start == null || model.end == null)
			{
				Debug.LogError("Start or End point cannot be found!");
			}
			_view = IView.Create<WallView>(this, model);
        }

		public override void Delete()
		{
            WallModel wallModel = GetModel<WallModel>();
            // Order: unlink from both end points, then refresh the model from its points, then run
            // base deletion.
            wallModel.start.RemoveWall(wallModel, false);
            wallModel.end.RemoveWall(wallModel, false);

			wallModel.RefreshByPoints();

			base.Delete();
		}

		protected override void HandleDataEvent(string eventName, object args, object sender)
        {
			switch(eventName)
			{
				case "wall_size_change_event":
					GetView<WallView>().Repaint(args as WallModel);
					break;

                case "wall_position_change_event":
					GetView<WallView>().UpdatePosition((Vector3)args);
					break;

				case "wall_direction_change_event":
					GetView<WallView>().UpdateDirection((Vector3)args);
					break;

                case "wall_name_change_event":
                    GetView<WallView>().gameObject.name = (string)args;
                    break;

				case "wall_front_material_change_event":
					GetView<WallView>().frontMaterial = (Material)args;
					break;

				case "wall_back_material_change_event":
					GetView<WallView>().backMaterial = (Material)args;
					break;
			}
            SendControllerEvent(eventName, args, this);
        }

        protected override void HandleViewEvent(string eventName, object args, object sender)
        {
            SendControllerEvent(eventName, args, this);
        }

		public Vector3 GetPointInside(Vector3 point, float offsetLength = 0f)
		{
            // offsetLength moves both inner ends toward each other, e.g. an offset of 0.1 on a 3 m
            // inner span leaves 2.8 m.
            Vector3 innerStart = GetInnerMinPos(offsetLength);
            Vector3 innerEnd = GetInnerMaxPos(offsetLength);

            VectorRange vectorRange = new VectorRange(innerStart, innerEnd);
			// The bool from IsInRange is discarded; the returned point is whatever it writes to
			// result.
			vectorRange.IsInRange(point, out Vector3 result);
            return result;
		}

		public bool CanFitOpening(IOpening opening)
		{
			float slotLength = opening.GetSlot<ASlotController>().GetModel<ASlotModel>().length.value * Utility.MM_TO_METER;
			return CanFitOpening(slotLength);
		}

		public bool CanFitOpening(float openingLength)
		{
            Vector3 innerStart = GetInnerMinPos(0);
            Vector3 innerEnd = GetInnerMaxPos(0);

            // Compares squared lengths to avoid a square root; a 0.9 m opening fits when the
            // squared inner span is at least 0.81.
            return (innerEnd - innerStart).sqrMagnitude >= (openingLength * openingLength);
		}

        public void AddOpening(Guid openingId)
        {
            // The id must resolve in House.instance.controllers; controllers that are not IOpening
            // are ignored.
            IController opening = House.instance.controllers[openingId];
            if(opening is IOpening)
            {
                (opening as IOpening).GetSlot<ASlotController>().AddOpeningToWall(this);
            }
        }

        public void RemoveOpening(Guid openingId)
        {
            IController opening = House.instance.controllers[openingId];
            if (opening is IOpening)
            {
                (opening as IOpening).GetSlot<ASlotController>().RemoveOpeningFromWall(this);
            }
        }

        public void Repaint()
        {
            GetView<WallView>().Repaint(GetModel<WallModel>());
        }

        public float GetArea(bool excludeOpenings)
        {
            // Gross area is size.x times size.y, e.g. 4 × 2.7 = 10.8, minus the view's total
            // opening area when asked.
            float area = GetModel<WallModel>().size.x * GetModel<WallModel>().size.y;
            if (excludeOpenings)
            {
                area -= GetView<WallView>().GetTotalOpeningArea();
            }
            return area;
        }

        public float GetInnerLength()
        {
            // Get Inner
            Vector3 innerStart = GetInnerMinPos(0);
            Vector3 innerEnd = GetInnerMaxPos(0);

            return Vector3.Distance(innerStart, innerEnd);
        }

		public Vector3 GetInnerMinPos(float offsetLength)
		{
			// Clone and Convert to local position
			Vector3[] edgePoints = new Vector3[GetModel<WallModel>().listEdgePoints.Count];
			GetModel<WallModel>().listEdgePoints.CopyTo(edgePoints);
			Transform wallTransform = GetView<WallView>().transform;
			for (int i = 0; i < edgePoints.Length; i++)
			{
				edgePoints[i] = wallTransform.InverseTransformPoint(edgePoints[i]);
			}

			// Get Inner
			float minPosZ = edgePoints.OrderBy(p => -p.z).Take(2).OrderBy(p => p.x).First().x;
			float maxPosZ = edgePoints.OrderBy(p => p.z).Take(2).OrderBy(p => p.x).First().x;
			Vector3 innerStart = new Vector3(Mathf.Max(minPosZ, maxPosZ) + offsetLength, 0, 0);
			innerStart = GetView<WallView>().transform.TransformPoint(innerStart);
			return innerStart;
		}

		public Vector3 GetInnerMaxPos(float offsetLength)
		{
            // Clone and Convert to local position
            Vector3[] edgePoints = new Vector3[GetModel<WallModel>().listEdgePoints.Count];
			GetModel<WallModel>().listEdgePoints.CopyTo(edgePoints);
			Transform wallTransform = GetView<WallView>().transform;
			for(int i = 0; i < edgePoints.Length; i++)
			{
				edgePoints[i] = wallTransform.InverseTransformPoint(edgePoints[i]);
			}

			// Get Inner
			float minPosZ = edgePoints.OrderBy(p => -p.z).Take(2).OrderBy(p => p.x).Last().x;
			float maxPosZ = edgePoints.OrderBy(p => p.z).Take(2).OrderBy(p => p.x).Last().x;
			Vector3 innerEnd = new Vector3(Mathf.Min(minPosZ, maxPosZ) - offsetLength, 0, 0);
            innerEnd = GetView<WallView>().transform.TransformPoint(innerEnd);
            return innerEnd;
		}

        public bool IsRoomBigger(RoomModel room)
        {
            // Returns false as soon as any room that lists this wall has a strictly larger inner
            // area; equal areas still give true, and rooms without this wall are skipped.
            List<Room> roomControllers = House.instance.GetControllers<Room>();
            float roomInnerArea = room.areaInnerSize;
            for (int i = 0; i < roomControllers.Count; i++)
            {
                RoomModel roomModel = roomControllers[i].GetModel<RoomModel>();

                // Same Room
                Guid wallGuid = GetGuid();
                if (!roomModel.wallRefList.Contains(wallGuid))
                {
                    continue;
                }

                if (roomModel.areaInnerSize > roomInnerArea)
                {
                    return false;
                }
            }

            return true;
        }

        public void SetFloorMaterial(Material material)
        {
            GetView<WallView>().SetFloorMaterial(material);
        }

		public void ResetMaterial()
		{
			GetModel<WallModel>().ResetMaterial();
		}
	}
}
