using System;
using System.Collections.Generic;
using UnityEngine;

namespace FENVALIX.House
{
    /// <summary>
    /// Room queries for the 3D home viewer, by index into the rooms of the loaded house, and the
    /// switches of the room labels.
    /// </summary>
    public class HouseManager
    {
        private static HouseManager _instance;
        public static HouseManager instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new HouseManager();
                }
                return _instance;
            }
        }

        /// <summary>
        /// Room views collected by whoever loaded the house.
        /// </summary>
        public List<GameObject> RoomGameObject = new List<GameObject>();

        /// <summary>
        /// The room models of the house in the scene, in the order House keeps the controllers.
        /// </summary>
        public List<RoomModel> roomModel
        {
            get
            {
                List<RoomModel> models = new List<RoomModel>();
                foreach (Room room in House.instance.GetControllers<Room>())
                {
                    models.Add(room.GetModel<RoomModel>());
                }
                return models;
            }
        }

        public string GetRoomName(int index)
        {
            return roomModel[index].displayName;
        }

        public Vector3 GetRoomCenter(int index)
        {
            return roomModel[index].position;
        }

        /// <summary>
        /// Index of the room whose outline holds the transform's position seen from above, or -1.
        /// </summary>
        public int GetRoomIdOfLocation(Transform location)
        {
            Room room = HouseHelper.GetRoomFromLocation(location.position.XZToVector2());
            if (room == null)
            {
                return -1;
            }
            return roomModel.FindIndex(r => r.guid == room.GetGuid());
        }

        public string SystemTime()
        {
            return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
        }

        /// <summary>
        /// Shows or hides the room type on every room label.
        /// </summary>
        public void OpenText(HouseCameraController camera, bool open)
        {
            RoomView.showRoomType = open;
            RefreshLabels();
        }

        /// <summary>
        /// Shows or hides the inner area on every room label.
        /// </summary>
        public void OpenaText(HouseCameraController camera, bool open)
        {
            RoomView.showArea = open;
            RefreshLabels();
        }

        private void RefreshLabels()
        {
            foreach (Room room in House.instance.GetControllers<Room>())
            {
                room.GetView<RoomView>().RefreshLabel();
            }
        }
    }
}
