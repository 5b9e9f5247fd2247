/*
 * Test scene driver for house JSON conversion and camera control. Awake gets or creates the
 * player, its child camera and a touch joystick, then reads the JSON files in a Version1 folder
 * into ceshi1 and ceshi2. Pressing number keys 1 to 3 calls LoadHouse, which converts that text to
 * version 3 when needed, loads it, and places the player in a room matched by name. Each frame,
 * CameraMove runs either a first-person look (room) or an orbit around a pivot (world). Clicking a
 * room in world mode tweens the camera above it, and OnPivot then re-centres the orbit there.
 */
using UnityEngine;
using System.IO;
using System.Collections.Generic;
using DG.Tweening;
using FENVALIX.House.VersionConverter;

namespace _Testing.ElroLix
{
    public class ConverterTest : MonoBehaviour
    {

        [Header("Version 1")]
        [SerializeField]
        TextAsset version1HouseJson;
        [SerializeField]
        TextAsset[] version1RoomJson;

        [Header("Version 2")]
        [SerializeField]
        TextAsset version2HouseJson;
        [SerializeField]
        TextAsset[] version2RoomJson;

        [Header("Version 3")]
        [SerializeField]
        TextAsset version3HouseJson;

        /// <summary>
        /// Camera mode: room turns camera and player in place, and world orbits pivot. While the
        /// value is roommoveing a tween is running, and CameraMove applies no input because it only
        /// handles the other two values.
        /// </summary>
        CamStatus cs = CamStatus.room;
        private GameObject cam;
        private GameObject player;
        private GameObject touch;
        /// <summary>
        /// Holds a room index, used with HouseManager's room lookups. It is set by LoadHouse and by
        /// room clicks.
        /// </summary>
        int RoomName;
        /// <summary>
        /// Orbit centre in world mode. It stays null until OnPivot sets it, and world mode skips
        /// every frame while it is null.
        /// </summary>
        Transform pivot;

        /// <summary>
        /// Used only in Start, to clamp the starting value of y; input handling later clamps
        /// targetY to fixed literal ranges instead.
        /// </summary>
        public float yMinLimit = -90f;
        public float yMaxLimit = 90f;


        /// <summary>
        /// Degrees per unit of mouse axis before the platform factor: with 250, one unit turns 5
        /// degrees in the editor (factor 0.02) and 1 degree on Android (factor 0.004).
        /// </summary>
        public float xSpeed = 250.0f;
        public float ySpeed = 250.0f;
        public bool allowYTilt = true;


        /// <summary>
        /// targetX and targetY are the angles input asks for; x and y chase them through
        /// SmoothDampAngle, which keeps its state in xVelocity and yVelocity.
        /// </summary>
        float targetX;
        float targetY;
        float x, y;
        float xVelocity = 1.0f;
        float yVelocity = 1.0f;



        /// <summary>
        /// Amount added to or taken from targetDistance on each frame that has zoom input.
        /// </summary>
        public float zoomSpeed = 1f;
        /// <summary>
        /// Current orbit radius, smoothed toward targetDistance, which is clamped to
        /// minDistance..maxDistance each world-mode frame.
        /// </summary>
        float distance;
        public float minDistance = 9;
        public float maxDistance = 30;
        public float targetDistance;
        float zoomVelocity = 1f;
        float scroll;

        /// <summary>
        /// Finger spread on the current and the previous frame of a two-finger touch on Android.
        /// </summary>
        float newdis;
        float olddis;
        public Vector3 pivotOffset = Vector3.zero;


        Ray ray;
        RaycastHit hit;


        /// <summary>
        /// Text of the file at index 0 in the folder listing, used by LoadHouse as the house JSON.
        /// </summary>
        private string ceshi1;
        /// <summary>
        /// Texts of the other JSON files, passed to the converter as the room JSONs.
        /// </summary>
        List<string> ceshi2 = new List<string>();


        private void Awake()
        {
            // Reuses a player already in the scene, found by its clone name, or else instantiates
            // one from Resources; the camera must be the player's first child. The joystick canvas
            // is handled the same way, and both joystick axes are pointed at the player transform.
            if (GameObject.Find("Player(Clone)") == null)
            {
                player = Instantiate(Resources.Load("Player") as GameObject);
                cam = player.transform.GetChild(0).gameObject;
            }
            else
            {
                player = GameObject.Find("Player(Clone)");
                cam = player.transform.GetChild(0).gameObject;
            }
            if (GameObject.Find("TouchControlsCanvas(Clone)") == null)
            {
                touch = Instantiate(Resources.Load("TouchControlsCanvas") as GameObject).transform.GetChild(0).gameObject;
                touch.GetComponent<ETCJoystick>().axisX.directTransform = player.transform;
                touch.GetComponent<ETCJoystick>().axisY.directTransform = player.transform;
            }
            else
            {
                touch = GameObject.Find("TouchControlsCanvas(Clone)").transform.GetChild(0).gameObject;
                touch.GetComponent<ETCJoystick>().axisX.directTransform = player.transform;
                touch.GetComponent<ETCJoystick>().axisY.directTransform = player.transform;
            }
            // Reads the JSON text now so that LoadHouse can use it on a later key press.
            ReadFileInfo(Application.dataPath + "/ThirdpartyPlugins/HouseTools/_Test/ElroLix/ConverterTest/");
        }
        /// <summary>
        /// The index passed on is the file's position among all files in the folder, not among JSON
        /// files only; ReadFileJson treats index 0 as the house text.
        /// </summary>
        void ReadFileInfo(string file_path)
        {
            DirectoryInfo Dir = new DirectoryInfo(file_path + "Version1");
            for (int i = 0; i < Dir.GetFiles().Length; i++)
            {
                if (Path.GetExtension(Dir.GetFiles()[i].FullName) == ".json")
                {
                    ReadFileJson(Dir.GetFiles()[i].FullName, i);
                }
            }
        }
        void ReadFileJson(string file_path, int i)
        {
            // Index 0 overwrites ceshi1, and any other index appends to ceshi2, so reading the
            // folder a second time would add every room text again.
            StreamReader sr = File.OpenText(file_path);
            if (i == 0)
            {
                ceshi1 = sr.ReadToEnd();
            }
            else
            {
                ceshi2.Add(sr.ReadToEnd());
            }
            sr.Close();
            sr.Dispose();
        }
        /// <summary>
        /// Runs after Awake, so cam already exists. distance still has its default here; OnPivot
        /// sets distance and targetDistance to 19 before world mode uses them.
        /// </summary>
        void Start()
        {
            Vector3 angles = cam.transform.eulerAngles;
            targetX = x = angles.x;
            targetY = y = ClampAngle(angles.y, yMinLimit, yMaxLimit);
            targetDistance = distance;
        }

        void Update()
        {
            // In Unity, digit KeyCodes equal their ASCII codes, so subtracting 48 maps
            // Alpha1..Alpha3 to 1..3; for example, Alpha2 (50) gives 2.
            for (KeyCode key = KeyCode.Alpha1; key <= KeyCode.Alpha3; key++)
            {
                if (Input.GetKeyUp(key))
                {
                    LoadHouse((int)key - 48);
                }
            }
            CameraMove();
        }
        public void LoadHouse(int versionToLoad)
        {
            TextAsset houseAsset = null;
            TextAsset[] roomAssets = null;
            switch (versionToLoad)
            {
                case 1:
                    houseAsset = version1HouseJson;
                    roomAssets = version1RoomJson;
                    break;
                case 2:
                    houseAsset = version2HouseJson;
                    roomAssets = version2RoomJson;
                    break;
                case 3:
                    houseAsset = version3HouseJson;
                    break;
            }

            //Convert to version 3
            List<string> convertedJsons;
            // ExtractVersion reads the version from ceshi1. A version-1 text, for example, goes
            // through ConvertVersion(1, 3, ...), and only element 0 of the resulting list is
            // loaded.
            int desiredVersion = 3;
            int toLoad = VersionConverter.ExtractVersion(ceshi1);
            if (toLoad != desiredVersion)
            {
                convertedJsons = VersionConverter.ConvertVersion(toLoad, desiredVersion, ceshi1, ceshi2.ToArray());
            }
            else
            {
                //If we want version 3 and we load version 3, we just take the house json without converting
                convertedJsons = new List<string>() { ceshi1 };
            }

            FENVALIX.House.HouseDataManager.instance.LoadIntoTheScene(this, convertedJsons[0], null);

            // Removing the handler before adding it keeps a single OnHouseLoaded subscription no
            // matter how many times LoadHouse runs.
            FENVALIX.House.HouseDataManager.instance.OnHouseLoad -= new FENVALIX.House.HouseDataManager.HouseLoad(OnHouseLoaded);
            FENVALIX.House.HouseDataManager.instance.OnHouseLoad += new FENVALIX.House.HouseDataManager.HouseLoad(OnHouseLoaded);
            // The loop's x is a local and leaves the camera field x untouched. Each room whose
            // name equals the literal moves the player 0.9 above that room's centre; if several
            // rooms match, the last one wins and RoomName keeps its index.
            for (int x = 0; x < FENVALIX.House.HouseManager.instance.roomModel.Count; x++)
            {
                if (FENVALIX.House.HouseManager.instance.GetRoomName(x) == "客餐厅")
                {
                    player.transform.position = new Vector3(FENVALIX.House.HouseManager.instance.GetRoomCenter(x).x,
                        FENVALIX.House.HouseManager.instance.GetRoomCenter(x).y + 0.9f, FENVALIX.House.HouseManager.instance.GetRoomCenter(x).z);
                    RoomName = x;
                }
            }
        }
        /// <summary>
        /// Per-frame camera update. In the editor it reads the mouse (right button, or left button
        /// with LeftAlt or LeftControl), and on Android it reads touches.
        /// </summary>
        void CameraMove()
        {
            if (cs == CamStatus.room)
            {
                if (Application.platform == RuntimePlatform.WindowsEditor)
                {
                    if (Input.GetMouseButton(1) || (Input.GetMouseButton(0) && (Input.GetKey(KeyCode.LeftAlt) || Input.GetKey(KeyCode.LeftControl))))
                    {
                        // Example: a Mouse X of 2 with xSpeed 250 lowers targetX by 10 degrees;
                        // pitch is held to -40..40 in this mode.
                        targetX -= Input.GetAxis("Mouse X") * xSpeed * 0.02f;
                        if (allowYTilt)
                        {
                            targetY += Input.GetAxis("Mouse Y") * ySpeed * 0.02f;
                            targetY = ClampAngle(targetY, -40, 40);
                        }
                    }
                }
                // Android uses a fifth of the editor factor and responds only to a moving single
                // touch.
                if (Application.platform == RuntimePlatform.Android && Input.touchCount == 1 && Input.touches[0].phase == TouchPhase.Moved)
                {
                    targetX -= Input.GetAxis("Mouse X") * xSpeed * 0.004f;
                    if (allowYTilt)
                    {
                        targetY += Input.GetAxis("Mouse Y") * ySpeed * 0.004f;
                        targetY = ClampAngle(targetY, -40, 40);
                    }
                }
                if (Application.platform == RuntimePlatform.IPhonePlayer)
                {
                }

                // Smooths over about 0.3 s, and SmoothDampAngle takes the short way around 360
                // degrees. The camera receives pitch and yaw, while the player receives yaw only.
                x = Mathf.SmoothDampAngle(x, targetX, ref xVelocity, 0.3f);
                y = allowYTilt ? Mathf.SmoothDampAngle(y, targetY, ref yVelocity, 0.3f) : targetY;
                cam.transform.rotation = Quaternion.Euler(y, x, 0);
                player.transform.rotation = Quaternion.Euler(0, x, 0);
            }

            if (cs == CamStatus.world)
            {
                // World mode needs a pivot from OnPivot; until one is set, the whole frame is
                // skipped.
                if (!pivot)
                    return;
                if (Application.platform == RuntimePlatform.WindowsEditor)
                {
                    scroll = Input.GetAxis("Mouse ScrollWheel");
                    if (Input.GetMouseButton(1) || (Input.GetMouseButton(0) && (Input.GetKey(KeyCode.LeftAlt) || Input.GetKey(KeyCode.LeftControl))))
                    {
                        // The signs are reversed relative to room mode, and the pitch range widens
                        // to -90..90.
                        targetX += Input.GetAxis("Mouse X") * xSpeed * 0.02f;
                        if (allowYTilt)
                        {
                            targetY -= Input.GetAxis("Mouse Y") * ySpeed * 0.02f;
                            targetY = ClampAngle(targetY, -90, 90);
                        }
                    }

                    // Any left click, with or without a modifier, also casts a ray from the
                    // cursor; a hit on a room (GetRoomIdOfLocation not -1) starts the fly-to-room
                    // tween.
                    if (Input.GetMouseButton(0))
                    {
                        Vector3 testMouse = new Vector3(Input.mousePosition.x, Input.mousePosition.y, Input.mousePosition.z);
                        ray = cam.GetComponent<Camera>().ScreenPointToRay(testMouse);
                        if (Physics.Raycast(ray, out hit))
                        {
                            Debug.DrawLine(ray.origin, hit.point, Color.green);
                            if (FENVALIX.House.HouseManager.instance.GetRoomIdOfLocation(hit.transform) != -1)
                            {
                                RoomName = FENVALIX.House.HouseManager.instance.GetRoomIdOfLocation(hit.transform);
                                // DOKill first stops any earlier camera tweens. Switching to
                                // roommoveing keeps CameraMove from overriding the 1 s move, and
                                // OnComplete hands over to OnPivot. The move target is 19 above
                                // the room centre, the same radius OnPivot sets.
                                cam.transform.DOKill();
                                cs = CamStatus.roommoveing;
                                cam.transform.DOMove(new Vector3(FENVALIX.House.HouseManager.instance.GetRoomCenter(RoomName).x,
                                        FENVALIX.House.HouseManager.instance.GetRoomCenter(RoomName).y + 19f, FENVALIX.House.HouseManager.instance.GetRoomCenter(RoomName).z), 1f).SetEase(Ease.OutSine).OnComplete(() =>
                                        {
                                            OnPivot(RoomName);
                                        });
                                // Pitch 90 looks straight down, matching the y = 90 that OnPivot
                                // sets.
                                cam.transform.DORotate(new Vector3(90, 0, 0), 1f, RotateMode.Fast).SetEase(Ease.OutSine);

                            }
                        }
                    }
                }
                if (Application.platform == RuntimePlatform.Android)
                {
                    scroll = 0;
                    if (Input.touchCount > 1)
                    {
                        if (Input.GetTouch(0).phase == TouchPhase.Moved || Input.GetTouch(1).phase == TouchPhase.Moved)
                        {
                            Vector3 one = Input.GetTouch(0).position;
                            Vector3 two = Input.GetTouch(1).position;
                            // A growing spread gives +0.1 and a shrinking one -0.1; olddis carries
                            // the spread into the next frame's comparison.
                            newdis = Vector2.Distance(one, two);
                            if (newdis > olddis)
                            {
                                scroll = 0.1f;
                            }
                            if (newdis < olddis)
                            {
                                scroll = -0.1f;
                            }
                            olddis = newdis;
                        }
                    }

                    if (Input.touchCount == 1)
                    {
                        if (Input.GetTouch(0).phase == TouchPhase.Moved)
                        {
                            targetX += Input.GetAxis("Mouse X") * xSpeed * 0.004f;
                            if (allowYTilt)
                            {
                                targetY -= Input.GetAxis("Mouse Y") * ySpeed * 0.004f;
                                targetY = ClampAngle(targetY, -90, 90);
                            }
                        }
                        if (Input.GetTouch(0).phase == TouchPhase.Began)
                        {
                            // Unlike the editor, a room is picked on the touch's first frame
                            // (Began), not while it moves.
                            Vector2 testMouse = new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y);
                            ray = cam.GetComponent<Camera>().ScreenPointToRay(testMouse);
                            if (Physics.Raycast(ray, out hit))
                            {
                                Debug.DrawLine(ray.origin, hit.point, Color.green);
                                if (FENVALIX.House.HouseManager.instance.GetRoomIdOfLocation(hit.transform) != -1)
                                {
                                    RoomName = FENVALIX.House.HouseManager.instance.GetRoomIdOfLocation(hit.transform);
                                    cam.transform.DOKill();
                                    cs = CamStatus.roommoveing;
                                    cam.transform.DOMove(new Vector3(FENVALIX.House.HouseManager.instance.GetRoomCenter(RoomName).x,
                                        FENVALIX.House.HouseManager.instance.GetRoomCenter(RoomName).y + 19f, FENVALIX.House.HouseManager.instance.GetRoomCenter(RoomName).z), 1f).SetEase(Ease.OutSine).OnComplete(() =>
                                        {
                                            OnPivot(RoomName);
                                        });
                                    cam.transform.DORotate(new Vector3(90, 0, 0), 1f, RotateMode.Fast).SetEase(Ease.OutSine);

                                }
                            }
                        }
                    }
                }
                if (Application.platform == RuntimePlatform.IPhonePlayer)
                {
                }
                // Only the sign of scroll counts; each frame with a non-zero value moves the zoom
                // by zoomSpeed. On touch, scroll is reset each frame, so zoom stops when the pinch
                // ends.
                if (scroll > 0)
                {
                    targetDistance -= zoomSpeed;
                }
                else if (scroll < 0)
                {
                    targetDistance += zoomSpeed;
                }

                // Example: with zoomSpeed 1 and targetDistance already at 30, further zoom-out
                // frames keep it at maxDistance 30.
                targetDistance = Mathf.Clamp(targetDistance, minDistance, maxDistance);
                x = Mathf.SmoothDampAngle(x, targetX, ref xVelocity, 0.3f);
                y = allowYTilt ? Mathf.SmoothDampAngle(y, targetY, ref yVelocity, 0.3f) : targetY;
                Quaternion rotation = Quaternion.Euler(y, x, 0);
                distance = Mathf.SmoothDamp(distance, targetDistance, ref zoomVelocity, 0.3f);
                // Puts the camera distance units behind the pivot along its view. With y = 90, x =
                // 0 and distance 19, the offset (0, 0, -19) rotates to (0, 19, 0), so the camera
                // sits 19 above pivot plus pivotOffset, looking down.
                Vector3 position = rotation * new Vector3(0f, 0, -distance) + pivot.position + pivotOffset;
                cam.transform.rotation = rotation;
                cam.transform.position = position;
            }
        }

        /// <summary>
        /// Sets the orbit state to where the tween left the camera (19 above, pitch 90, yaw 0), so
        /// world mode starts without a jump. i indexes HouseManager.textMesh, which must hold that
        /// entry.
        /// </summary>
        void OnPivot(int i)
        {
            targetDistance = 19f;
            distance = 19f;
            x = 0;
            y = 90;
            targetY = 90;
            targetX = 0;
            pivot = FENVALIX.House.HouseManager.instance.textMesh[i].transform;
            cs = CamStatus.world;
        }

        /// <summary>
        /// Wraps by one turn at most, then clamps. For example, 370 becomes 10 and stays 10 within
        /// -40..40, while -400 becomes -40.
        /// </summary>
        static float ClampAngle(float angle, float min, float max)
        {
            if (angle < -360)
            {
                angle += 360;
            }
            if (angle > 360)
            {
                angle -= 360;
            }
            return Mathf.Clamp(angle, min, max);
        }

        #region boring stuff if you're interested

        /// <summary>
        /// Subscribed in LoadHouse; it logs the inner area from HouseHelper when HouseDataManager
        /// raises OnHouseLoad.
        /// </summary>
        private void OnHouseLoaded()
        {
            float area = FENVALIX.House.HouseHelper.GetTotalAreaInnerSize();
            Debug.Log("Total inner area: " + area);
        }

        /// <summary>
        /// File.Create replaces any existing test.txt. The JSON is written as UTF-8 bytes, and the
        /// using block closes the stream.
        /// </summary>
        private void SaveToDisk(string json)
        {
            using (FileStream fs = File.Create(Application.dataPath + "/test.txt"))
            {
                byte[] dataToWrite = System.Text.Encoding.UTF8.GetBytes(json);

                fs.Write(dataToWrite, 0, dataToWrite.Length);
                fs.Flush();
            }
        }

        #endregion
    }
}
