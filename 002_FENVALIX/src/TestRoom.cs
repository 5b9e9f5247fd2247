using UnityEngine;
using FENVALIX.House;

    /// <summary>
    /// Left click with 1 makes a default 5 by 5 room at the ground hit point; with 0 it logs the
    /// room found at that point.
    /// </summary>
    public class TestRoom : MonoBehaviour
    {
        public Material wallMat;
        public Material floorMat;

        void Update()
        {
            if (Input.GetMouseButtonDown(0))
            {
                Vector3 pos = HouseMath.GetHitPositionOnTheGround(Camera.main);

                if (Input.GetKey(KeyCode.Alpha1))
                {
                    this.AddNewRoom(pos);
                }
                else if (Input.GetKey(KeyCode.Alpha0))
                {
                  // Only x and z are passed; the lookup is by ground position, ignoring height.
                  Debug.Log(HouseHelper.GetRoomFromLocation(new Vector2(pos.x, pos.z)));
                }
            }
        }

        private void AddNewRoom(Vector3 position)
        {
            Room.CreateDefault(position, 5f, 5f, wallMat, floorMat);
        }
    }
