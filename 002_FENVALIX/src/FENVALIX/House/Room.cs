/*
 * Controller for a room. It forwards model and view events and updates its view when the position
 * or the room type changes. CreateDefault builds a rectangular room from scratch: four corner
 * points, four walls joining them in a loop, a room model over those, and a floor and a ceiling
 * generated from that model. Each controller it creates is registered with the house, and its view
 * is parented to the house root.
 */
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace FENVALIX.House
{
	public class Room : IController
	{
		public Room(RoomModel model) : base(model)
		{
			_view = IView.Create<RoomView>(this, model);
		}
		
		
		protected override void HandleDataEvent(string eventName, object args, object sender)
		{
			switch (eventName)
			{
				case "room_position_change_event":
					GetView<RoomView>().UpdatePosition((Vector3) args);
					break;

				case "room_type_change_event":
					GetView<RoomView>().RefreshLabel();
					break;

			}

			// Every data event is forwarded, whether a case handled it or not.
			SendControllerEvent(eventName, args, this);
		}

		protected override void HandleViewEvent(string eventName, object args, object sender)
		{
			SendControllerEvent(eventName, args, this);
		}

		public static Room CreateDefault(Vector3 position, float length, float width, Material wallDefaultMat = null, Material floorDefaultMat = null)
		{
			float halfLength = length / 2;
			float halfWidth = width / 2;
			PointModel[] pointModels = new PointModel[4];

			// Corners are listed in order around the rectangle. Example: at the origin with length
			// 4 and width 3 they are (-2,0,1.5), (2,0,1.5), (2,0,-1.5) and (-2,0,-1.5).
			pointModels[0] = new PointModel(position + new Vector3(-halfLength, 0, halfWidth), true);
			pointModels[1] = new PointModel(position + new Vector3(halfLength, 0, halfWidth), true);
			pointModels[2] = new PointModel(position + new Vector3(halfLength, 0, -halfWidth), true);
			pointModels[3] = new PointModel(position + new Vector3(-halfLength, 0, -halfWidth), true);
			PointModel.AddRange(pointModels);

			WallModel[] wallModels = new WallModel[4];
			for (int i = 0; i < wallModels.Length; i++)
			{
				// Wall i joins point i to point i+1, wrapping round so that wall 3 closes the loop
				// from point 3 back to point 0.
				int next = (i + 1) % wallModels.Length;
				wallModels[i] = new WallModel(pointModels[i], pointModels[next], 0.2f, 2.8f, wallDefaultMat);
				wallModels[i].RefreshByPoints();
				Wall wallCtrl = IController.Create<Wall>(wallModels[i]);
				House.instance.AddController(wallCtrl);
				wallCtrl.GetView<IView>().transform.SetParent(House.instance.root.transform);
			}

			RoomModel model = new RoomModel("Room", "BedRoom", pointModels.ToList(), wallModels.ToList(), House.instance.houseId, true);

			var ret = IController.Create<Room>(model);
			House.instance.AddController(ret);
			ret.GetView<IView>().transform.SetParent(House.instance.root.transform);

			// The floor and ceiling are generated from the room model once it exists. They are
			// registered with the house but not returned, so callers reach them only through the
			// house.
			FloorModel floorModel = model.GenerateFloorModel(floorDefaultMat);
			Floor floor = IController.Create<Floor>(floorModel);
			House.instance.AddController(floor);
			floor.GetView<IView>().transform.SetParent(House.instance.root.transform);

			CeilingModel ceilingModel = model.GenerateCeilingModel();
			Ceiling ceiling = IController.Create<Ceiling>(ceilingModel);
			House.instance.AddController(ceiling);
			ceiling.GetView<IView>().transform.SetParent(House.instance.root.transform);

			return ret;
		}
	}



}
