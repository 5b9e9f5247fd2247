/*
 * Drives a three-level camera rig for browsing a house model: this object, a pitch root under it,
 * a camera holder under that, and the camera itself as a grandchild. Each frame, CameraControl
 * reads the current StateID from HouseModelController and runs only the matching behaviour: indoor
 * orbit, aerial orbit with zoom and tap-to-enter-room, uploading the rig pose, or applying a
 * received pose. Orbit and zoom write only target values, which are eased into the transforms
 * every frame, so input never snaps the rig. The public OnGoTo… and OnCameraRotate methods play
 * DOTween sequences and, when the last tween completes, dispatch a state change on
 * "QCHouseToolCommand". The rig pose is sent and received as an underscore-separated string that
 * UploadPosData writes and NetCameraData reads back.
 */
using UnityEngine;
using System.Collections;
using FENVALIX;
using FENVALIX.House;
using DG.Tweening;
using System;
using RALNOZA.Core.Manager;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

/// <summary>
/// MonoBehaviour placed on the rig's top object. It works with the HouseModelController,
/// HouseManager and QCMessageManager singletons, so those must exist before its Update first runs.
/// </summary>
public class HouseCameraController : MonoBehaviour
{
    /// <summary>
    /// Camera transform, the third child level below this object. Awake reassigns all four rig
    /// references from the hierarchy, so inspector values for them are replaced.
    /// </summary>
    public Transform playerCamera;
    /// <summary>
    /// The rig's top transform, which is this object's own transform. It carries the horizontal
    /// position and yaw.
    /// </summary>
    public Transform player;
    /// <summary>
    /// Child 0 of the player. It is placed at the player's position and carries pitch on top of
    /// originalRotate.
    /// </summary>
    public Transform cameraRootTf;
    /// <summary>
    /// Child 0 of cameraRootTf. Its local height is the zoom distance, and its rotation is tweened
    /// between top-down (90 on x) and level (0).
    /// </summary>
    public Transform cameraTf;

    /// <summary>
    /// Width over height, computed once in Start, so both projection matrices keep the screen shape
    /// from that moment.
    /// </summary>
    private float aspect;
    /// <summary>
    /// Half the height of the orthographic view volume. At an aspect of 16:9 (about 1.778), the
    /// half-width is 17 × 1.778 ≈ 30.2 units.
    /// </summary>
    private float orthographicSize = 17f;
    /// <summary>
    /// Vertical field of view in degrees for the perspective matrix built in Start, together with
    /// near and far below.
    /// </summary>
    public float fov = 70f;
    public float near = .3f;
    public float far = 150f;

    /// <summary>
    /// Prebuilt projection matrices. orthoOnCamera blends between them through MatrixBlender
    /// instead of switching Camera.orthographic.
    /// </summary>
    private Matrix4x4 ortho;
    private Matrix4x4 perspective;
    /// <summary>
    /// Fetched from the camera object in Start. orthoOnCamera dereferences it, so projection
    /// changes must come after Start.
    /// </summary>
    MatrixBlender blender;
    private Ray ray;
    private RaycastHit raycastHit;
    /// <summary>
    /// Bit mask with only the FOUNDATION layer set. Tap raycasts therefore ignore every other
    /// layer.
    /// </summary>
    private LayerMask layerMask = 1 << (int)LayerSettings.FOUNDATION;

    /// <summary>
    /// Current pitch (x) and yaw (y) of the orbit in degrees, applied on top of originalRotate.
    /// OribitCamera eases this toward targetEulerAngle every frame.
    /// </summary>
    public Vector3 eulerAngle;
    /// <summary>
    /// Orbit target that drag input changes and clamps. Transitions reset it together with
    /// eulerAngle, so no leftover easing runs after them.
    /// </summary>
    public Vector3 targetEulerAngle;
    /// <summary>
    /// Base rotation that is multiplied on the left of the orbit angles. It is yaw -45 in the
    /// aerial pose, identity indoors, and the camera's final world yaw after OnRotate.
    /// </summary>
    public Quaternion originalRotate;
    /// <summary>
    /// Pointer position from the previous drag frame, used to turn mouse movement into an angle
    /// change.
    /// </summary>
    private Vector3 lastMousePos;
    /// <summary>
    /// Holds cameraTf's world rotation, captured when OnCameraRotate begins.
    /// </summary>
    private Quaternion temporaryRotation;
    //offset pos
    public GameObject temporary;
    /// <summary>
    /// Empty helper object that Awake parents under temporary.
    /// </summary>
    public GameObject temporaryRoot;

    /// <summary>
    /// Scales the scroll step by the current distance, so zoom speed grows with height. At distance
    /// 20 with scroll 0.1: 20 − 0.1 × 20 × 2 = 16.
    /// </summary>
    public float mouseScroollRatio = 2f;

    /// <summary>
    /// Bounds for the zoom target, applied after both scroll and pinch.
    /// </summary>
    public float min_Distance = 5f;
    public float max_Distance = 30f;

    /// <summary>
    /// Multiplier on the zoom easing rate. With a 0.02 fixed step and a value of 5, each frame
    /// closes 10% of the remaining gap.
    /// </summary>
    public float zoomSensitive = 5f;
    /// <summary>
    /// Zoom distance being eased. Start and InitCamera seed it from cameraTf's local z, while
    /// ZoomCamera re-reads local y before each scroll or pinch step and writes the eased result
    /// back as local y.
    /// </summary>
    private float cameraDistance;
    private float targetCameraDistance;
    /// <summary>
    /// Finger spread in pixels at the previous pinch step. It is the baseline the next spread
    /// change is measured from.
    /// </summary>
    private float lastTouchDistance;
    /// <summary>
    /// Orbit settings set in the inspector. Start, InitCamera and OnRotate copy this reference into
    /// HousecureentCameraParameter, which OribitCamera reads for sensitivity, drag ratio and angle
    /// limits.
    /// </summary>
    public HouseCameraParameter HousefreeOrbitParameter;
    public HouseCameraParameter HousecureentCameraParameter;
    /// <summary>
    /// Mirrors the last argument given to orthoOnCamera. OnGoToAerialView uses it to decide whether
    /// to blend back to perspective first.
    /// </summary>
    private bool orthoOn;
    /// <summary>
    /// Label flag passed to HouseManager.OpenText. UploadPosData writes it as the last string
    /// field, and NetCameraData sets it from a received string.
    /// </summary>
    public bool openText;
    /// <summary>
    /// Static, so it is shared by every instance. It gates orbiting only in the indoor states; the
    /// aerial states orbit regardless of it.
    /// </summary>
    public static bool mouseMoveOn_Off = true;
    /// <summary>
    /// True while no press is being tracked. A press latches mousePos1 and clears it, and a release
    /// sets it again, so one tap compares one press with one release.
    /// </summary>
    private bool mousePosOn_Off = true;
    /// <summary>
    /// The literal "null" means no received pose. CameraControl applies Netdata in the demo state
    /// only when the text differs from it.
    /// </summary>
    public string Netdata = "null";
    /// <summary>
    /// Last-known network values that CameraControl compares with the live rig. This class only
    /// reads them, so while they differ from the rig, an upload is dispatched every frame in the
    /// controller states.
    /// </summary>
    public Vector3 Net_playerPos = new Vector3();
    public Quaternion Net_playerRot = new Quaternion();
    public Quaternion Net_cameraRootTfRot = new Quaternion();
    public Vector3 Net_cameraTfPos = new Vector3();
    public Quaternion Net_cameraTfRot = new Quaternion();
    public Matrix4x4 Net_Matrix = new Matrix4x4();

    /// <summary>
    /// Press and release positions used to tell a tap from a drag in MoveCamera.
    /// </summary>
    private Vector3 mousePos1;
    private Vector3 mousePos2;


    /// <summary>
    /// Gesture component added to the camera in Start. OribitCamera skips rotation while it reports
    /// a pinch, and ResetCameraFov forwards to it.
    /// </summary>
    private GestureChangeCameraFOV mGestureFOV;
    /// <summary>
    /// Resolves the rig by child index (child 0 at each of three levels), so the order of children
    /// in the prefab matters. It also makes sure the two helper objects exist.
    /// </summary>
    public void Awake()
    {
        player = transform;
        cameraRootTf = player.GetChild(0);
        cameraTf = cameraRootTf.GetChild(0);
        playerCamera = cameraTf.GetChild(0);

        // GameObject.Find returns only an active object with the given name. When "temporary" is
        // missing, both objects are created and then looked up again by name. The else branch
        // assumes that whenever "temporary" exists, "temporaryRoot" exists too, since it parents
        // without a null check.
        if (GameObject.Find("temporary") == null)
        {

            temporary = new GameObject();

            temporaryRoot = new GameObject();

            temporary.name = "temporary";

            temporaryRoot.name = "temporaryRoot";

            temporary = GameObject.Find("temporary");

            temporaryRoot = GameObject.Find("temporaryRoot");

            temporaryRoot.transform.parent = temporary.transform;
        }
        else
        {
            temporary = GameObject.Find("temporary");
            temporaryRoot = GameObject.Find("temporaryRoot");
            temporaryRoot.transform.parent = temporary.transform;
        }
    }

    /// <summary>
    /// Builds both projection matrices, starts in perspective, and places the rig in the aerial
    /// pose above the house bounds. Input handling in Update depends on this setup having run.
    /// </summary>
    void Start()
    {
        // The float cast avoids integer division. For 1920×1080 the result is 1.778, whereas
        // 1920/1080 in integers would be 1.
        aspect = Screen.width / (float)Screen.height;
        // Symmetric orthographic box: ±orthographicSize × aspect wide, ±orthographicSize tall,
        // using the same near and far planes as the perspective matrix.
        ortho = Matrix4x4.Ortho(-orthographicSize * aspect, orthographicSize * aspect, -orthographicSize, orthographicSize, near, far);
        perspective = Matrix4x4.Perspective(fov, aspect, near, far);
        // The camera starts on the perspective matrix, which matches orthoOn being false at the
        // end of Start.
        playerCamera.GetComponent<Camera>().projectionMatrix = perspective;
        blender = playerCamera.GetComponent(typeof(MatrixBlender)) as MatrixBlender;

        // AddComponent runs on every Start, so the camera gains a new gesture component each time
        // this component starts.
        mGestureFOV = playerCamera.GetComponent<Camera>().gameObject.AddComponent<GestureChangeCameraFOV>();

        // The current distance and the target start equal, so ZoomCamera does not ease until input
        // arrives.
        cameraDistance = cameraTf.localPosition.z;
        targetCameraDistance = cameraDistance;

        HousecureentCameraParameter = HousefreeOrbitParameter;

        // The pivot sits 0.9 above the bounds center and the camera 28 above it. GetBounds is
        // called once for each coordinate read.
        player.position = new Vector3(HouseHelper.GetBounds().center.x, HouseHelper.GetBounds().center.y + 0.9f, HouseHelper.GetBounds().center.z);
        cameraTf.transform.position = new Vector3(HouseHelper.GetBounds().center.x, HouseHelper.GetBounds().center.y + 28f, HouseHelper.GetBounds().center.z);
        cameraRootTf.position = new Vector3(player.position.x, player.position.y, player.position.z);

        // Aerial pose: yaw -45 in originalRotate and pitch -35 in eulerAngle. The root becomes
        // Euler(0,-45,0) × Euler(-35,0,0), which is a 35-degree tilt seen from a diagonal.
        originalRotate = Quaternion.Euler(0f, -45f, 0f);
        player.rotation = Quaternion.Euler(0, -45, 0);
        cameraRootTf.rotation = Quaternion.Euler(0, 0, 0);
        // The holder faces straight down (90 on x). cameraRootTf's pitch then tilts it into the
        // aerial view.
        cameraTf.transform.rotation = Quaternion.Euler(90, 0, 0);
        eulerAngle = new Vector3(-35, 0, 0);
        targetEulerAngle = eulerAngle;
        // Same composition OribitCamera uses each frame: the root takes pitch and yaw, while the
        // player takes only yaw, so the player's forward stays level.
        cameraRootTf.rotation = originalRotate * Quaternion.Euler(new Vector3(eulerAngle.x, eulerAngle.y, 0));
        player.rotation = originalRotate * Quaternion.Euler(new Vector3(0, eulerAngle.y, 0));

        orthoOn = false;
    }

    void Update()
    {
        // All input and network handling runs from here once per rendered frame. The transition
        // methods are driven by DOTween and by outside callers.
        CameraControl();
    }

    /// <summary>
    /// Snaps the rig back to the aerial pose that Start sets up, and resets angles, distance and
    /// orbit parameters so orbiting resumes from matching values. OnGoToAerialView calls it after
    /// its tweens finish, which overrides any small error left by the tweened values.
    /// </summary>
    public void InitCamera()
    {
        originalRotate = Quaternion.Euler(0f, -45f, 0f);
        player.position = new Vector3(HouseHelper.GetBounds().center.x, HouseHelper.GetBounds().center.y + 0.9f, HouseHelper.GetBounds().center.z);
        player.rotation = Quaternion.Euler(0, -45, 0);
        cameraRootTf.position = new Vector3(player.position.x, player.position.y, player.position.z);
        // Unlike Start, this sets local rotations on the root and holder. The root's world
        // rotation is then overwritten through originalRotate a few lines below.
        cameraRootTf.localRotation = Quaternion.Euler(0, 0, 0);

        cameraTf.transform.position = new Vector3(HouseHelper.GetBounds().center.x, HouseHelper.GetBounds().center.y + 28f, HouseHelper.GetBounds().center.z);
        cameraTf.transform.localRotation = Quaternion.Euler(90, 0, 0);
        eulerAngle = new Vector3(-35, 0, 0);
        targetEulerAngle = eulerAngle;
        cameraRootTf.rotation = originalRotate * Quaternion.Euler(new Vector3(eulerAngle.x, eulerAngle.y, 0));
        player.rotation = originalRotate * Quaternion.Euler(new Vector3(0, eulerAngle.y, 0));

        // Reseeded after the holder is moved, so ZoomCamera starts with no pending easing.
        cameraDistance = cameraTf.localPosition.z;
        targetCameraDistance = cameraDistance;
        HousecureentCameraParameter = HousefreeOrbitParameter;
    }

    /// <summary>
    /// Restores the gesture component's field of view. Unity's bool conversion of a component is
    /// false before Start adds it or after it is destroyed, and in that case nothing happens.
    /// </summary>
    public void ResetCameraFov()
    {
        if ((bool)mGestureFOV)
        {
            mGestureFOV.ResetCameraFOV();
        }
    }
    private void CameraControl()
    {
        // The four state checks are separate ifs, not else-ifs. QCHomeUIControllerPage appears in
        // both the indoor list and the upload list, so in that state the rig orbits and then
        // uploads in the same frame.
        if (HouseModelController.instance.statid == StateID.QCHomeUIMyHomePage_Indoor ||
            HouseModelController.instance.statid == StateID.QCHomeUIGarroTixPage_Indoor ||
            HouseModelController.instance.statid == StateID.QCHomeUIControllerPage ||
            HouseModelController.instance.statid == StateID.QCHomeUILook4DPage_Indoor)
        {
            if (mouseMoveOn_Off)
            {
                OribitCamera();
            }

        }

        // Aerial and navigation states get orbit, zoom and tap-to-enter, and mouseMoveOn_Off is
        // not checked here.
        if (HouseModelController.instance.statid == StateID.QCHomeUINavigationPage ||
            HouseModelController.instance.statid == StateID.QCHomeUIMyHomePage_AerialView||
            HouseModelController.instance.statid == StateID.QCHomeUIGarroTixPage_AerialView||
            HouseModelController.instance.statid == StateID.QCHomeUILook4DPage_AerialView)
        {
            OribitCamera();
            ZoomCamera();
            MoveCamera();
        }

        if (HouseModelController.instance.statid == StateID.QCHomeUIControllerPage ||
            HouseModelController.instance.statid == StateID.QCHomeUIControllerCameraRotatePage)
        {
            // Unity's Vector3, Quaternion and Matrix4x4 equality are approximate, so tiny float
            // drift does not count as a change. An upload is dispatched only when at least one of
            // the six values really differs.
            if(Net_playerPos != player.position ||
                Net_playerRot != player.rotation ||
                Net_cameraRootTfRot != cameraRootTf.rotation ||
                Net_cameraTfPos != cameraTf.position ||
                Net_cameraTfRot != cameraTf.rotation ||
                Net_Matrix != playerCamera.GetComponent<Camera>().projectionMatrix)
            {
                // Sends the live pose. UploadPosData builds the string that NetCameraData on the
                // receiving side splits back into the same seven fields.
                UploadPosData(player.position,
                   player.rotation,
                   cameraRootTf.rotation,
                   cameraTf.position,
                   cameraTf.rotation,
                   playerCamera.GetComponent<Camera>().projectionMatrix,
                   openText);
            }
        }
        if (HouseModelController.instance.statid == StateID.QCHomeUIDemoShowPage)
        {
            // Applies the received pose every frame while Netdata holds anything other than the
            // literal "null". Each call moves the rig a little further toward that pose.
            if (Netdata!="null")
            {
                OnNetCameraData();
            }
        }
    }

    /// <summary>
    /// Tap-to-enter-room. A press and a release close together count as a tap; the ray from the tap
    /// point must hit a floor that HouseManager maps to a room. The player then glides to that
    /// room's center and the state goes to QCHomeUIGoToIndoor. Only the editor (mouse) and mobile
    /// (touch) branches exist, so standalone players take no action here.
    /// </summary>
    private void MoveCamera()
    {
        if (Application.platform == RuntimePlatform.WindowsEditor ||
            Application.platform == RuntimePlatform.OSXEditor)
        {
            if (mousePosOn_Off &&
               Input.GetMouseButtonDown(0))
            {
                // Press and release both pass through the same Camera.main.WorldToScreenPoint
                // call, so the 15 threshold below compares these transformed values, not raw mouse
                // pixels.
                mousePos1 = Camera.main.WorldToScreenPoint(Input.mousePosition);
                // Clearing the latch keeps a second press-down from replacing the press position
                // before the release arrives.
                mousePosOn_Off = false;
                DebugConsole.Log("GetMouseButtonDown");
            }

            if (Input.GetMouseButtonUp(0))
            {
                mousePos2 = Camera.main.WorldToScreenPoint(Input.mousePosition);
                mousePosOn_Off = true;               
                DebugConsole.Log(HouseModelController.instance.statid);
                DebugConsole.Log((mousePos1 - mousePos2).magnitude);
                // Below 15 counts as a tap. A press and release 10 apart move the player; 20 apart
                // is treated as a drag, which OribitCamera has already used.
                if ((mousePos1 - mousePos2).magnitude < 15f)
                {
                    DebugConsole.Log("(mousePos1-mousePos2).magnitude==0");
                    ray = playerCamera.GetComponent<Camera>().ScreenPointToRay(Input.mousePosition);
                    // The ray reaches 100 units and hits only colliders on the floors' layer.
                    if (Physics.Raycast(ray, out raycastHit, 100, layerMask))
                    {
                        Debug.DrawLine(ray.origin, raycastHit.point, Color.green);
                        // These two debug lookups run before the room-id check below, so they also
                        // run for floors that are not mapped to a room.
                        DebugConsole.Log(HouseHelper.GetRoomFromLocation(raycastHit.transform.position.XZToVector2()).GetView<FENVALIX.House.RoomView>().name);
                        DebugConsole.Log(HouseHelper.GetRoomFromLocation(raycastHit.point).GetView<FENVALIX.House.RoomView>().roomModel.position);
   
                        // GetRoomIdOfLocation returns -1 when the hit transform belongs to no
                        // room. Only a known room starts the move.
                        if (HouseManager.instance.GetRoomIdOfLocation(raycastHit.transform)!=-1)
                        {
                            // Stores the destination on HouseModelController, where other code can
                            // read the room being entered.
                            HouseModelController.instance.roomCenter = HouseHelper.GetRoomFromLocation(raycastHit.point.XZToVector2()).GetView<FENVALIX.House.RoomView>().roomModel.position;
                            // Pauses any running tweens on the player, so an earlier move does not
                            // keep playing against the new one.
                            player.DOPause();

                            TransitionVO b = new TransitionVO()
                            {
                               PageName = HouseModelController.instance.pageName,
                              StateID = StateID.QCHomeUICameraMove
                            };
                            // QCHomeUICameraMove is in none of CameraControl's state lists, so
                            // while that state holds, no orbit, zoom or tap input runs during the
                            // 0.5-second glide.
                            QCMessageManager.instance.Dispatch("QCHouseToolCommand", b, "QCHouseTool_ChangeState");

                            // Targets the room center plus the same 0.9 pivot height used
                            // everywhere else, over 0.5 seconds without snapping to whole units.
                            player.DOMove(new Vector3(HouseModelController.instance.roomCenter.x, HouseModelController.instance.roomCenter.y + 0.9f, HouseModelController.instance.roomCenter.z), 0.5f, false).OnComplete(() => {

                                // Indoors, orbiting is measured from world axes instead of the
                                // aerial -45 yaw.
                                originalRotate = Quaternion.Euler(0f, 0, 0);
                                TransitionVO c = new TransitionVO()
                                {
                                    PageName = HouseModelController.instance.pageName,
                                    StateID = StateID.QCHomeUIGoToIndoor
                                };
                                QCMessageManager.instance.Dispatch("QCHouseToolCommand", c, "QCHouseTool_ChangeState");
                                // Starts as an empty record. One of the three page-name checks
                                // replaces it, and the record is dispatched even if none of them
                                // matches. Instantiated pages carry a "(Clone)" suffix, which is
                                // stripped before comparing names. The navigation page skips this
                                // dispatch.
                                OldUIRecordVO oldUIRecordVO = new OldUIRecordVO();
                                if (HouseModelController.instance.pageName.name.Replace("(Clone)", string.Empty) != "QCHomeUINavigationPage")
                                {
                                    if (HouseModelController.instance.pageName.name.Replace("(Clone)", string.Empty) == "QCHomeUIGarroTixPage")
                                    {
                                        oldUIRecordVO = new OldUIRecordVO()
                                        {
                                            PageName = HouseModelController.instance.pageName,
                                            OldUI = HouseModelController.instance.pageName.GetComponent<QCHomeUIGarroTixPage>().indoor,
                                            OldSprite = HouseModelController.instance.pageName.GetComponent<QCHomeUIGarroTixPage>().oldSprite
                                        };
                                    }
                                    if (HouseModelController.instance.pageName.name.Replace("(Clone)", string.Empty) == "QCHomeUIMyHomePage")
                                    {
                                        oldUIRecordVO = new OldUIRecordVO()
                                        {
                                            PageName = HouseModelController.instance.pageName,
                                            OldUI = HouseModelController.instance.pageName.GetComponent<QCHomeUIMyHomePage>().indoor,
                                            OldSprite = HouseModelController.instance.pageName.GetComponent<QCHomeUIMyHomePage>().oldSprite
                                        };
                                    }
                                    if (HouseModelController.instance.pageName.name.Replace("(Clone)", string.Empty) == "QCHomeUILook4DPage")
                                    {
                                        oldUIRecordVO = new OldUIRecordVO()
                                        {
                                            PageName = HouseModelController.instance.pageName,
                                            OldUI = HouseModelController.instance.pageName.GetComponent<QCHomeUILook4DPage>().indoor,
                                            OldSprite = HouseModelController.instance.pageName.GetComponent<QCHomeUILook4DPage>().indoorOldSprite
                                        };
                                    }
                                    QCMessageManager.instance.Dispatch("QCHomeUI_indoor", oldUIRecordVO, string.Empty);
                                    DebugConsole.Log("OldUIRecordVO");
                                }
                            });
                        }
                    }
                }
            }
        }

        if (Application.platform == RuntimePlatform.IPhonePlayer ||
            Application.platform == RuntimePlatform.Android )
        {
            // Only the first touch is tracked. A press is recorded only while the latch is open,
            // and the release reopens it.
            if (mousePosOn_Off && Input.touchCount != 0 && Input.GetTouch(0).phase == TouchPhase.Began )
            {
                mousePos1 = Input.GetTouch(0).position;
                mousePosOn_Off = false;
            }

            if (Input.touchCount != 0 && Input.GetTouch(0).phase == TouchPhase.Ended)      
            {
             
                mousePos2 = Input.GetTouch(0).position;
                mousePosOn_Off = true;
                // The threshold here is 1 pixel on raw touch positions, far tighter than the 15
                // used in the editor branch.
                if ((mousePos1 - mousePos2).magnitude < 1f)
                {

                    // The Vector3 built from the touch position turns into a Vector2 on
                    // assignment, dropping z.
                    Vector2 pos = new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y);
                    ray = playerCamera.GetComponent<Camera>().ScreenPointToRay(pos);
                    if (Physics.Raycast(ray, out raycastHit, 100, layerMask))
                    {
                        Debug.DrawLine(ray.origin, raycastHit.point, Color.green);
                        if (HouseManager.instance.GetRoomIdOfLocation(raycastHit.transform)!=-1)
                        {
                           
                            player.DOPause();
                            TransitionVO d = new TransitionVO()
                            {
                                PageName = HouseModelController.instance.pageName,
                                StateID = StateID.QCHomeUICameraMove
                            };
                            QCMessageManager.instance.Dispatch("QCHouseToolCommand", d, "QCHouseTool_ChangeState");
                            // On devices the room center is stored after the CameraMove dispatch,
                            // unlike the editor branch, but in both branches it is set before the
                            // tween reads it.
                            HouseModelController.instance.roomCenter = HouseHelper.GetRoomFromLocation(raycastHit.point.XZToVector2()).GetView<FENVALIX.House.RoomView>().roomModel.position;
                            player.DOMove(new Vector3(HouseModelController.instance.roomCenter.x, HouseModelController.instance.roomCenter.y + 0.9f, HouseModelController.instance.roomCenter.z), 0.5f, false).OnComplete(() => {

                                originalRotate = Quaternion.Euler(0f, 0, 0);
                                TransitionVO e = new TransitionVO()
                                {
                                    PageName = HouseModelController.instance.pageName,
                                    StateID = StateID.QCHomeUIGoToIndoor
                                };
                                QCMessageManager.instance.Dispatch("QCHouseToolCommand", e, "QCHouseTool_ChangeState");
                                OldUIRecordVO oldUIRecordVO = new OldUIRecordVO();
                                if (HouseModelController.instance.pageName.name.Replace("(Clone)", string.Empty) != "QCHomeUINavigationPage")
                                {
                                    if (HouseModelController.instance.pageName.name.Replace("(Clone)", string.Empty) == "QCHomeUIGarroTixPage")
                                    {
                                        oldUIRecordVO = new OldUIRecordVO()
                                        {
                                            PageName = HouseModelController.instance.pageName,
                                            OldUI = HouseModelController.instance.pageName.GetComponent<QCHomeUIGarroTixPage>().indoor,
                                            OldSprite = HouseModelController.instance.pageName.GetComponent<QCHomeUIGarroTixPage>().oldSprite
                                        };
                                    }
                                    if (HouseModelController.instance.pageName.name.Replace("(Clone)", string.Empty) == "QCHomeUIMyHomePage")
                                    {
                                        oldUIRecordVO = new OldUIRecordVO()
                                        {
                                            PageName = HouseModelController.instance.pageName,
                                            OldUI = HouseModelController.instance.pageName.GetComponent<QCHomeUIMyHomePage>().indoor,
                                            OldSprite = HouseModelController.instance.pageName.GetComponent<QCHomeUIMyHomePage>().oldSprite
                                        };
                                    }
                                    if (HouseModelController.instance.pageName.name.Replace("(Clone)", string.Empty) == "QCHomeUILook4DPage")
                                    {
                                        oldUIRecordVO = new OldUIRecordVO()
                                        {
                                            PageName = HouseModelController.instance.pageName,
                                            OldUI = HouseModelController.instance.pageName.GetComponent<QCHomeUILook4DPage>().indoor,
                                            OldSprite = HouseModelController.instance.pageName.GetComponent<QCHomeUILook4DPage>().indoorOldSprite
                                        };
                                    }
                                    QCMessageManager.instance.Dispatch("QCHomeUI_indoor", oldUIRecordVO, string.Empty);
                                }
                            });
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// 围绕物体旋转
    /// </summary>
    private void OribitCamera()
    {
        // While the gesture component reports a pinch, the method returns before both drag input
        // and easing, so the rig holds still during the pinch.
        if (mGestureFOV && mGestureFOV.IsPinch())
        {
            return;
        }
        // Resetting the baseline on press makes the first drag frame's delta zero, so the view
        // does not jump to the press point.
        if (Input.GetMouseButtonDown(0))
        {
            lastMousePos = Input.mousePosition;
        }
        if (Input.GetMouseButton(0) )
        {
            // Indoor drags turn the view the opposite way from aerial drags. With a 10-pixel
            // upward move and a ratio of 0.2, indoor pitch changes by +2 and aerial pitch by -2.
            // Horizontal moves invert yaw the same way.
            if (HouseModelController.instance.statid == StateID.QCHomeUIMyHomePage_Indoor ||
            HouseModelController.instance.statid == StateID.QCHomeUIGarroTixPage_Indoor ||
            HouseModelController.instance.statid == StateID.QCHomeUIControllerPage ||
            HouseModelController.instance.statid == StateID.QCHomeUILook4DPage_Indoor)
            {
                targetEulerAngle.x -= -1 * (Input.mousePosition.y - lastMousePos.y) * HousecureentCameraParameter.mouseMoveRotio;
                targetEulerAngle.y -= (Input.mousePosition.x - lastMousePos.x) * HousecureentCameraParameter.mouseMoveRotio;
            }
            if (HouseModelController.instance.statid == StateID.QCHomeUINavigationPage||
            HouseModelController.instance.statid == StateID.QCHomeUIMyHomePage_AerialView ||
            HouseModelController.instance.statid == StateID.QCHomeUIGarroTixPage_AerialView ||
            HouseModelController.instance.statid == StateID.QCHomeUILook4DPage_AerialView)
            {
                targetEulerAngle.x += -1 * (Input.mousePosition.y - lastMousePos.y) * HousecureentCameraParameter.mouseMoveRotio;
                targetEulerAngle.y += (Input.mousePosition.x - lastMousePos.x) * HousecureentCameraParameter.mouseMoveRotio;
            }
            // Clamping happens after the delta is added and only when the parameter enables it, so
            // unclamped yaw can grow without limit.
            if (HousecureentCameraParameter.limitXAngle)
            {
                targetEulerAngle.x = Mathf.Clamp(targetEulerAngle.x, HousecureentCameraParameter.minXAngle, HousecureentCameraParameter.maxXAngle);
            }
            if (HousecureentCameraParameter.limitYAngle)
            {
                targetEulerAngle.y = Mathf.Clamp(targetEulerAngle.y, HousecureentCameraParameter.minYAngle, HousecureentCameraParameter.maxYAngle);
            }
            // The baseline moves every held frame, so deltas are per frame, not measured from the
            // press point.
            lastMousePos = Input.mousePosition;
        }

        // Easing is skipped while two or more fingers are down. It uses Time.fixedDeltaTime, not
        // the frame time, so each rendered frame closes a fixed fraction of the gap: a 0.02 step
        // and an orbitSensitive of 5 close 10% per frame, whatever the frame rate.
        if (Input.touchCount < 2)
        {
            eulerAngle = Vector3.Lerp(eulerAngle, targetEulerAngle, Time.fixedDeltaTime * HousecureentCameraParameter.orbitSensitive);
            // The root gets pitch and yaw while the player gets yaw only, the same split Start
            // uses.
            cameraRootTf.rotation = originalRotate * Quaternion.Euler(new Vector3(eulerAngle.x, eulerAngle.y, 0));
            player.rotation = originalRotate * Quaternion.Euler(new Vector3(0, eulerAngle.y, 0));
        }
    }

    /// <summary>
    /// 滚动鼠标滚轮，视距拉伸
    /// </summary>
    private void ZoomCamera()
    {
        // One finger or the mouse uses the scroll wheel; two fingers use the pinch. Either way
        // only targetCameraDistance changes, and the shared block at the end eases the holder's
        // local height toward it.
        if (Input.touchCount < 2)
        {


            // A positive scroll shrinks the target in proportion to the current height, then the
            // target is clamped between min_Distance and max_Distance. From 40 with scroll 0.1: 40
            // − 8 = 32, which is then clamped to 30.
            if (Input.GetAxis("Mouse ScrollWheel") != 0)
            {

                cameraDistance = cameraTf.localPosition.y;
                targetCameraDistance = cameraDistance - Input.GetAxis("Mouse ScrollWheel") * cameraDistance * mouseScroollRatio;
                targetCameraDistance = Mathf.Clamp(targetCameraDistance, min_Distance, max_Distance);
            }
        }
        else
        {
            // The pinch baseline is taken when the second finger lands, with the target at the
            // camera's height, and refreshed after each move. A pinch that starts any other way is
            // first measured against a stale lastTouchDistance and target.
            if (Input.GetTouch(1).phase == TouchPhase.Began)
            {
                lastTouchDistance = Vector2.Distance(Input.GetTouch(0).position, Input.GetTouch(1).position);
                targetCameraDistance = cameraTf.localPosition.y;
            }

            if (Input.GetTouch(1).phase == TouchPhase.Moved || Input.GetTouch(0).phase == TouchPhase.Moved)
            {
                cameraDistance = cameraTf.localPosition.y;
                // Spreading the fingers moves the camera closer. Each 200 px increase in finger
                // spread brings the target 1 unit nearer, and the target is clamped like the
                // scroll case.
                targetCameraDistance = targetCameraDistance - (Vector2.Distance(Input.GetTouch(0).position, Input.GetTouch(1).position) - lastTouchDistance) * 0.005f;
                targetCameraDistance = Mathf.Clamp(targetCameraDistance, min_Distance, max_Distance);
                // The baseline moves to the current spread after every step, so each frame applies
                // only that frame's change.
                lastTouchDistance = Vector2.Distance(Input.GetTouch(0).position, Input.GetTouch(1).position);
                // Keeps the orbit drag baseline at the current pointer position, so orbit deltas
                // taken after the pinch start from here.
                lastMousePos = Input.mousePosition;
            }

        }
        // A 0.1 dead zone stops the easing, so the height can settle up to 0.1 away from the
        // target. From 20 toward 16, with a 0.02 step and zoomSensitive 5, one frame gives 19.6.
        // Writing (0, d, 0) also resets any local x or z offset of the holder.
        if (Mathf.Abs(targetCameraDistance - cameraDistance) > 0.1f)
        {
            cameraDistance = Mathf.Lerp(cameraDistance, targetCameraDistance, Time.fixedDeltaTime * zoomSensitive);
            cameraTf.localPosition = new Vector3(0f, cameraDistance, 0f);
        }
    }
    //进入室内

    public void OnGoToIndoor( bool orthoOn)
    {
        // Sets the projection mode first, then picks a room if the rig still sits at the aerial
        // pivot, then moves the camera to eye height. The state change is dispatched only after
        // the tweens, if any, complete.
        orthoOnCamera(orthoOn);

        DebugConsole.Log(player.position);
        DebugConsole.Log(new Vector3(HouseHelper.GetBounds().center.x, HouseHelper.GetBounds().center.y + 0.9f, HouseHelper.GetBounds().center.z));
        // The rig counts as still in the aerial pose only if the player sits exactly at the
        // bounds-center pivot. A player placed earlier by a room tap skips the room choice.
        if (player.position == new Vector3(HouseHelper.GetBounds().center.x, HouseHelper.GetBounds().center.y + 0.9f, HouseHelper.GetBounds().center.z))
        {
            int toFollowIndex = -1;
            if (cameraRootTf.position == new Vector3(HouseHelper.GetBounds().center.x, HouseHelper.GetBounds().center.y + 0.9f, HouseHelper.GetBounds().center.z))
            {
                // The loop does not break, so if several rooms carry the fixed name, the last one
                // wins. This branch runs only when the root also sits at the pivot.
                for (int i = 0; i < HouseManager.instance.roomModel.Count; i++)
                {
                    if (HouseManager.instance.GetRoomName(i) == "客餐厅")
                    {
                        DebugConsole.Log("客餐厅");
                        toFollowIndex = i;
                        player.position = new Vector3(HouseManager.instance.GetRoomCenter(i).x, HouseManager.instance.GetRoomCenter(i).y + 0.9f, HouseManager.instance.GetRoomCenter(i).z);
                        cameraRootTf.position = new Vector3(player.position.x, player.position.y, player.position.z);
                    }
                }
            }

            // Falls back to room 0 when no room carries the name or when the root was not at the
            // pivot. This needs at least one room.
            if (toFollowIndex == -1)
            {
                DebugConsole.Log("客餐厅");
                player.position = new Vector3(HouseManager.instance.GetRoomCenter(0).x, HouseManager.instance.GetRoomCenter(0).y + 0.9f, HouseManager.instance.GetRoomCenter(0).z);
                cameraRootTf.position = new Vector3(player.position.x, player.position.y, player.position.z);
            }
        }
        // Eye point 0.8 above the player pivot. It matches the local (0, 0.8, 0) the holder is
        // snapped to when the tween completes.
        Vector3 indoorCameraPos = new Vector3(player.position.x, player.position.y + 0.8f, player.position.z);

        // Heights are compared rounded to one decimal, so 1.74 and 1.70 both round to 1.7 and the
        // camera counts as already at eye height.
        if (Math.Round(cameraTf.position.y, 1) != Math.Round(indoorCameraPos.y, 1))
        {
            // If any rig piece is away from the top-down pose, all three rotate back to it over 1
            // second before the descent. Otherwise the descent starts right away in the branch
            // below.
            if (player.rotation != Quaternion.Euler(0f, 0, 0) ||
                cameraRootTf.rotation != Quaternion.Euler(0f, 0, 0) ||
                cameraTf.rotation != Quaternion.Euler(90, 0, 0))
            {
                DebugConsole.Log("OnGoToIndoor1");
                player.DORotate(new Vector3(0f, 0f, 0f), 1);
                cameraRootTf.DORotate(new Vector3(0f, 0f, 0f), 1);
                cameraTf.DORotate(new Vector3(90, 0, 0), 1).OnComplete(() =>
                {
                    // Descent and levelling run in parallel over 2 seconds. Ease.InBack lets the
                    // rotation move slightly backwards before turning level.
                    cameraTf.DOMove(indoorCameraPos, 2).SetEase(Ease.InOutQuad);
                    openText = false;
                    HouseManager.instance.OpenText(this, openText);
                    HouseManager.instance.OpenaText(this, false);
                    DebugConsole.Log("8");
                    cameraTf.DORotate(new Vector3(0f, 0f, 0f), 2f).SetEase(Ease.InBack).OnComplete(() =>
                    {
                        // Zeroes the orbit angles and base yaw and snaps the holder locally, so
                        // the indoor orbit starts level and facing the player's forward.
                        eulerAngle = new Vector3(0, 0, 0);
                        targetEulerAngle = new Vector3(0, 0, 0);
                        originalRotate = Quaternion.Euler(0, 0, 0);
                        cameraTf.transform.localPosition = new Vector3(0, 0.8f, 0);
                        TransitionVO c = new TransitionVO();

                        if (HouseModelController.instance.pageName.name.Replace("(Clone)", string.Empty) == "QCHomeUINavigationPage")
                        {
                            // On the navigation page the next state depends on whether the user
                            // has a home house id: with one it goes to MyHome, without one to
                            // GarroTix.
                            if (AppProxy.instance.getalluserinfoVO.homeHouseId != null)
                            {
                                c = new TransitionVO()
                                {
                                    PageName = HouseModelController.instance.pageName,
                                    StateID = StateID.QCHomeUIMyHomePage_Indoor
                                };
                            }
                            else
                            {
                                c = new TransitionVO()
                                {
                                    PageName = HouseModelController.instance.pageName,
                                    StateID = StateID.QCHomeUIGarroTixPage_Indoor
                                };
                            }

                        }
                        else
                        {
                            DebugConsole.Log(HouseModelController.instance.pageName.name.Replace("(Clone)", string.Empty));
                            if (HouseModelController.instance.pageName.name.Replace("(Clone)", string.Empty) == "QCHomeUIGarroTixPage")
                            {
                                c = new TransitionVO()
                                {
                                    PageName = HouseModelController.instance.pageName,
                                    StateID = StateID.QCHomeUIGarroTixPage_Indoor
                                };
                            }
                            if (HouseModelController.instance.pageName.name.Replace("(Clone)", string.Empty) == "QCHomeUIMyHomePage")
                            {
                                c = new TransitionVO()
                                {
                                    PageName = HouseModelController.instance.pageName,
                                    StateID = StateID.QCHomeUIMyHomePage_Indoor
                                };
                            }
                            if (HouseModelController.instance.pageName.name.Replace("(Clone)", string.Empty) == "QCHomeUILook4DPage")
                            {
                                c = new TransitionVO()
                                {
                                    PageName = HouseModelController.instance.pageName,
                                    StateID = StateID.QCHomeUILook4DPage_Indoor
                                };
                            }
                        }

                        // Pauses the holder's tweens before the state changes, so no leftover move
                        // or rotation continues indoors.
                        cameraTf.DOPause();
                        QCMessageManager.instance.Dispatch("QCHouseToolCommand", c, "QCHouseTool_ChangeState");
                    });

                });
            }
            else if (Math.Round(cameraTf.position.y, 1) != Math.Round(indoorCameraPos.y, 1))
            {
                DebugConsole.Log("OnGoToIndoor2");
                cameraTf.DOMove(indoorCameraPos, 2).SetEase(Ease.InOutQuad);
                openText = false;
                HouseManager.instance.OpenText(this, openText);
                HouseManager.instance.OpenaText(this, false);
                DebugConsole.Log("7");
                cameraTf.DORotate(new Vector3(0f, 0f, 0f), 2f).SetEase(Ease.InBack).OnComplete(() =>
                {
                    eulerAngle = new Vector3(0, 0, 0);
                    targetEulerAngle = new Vector3(0, 0, 0);
                    originalRotate = Quaternion.Euler(0, 0, 0);
                    cameraTf.transform.localPosition = new Vector3(0, 0.8f, 0);
                    TransitionVO c = new TransitionVO();
                    if (HouseModelController.instance.pageName.name.Replace("(Clone)", string.Empty) == "QCHomeUINavigationPage")
                    {
                        DebugConsole.Log(HouseModelController.instance.pageName.name.Replace("(Clone)", string.Empty));
                        if (AppProxy.instance.getalluserinfoVO.homeHouseId != null)
                        {
                            c = new TransitionVO()
                            {
                                PageName = HouseModelController.instance.pageName,
                                StateID = StateID.QCHomeUIMyHomePage_Indoor
                            };
                        }
                        else
                        {
                            c = new TransitionVO()
                            {
                                PageName = HouseModelController.instance.pageName,
                                StateID = StateID.QCHomeUIGarroTixPage_Indoor
                            };
                        }
                    }
                    else
                    {
                        DebugConsole.Log(HouseModelController.instance.pageName.name.Replace("(Clone)", string.Empty));
                        if (HouseModelController.instance.pageName.name.Replace("(Clone)", string.Empty) == "QCHomeUIGarroTixPage")
                        {
                            c = new TransitionVO()
                            {
                                PageName = HouseModelController.instance.pageName,
                                StateID = StateID.QCHomeUIGarroTixPage_Indoor
                            };
                        }
                        if (HouseModelController.instance.pageName.name.Replace("(Clone)", string.Empty) == "QCHomeUIMyHomePage")
                        {
                            c = new TransitionVO()
                            {
                                PageName = HouseModelController.instance.pageName,
                                StateID = StateID.QCHomeUIMyHomePage_Indoor
                            };
                        }
                        if (HouseModelController.instance.pageName.name.Replace("(Clone)", string.Empty) == "QCHomeUILook4DPage")
                        {
                            c = new TransitionVO()
                            {
                                PageName = HouseModelController.instance.pageName,
                                StateID = StateID.QCHomeUILook4DPage_Indoor
                            };
                        }
                    }
                    cameraTf.DOPause();
                    QCMessageManager.instance.Dispatch("QCHouseToolCommand", c, "QCHouseTool_ChangeState");
                });
            } 
        }
        else
        {
            // The camera is already at eye height, so only the state is dispatched: no tween, no
            // angle reset, and no label calls.
            TransitionVO c = new TransitionVO();
            DebugConsole.Log(HouseModelController.instance.pageName.name.Replace("(Clone)", string.Empty));
            DebugConsole.Log("OnGoToIndoor3");
            if (HouseModelController.instance.pageName.name.Replace("(Clone)", string.Empty) == "QCHomeUINavigationPage")
            {
                if (AppProxy.instance.getalluserinfoVO.homeHouseId != null)
                {
                    c = new TransitionVO()
                    {
                        PageName = HouseModelController.instance.pageName,
                        StateID = StateID.QCHomeUIMyHomePage_Indoor
                    };
                }
                else
                {
                    c = new TransitionVO()
                    {
                        PageName = HouseModelController.instance.pageName,
                        StateID = StateID.QCHomeUIGarroTixPage_Indoor
                    };
                }
                DebugConsole.Log(HouseModelController.instance.pageName.name.Replace("(Clone)", string.Empty));
            }
            else
            {
                if (HouseModelController.instance.pageName.name.Replace("(Clone)", string.Empty) == "QCHomeUIGarroTixPage")
                {
                    c = new TransitionVO()
                    {
                        PageName = HouseModelController.instance.pageName,
                        StateID = StateID.QCHomeUIGarroTixPage_Indoor
                    };
                }
                if (HouseModelController.instance.pageName.name.Replace("(Clone)", string.Empty) == "QCHomeUIMyHomePage")
                {
                    c = new TransitionVO()
                    {
                        PageName = HouseModelController.instance.pageName,
                        StateID = StateID.QCHomeUIMyHomePage_Indoor
                    };
                }
                if (HouseModelController.instance.pageName.name.Replace("(Clone)", string.Empty) == "QCHomeUILook4DPage")
                {
                    c = new TransitionVO()
                    {
                        PageName = HouseModelController.instance.pageName,
                        StateID = StateID.QCHomeUILook4DPage_Indoor
                    };
                }
            }
            DebugConsole.Log(HouseModelController.instance.pageName.name.Replace("(Clone)", string.Empty) + "33333333333333333");
            QCMessageManager.instance.Dispatch("QCHouseToolCommand", c, "QCHouseTool_ChangeState");
        }

    }
    //进入鸟瞰图
    public void OnGoToAerialView( bool Navigation)
    {
        // Navigation true ends in QCHomeUINavigationPage with the second label set off; false ends
        // in the page's aerial state with it on. Both branches lift the camera to 28 above the
        // bounds center, then tilt into the -45 yaw, -35 pitch pose, and call InitCamera before
        // dispatching.
        if (orthoOn)
        {
            DebugConsole.Log("OnGoToAerialView1");
            // Starts the blend back to perspective before the camera moves. This branch, unlike
            // the non-ortho one, does not tween the player and root rotations to zero first.
            orthoOnCamera(false);
            Vector3 aerialCameraPos = new Vector3(HouseHelper.GetBounds().center.x, HouseHelper.GetBounds().center.y + 28, HouseHelper.GetBounds().center.z);
            player.position = new Vector3(HouseHelper.GetBounds().center.x, HouseHelper.GetBounds().center.y + 0.9f, HouseHelper.GetBounds().center.z);
            cameraRootTf.position = new Vector3(player.position.x, player.position.y, player.position.z);
            // The top-down rotation and the climb run together for 2 seconds. The rest of the
            // sequence waits on the climb's completion.
            cameraTf.DORotate(new Vector3(90, 0, 0), 2f).SetEase(Ease.InOutQuad);
            cameraTf.DOMove(aerialCameraPos, 2).SetEase(Ease.InOutQuad).OnComplete(() =>
            {
                player.DORotate(new Vector3(0f, -45, 0f), 2).SetEase(Ease.InOutQuad);
                // DOLocalRotate tilts the root in its parent's space, so the -35 pitch is applied
                // under the player's tweened -45 yaw.
                cameraRootTf.DOLocalRotate(new Vector3(-35, 0, 0), 2).SetEase(Ease.InOutQuad).OnComplete(() =>
                {
                    // Snaps every transform and field to the exact aerial pose, so orbiting starts
                    // from values that match the transforms after the tweens.
                    InitCamera();
                    if (!Navigation)
                    {
                        DebugConsole.Log("OnGoToAerialView2");
                        openText = false;
                        HouseManager.instance.OpenText(this, openText);
                        HouseManager.instance.OpenaText(this, true);
                        TransitionVO d = new TransitionVO();
                        if (HouseModelController.instance.pageName.name.Replace("(Clone)", string.Empty) == "QCHomeUINavigationPage")
                        {
                            if (AppProxy.instance.getalluserinfoVO.homeHouseId != null)
                            {
                                d = new TransitionVO()
                                {
                                    PageName = HouseModelController.instance.pageName,
                                    StateID = StateID.QCHomeUIMyHomePage_AerialView
                                };
                            }
                            else
                            {
                                d = new TransitionVO()
                                {
                                    PageName = HouseModelController.instance.pageName,
                                    StateID = StateID.QCHomeUIGarroTixPage_AerialView
                                };
                            }
                        }
                        else
                        {
                            if (HouseModelController.instance.pageName.name.Replace("(Clone)", string.Empty) == "QCHomeUIGarroTixPage")
                            {
                                d = new TransitionVO()
                                {
                                    PageName = HouseModelController.instance.pageName,
                                    StateID = StateID.QCHomeUIGarroTixPage_AerialView
                                };
                            }
                            if (HouseModelController.instance.pageName.name.Replace("(Clone)", string.Empty) == "QCHomeUIMyHomePage")
                            {
                                d = new TransitionVO()
                                {
                                    PageName = HouseModelController.instance.pageName,
                                    StateID = StateID.QCHomeUIMyHomePage_AerialView
                                };
                            }
                            if (HouseModelController.instance.pageName.name.Replace("(Clone)", string.Empty) == "QCHomeUILook4DPage")
                            {
                                d = new TransitionVO()
                                {
                                    PageName = HouseModelController.instance.pageName,
                                    StateID = StateID.QCHomeUILook4DPage_AerialView
                                };
                            }
                        }
                        QCMessageManager.instance.Dispatch("QCHouseToolCommand", d, "QCHouseTool_ChangeState");
                    }
                    else
                    {
                        DebugConsole.Log("OnGoToAerialView3");
                        openText = false;
                        HouseManager.instance.OpenText(this, openText);
                        HouseManager.instance.OpenaText(this, false);
                        TransitionVO e = new TransitionVO()
                        {
                            PageName = HouseModelController.instance.pageName,
                            StateID = StateID.QCHomeUINavigationPage
                        };
                        QCMessageManager.instance.Dispatch("QCHouseToolCommand", e, "QCHouseTool_ChangeState");
                    }
                });
            });
        }
        else
        {
            // When not in orthographic mode, the player and root are also tweened to zero rotation
            // alongside the climb, so stage two always starts from the top-down pose.
            DebugConsole.Log("OnGoToAerialView4");
            Vector3 aerialCameraPos = new Vector3(HouseHelper.GetBounds().center.x, HouseHelper.GetBounds().center.y + 28, HouseHelper.GetBounds().center.z);
            player.position = new Vector3(HouseHelper.GetBounds().center.x, HouseHelper.GetBounds().center.y + 0.9f, HouseHelper.GetBounds().center.z);
            cameraRootTf.position = new Vector3(player.position.x, player.position.y, player.position.z);
            player.DORotate(new Vector3(0f, 0f, 0f), 2f).SetEase(Ease.InOutQuad);
            cameraRootTf.DORotate(new Vector3(0, 0, 0), 2).SetEase(Ease.InOutQuad);
            cameraTf.DORotate(new Vector3(90, 0, 0), 2f).SetEase(Ease.InOutQuad);
            cameraTf.DOMove(aerialCameraPos, 2).SetEase(Ease.InOutQuad).OnComplete(() =>
            {
                player.DORotate(new Vector3(0f, -45, 0f), 2).SetEase(Ease.InOutQuad);
                cameraRootTf.DOLocalRotate(new Vector3(-35, 0, 0), 2).SetEase(Ease.InOutQuad).OnComplete(() =>
                {
                    InitCamera();
                    if (!Navigation)
                    {
                        DebugConsole.Log("OnGoToAerialView5");
                        openText = false;
                        HouseManager.instance.OpenText(this, openText);
                        HouseManager.instance.OpenaText(this, true);
                        TransitionVO d = new TransitionVO();
                        if (HouseModelController.instance.pageName.name.Replace("(Clone)", string.Empty) == "QCHomeUINavigationPage")
                        {
                            if (AppProxy.instance.getalluserinfoVO.homeHouseId != null)
                            {
                                d = new TransitionVO()
                                {
                                    PageName = HouseModelController.instance.pageName,
                                    StateID = StateID.QCHomeUIMyHomePage_AerialView
                                };
                            }
                            else
                            {
                                d = new TransitionVO()
                                {
                                    PageName = HouseModelController.instance.pageName,
                                    StateID = StateID.QCHomeUIGarroTixPage_AerialView
                                };
                            }
                        }
                        else
                        {
                            if (HouseModelController.instance.pageName.name.Replace("(Clone)", string.Empty) == "QCHomeUIGarroTixPage")
                            {
                                d = new TransitionVO()
                                {
                                    PageName = HouseModelController.instance.pageName,
                                    StateID = StateID.QCHomeUIGarroTixPage_AerialView
                                };
                            }
                            if (HouseModelController.instance.pageName.name.Replace("(Clone)", string.Empty) == "QCHomeUIMyHomePage")
                            {
                                d = new TransitionVO()
                                {
                                    PageName = HouseModelController.instance.pageName,
                                    StateID = StateID.QCHomeUIMyHomePage_AerialView
                                };
                            }
                            if (HouseModelController.instance.pageName.name.Replace("(Clone)", string.Empty) == "QCHomeUILook4DPage")
                            {
                                d = new TransitionVO()
                                {
                                    PageName = HouseModelController.instance.pageName,
                                    StateID = StateID.QCHomeUILook4DPage_AerialView
                                };
                            }
                        }

                        QCMessageManager.instance.Dispatch("QCHouseToolCommand", d, "QCHouseTool_ChangeState");
                    }
                    else
                    {
                        DebugConsole.Log("OnGoToAerialView6");
                        openText = false;
                        HouseManager.instance.OpenText(this, openText);
                        HouseManager.instance.OpenaText(this, false);
                        TransitionVO d = new TransitionVO()
                        {
                            PageName = HouseModelController.instance.pageName,
                            StateID = StateID.QCHomeUINavigationPage
                        };
                        QCMessageManager.instance.Dispatch("QCHouseToolCommand", d, "QCHouseTool_ChangeState");
                    }
                });

            });
        }

    }
    //进入俯视图
    public void OnGoToOverlooking( )
    {

        // The overlook height is an absolute y of 30, unlike the aerial position, which is
        // relative to the bounds center. Orthographic projection is turned on only after the
        // camera arrives.
        Vector3 overlookCameraPos = new Vector3(HouseHelper.GetBounds().center.x, 30, HouseHelper.GetBounds().center.z);
        player.position = new Vector3(HouseHelper.GetBounds().center.x, HouseHelper.GetBounds().center.y + 0.9f, HouseHelper.GetBounds().center.z);
        cameraRootTf.position = new Vector3(player.position.x, player.position.y, player.position.z);
        // The tween runs only if the camera is both not at 90 pitch and not at the overlook
        // position. If either already matches, the else branch snaps into place.
        if (cameraTf.rotation.eulerAngles.x != 90 && cameraTf.position != overlookCameraPos)
        { 
            player.DORotate(new Vector3(0f, 0f, 0f), 2f).SetEase(Ease.InOutQuad);
            cameraRootTf.DORotate(new Vector3(0, 0, 0), 2).SetEase(Ease.InOutQuad);
            cameraTf.DORotate(new Vector3(90, 0, 0), 2f).SetEase(Ease.InOutQuad);
            cameraTf.DOMove(overlookCameraPos, 2).SetEase(Ease.InOutQuad).OnComplete(() =>
            {
                // Snaps to the exact target after the tween, so the compared position matches on
                // the next call.
                cameraTf.position = new Vector3(HouseHelper.GetBounds().center.x, 30, HouseHelper.GetBounds().center.z);
                eulerAngle = new Vector3(0, 0, 0);
                targetEulerAngle = eulerAngle;
                openText = true;
                HouseManager.instance.OpenText(this, openText);
                HouseManager.instance.OpenaText(this, false);
                DebugConsole.Log("2");
                // The blend to the orthographic matrix starts only once the camera is straight
                // overhead.
                orthoOnCamera(true);
                TransitionVO d = new TransitionVO();
                if (HouseModelController.instance.pageName.name.Replace("(Clone)", string.Empty) == "QCHomeUINavigationPage")
                {
                    if (AppProxy.instance.getalluserinfoVO.homeHouseId != null)
                    {
                        d = new TransitionVO()
                        {
                            PageName = HouseModelController.instance.pageName,
                            StateID = StateID.QCHomeUIMyHomePage_Overlooking
                        };
                    }
                    else
                    {
                        d = new TransitionVO()
                        {
                            PageName = HouseModelController.instance.pageName,
                            StateID = StateID.QCHomeUIGarroTixPage_Overlooking
                        };
                    }
                }
                else
                {
                    if (HouseModelController.instance.pageName.name.Replace("(Clone)", string.Empty) == "QCHomeUIGarroTixPage")
                    {
                        d = new TransitionVO()
                        {
                            PageName = HouseModelController.instance.pageName,
                            StateID = StateID.QCHomeUIGarroTixPage_Overlooking
                        };
                    }
                    if (HouseModelController.instance.pageName.name.Replace("(Clone)", string.Empty) == "QCHomeUIMyHomePage")
                    {
                        d = new TransitionVO()
                        {
                            PageName = HouseModelController.instance.pageName,
                            StateID = StateID.QCHomeUIMyHomePage_Overlooking
                        };
                    }
                    if (HouseModelController.instance.pageName.name.Replace("(Clone)", string.Empty) == "QCHomeUILook4DPage")
                    {
                        d = new TransitionVO()
                        {
                            PageName = HouseModelController.instance.pageName,
                            StateID = StateID.QCHomeUILook4DPage_Overlooking
                        };
                    }
                }

                QCMessageManager.instance.Dispatch("QCHouseToolCommand", d, "QCHouseTool_ChangeState");

            });
        }
        else
        {
            // Snaps the camera to the overlook point with no tween, then switches labels,
            // projection and state the same way as the tweened path.
            cameraTf.position = new Vector3(HouseHelper.GetBounds().center.x, 30, HouseHelper.GetBounds().center.z);
            eulerAngle = HouseHelper.GetBounds().center;
            targetEulerAngle = eulerAngle;
            openText = true;
            HouseManager.instance.OpenText(this, openText);
            HouseManager.instance.OpenaText(this, false);
            DebugConsole.Log("1");
            orthoOnCamera(true);
            TransitionVO d = new TransitionVO();
            if (HouseModelController.instance.pageName.name.Replace("(Clone)", string.Empty) == "QCHomeUINavigationPage")
            {
                if (AppProxy.instance.getalluserinfoVO.homeHouseId != null)
                {
                    d = new TransitionVO()
                    {
                        PageName = HouseModelController.instance.pageName,
                        StateID = StateID.QCHomeUIMyHomePage_Overlooking
                    };
                }
                else
                {
                    d = new TransitionVO()
                    {
                        PageName = HouseModelController.instance.pageName,
                        StateID = StateID.QCHomeUIGarroTixPage_Overlooking
                    };
                }
            }
            else
            {
                if (HouseModelController.instance.pageName.name.Replace("(Clone)", string.Empty) == "QCHomeUIGarroTixPage")
                {
                    d = new TransitionVO()
                    {
                        PageName = HouseModelController.instance.pageName,
                        StateID = StateID.QCHomeUIGarroTixPage_Overlooking
                    };
                }
                if (HouseModelController.instance.pageName.name.Replace("(Clone)", string.Empty) == "QCHomeUIMyHomePage")
                {
                    d = new TransitionVO()
                    {
                        PageName = HouseModelController.instance.pageName,
                        StateID = StateID.QCHomeUIMyHomePage_Overlooking
                    };
                }
                if (HouseModelController.instance.pageName.name.Replace("(Clone)", string.Empty) == "QCHomeUILook4DPage")
                {
                    d = new TransitionVO()
                    {
                        PageName = HouseModelController.instance.pageName,
                        StateID = StateID.QCHomeUILook4DPage_Overlooking
                    };
                }
            }
            QCMessageManager.instance.Dispatch("QCHouseToolCommand", d, "QCHouseTool_ChangeState");
        }

    }
    //镜头旋转
    public void OnCameraRotate(TransitionVO pageName)
    {
        // First levels the camera's pitch over 2 seconds while keeping its yaw, then runs the full
        // turn. The second check reads eulerAngles.x in the same call, before the tween has
        // advanced, so exactly one path reaches OnRotate.
        temporaryRotation = cameraTf.rotation;
        DebugConsole.Log(cameraTf.rotation.eulerAngles.x);
        if (cameraTf.rotation.eulerAngles.x != 0)
        {
            cameraTf.DORotate(new Vector3(0, cameraTf.rotation.eulerAngles.y, 0), 2).SetEase(Ease.InOutQuad).OnComplete(() =>
            {
                OnRotate(pageName);
            });
        }
        if (cameraTf.rotation.eulerAngles.x == 0)
        {
            OnRotate(pageName);
        }
        
    }

    /// <summary>
    /// Spins the camera one full turn around world Y over 10 seconds. Afterwards it moves the
    /// camera's world yaw into originalRotate and resets the root and holder locally, so orbiting
    /// resumes from that heading. The state chosen comes from the incoming transition's page name,
    /// while the dispatched TransitionVO carries HouseModelController's page.
    /// </summary>
    void OnRotate(TransitionVO transition)
    {
        
        cameraTf.DORotate(new Vector3(0, 360, 0), 10, RotateMode.WorldAxisAdd).SetEase(Ease.InOutQuad).OnComplete(() =>
        {
            // eulerAngles returns angles in the 0–360 range. Pitch goes into eulerAngle.x and yaw
            // into originalRotate, with the orbit yaw reset to 0.
            Vector3 eulerAngles = cameraTf.rotation.eulerAngles;
            player.rotation = Quaternion.Euler(eulerAngles);
            cameraRootTf.localRotation = Quaternion.Euler(0, 0, 0);
            cameraTf.transform.localRotation = Quaternion.Euler(0, 0, 0);
            originalRotate = Quaternion.Euler(0, eulerAngles.y, 0);
            eulerAngle = new Vector3(eulerAngles.x, 0, 0);
            targetEulerAngle = eulerAngle;
            cameraRootTf.rotation = originalRotate * Quaternion.Euler(new Vector3(eulerAngle.x, eulerAngle.y, 0));
            player.rotation = originalRotate * Quaternion.Euler(new Vector3(0, eulerAngle.y, 0));
            // Restores the free-orbit parameters, so later drags use their sensitivity and limits.
            HousecureentCameraParameter = HousefreeOrbitParameter;
            TransitionVO c = new TransitionVO();
            if (transition.PageName.name.Replace("(Clone)", string.Empty) == "QCHomeUIGarroTixPage")
            {
                c = new TransitionVO()
                {
                    PageName = HouseModelController.instance.pageName,
                    StateID = StateID.QCHomeUIGarroTixPage_Indoor
                };
            }
            if (transition.PageName.name.Replace("(Clone)", string.Empty) == "QCHomeUIMyHomePage")
            {
                c = new TransitionVO()
                {
                    PageName = HouseModelController.instance.pageName,
                    StateID = StateID.QCHomeUIMyHomePage_Indoor
                };
            }
            if (transition.PageName.name.Replace("(Clone)", string.Empty) == "QCHomeUIControllerPage")
            {
                c = new TransitionVO()
                {
                    PageName = HouseModelController.instance.pageName,
                    StateID = StateID.QCHomeUIControllerPage
                };
            }
            if (transition.PageName.name.Replace("(Clone)", string.Empty) == "QCHomeUILook4DPage")
            {
                c = new TransitionVO()
                {
                    PageName = HouseModelController.instance.pageName,
                    StateID = StateID.QCHomeUILook4DPage_Indoor
                };
            }

                // If the page name matches none of the four cases, a default TransitionVO is
                // dispatched.
                QCMessageManager.instance.Dispatch("QCHouseToolCommand", c, "QCHouseTool_ChangeState");

        });
    }


    /// <summary>
    /// 正交转换
    /// </summary>
    public void orthoOnCamera(bool orthos)
    {
        // Records the mode before blending, so orthoOn already reflects the target while the blend
        // runs. It uses the MatrixBlender fetched in Start.
        orthoOn = orthos;
        if (orthos)
        {
            blender.BlendToMatrix(ortho, 1f, 8, true);
            print("ortho");
        }
        else
        {
            blender.BlendToMatrix(perspective, 1f, 8, false);
            print("perspective");
        }
    }

    /// <summary>
    /// Pauses, without killing, all tweens on the player, root and holder. A paused sequence keeps
    /// its callbacks and can be resumed.
    /// </summary>
    public void OnNetCameraKill()
    {
        player.DOPause();
        player.DOPause();
        cameraRootTf.DOPause();
        cameraTf.DOPause();
        cameraTf.DOPause();
    }

    /// <summary>
    /// 网络向量处理
    /// </summary>
    public void OnNetCameraData()
    {
        // Runs NetCameraData as a coroutine. All of its work happens before its only yield, so it
        // finishes within this call.
        StartCoroutine(NetCameraData());
    }

    /// <summary>
    /// Parses a pose string with seven underscore-separated fields, in the order UploadPosData
    /// writes them. Transforms move toward the parsed pose by a fraction of Time.deltaTime per call
    /// (about 1/60 of the gap at 60 fps), while the projection matrix is applied at once. Fewer
    /// than seven fields makes an index read throw.
    /// </summary>
    IEnumerator NetCameraData()
    {
        DebugConsole.Log("NetCameraData");
        string[] strs = Netdata.Split('_');
        Vector3 playerPos = NetPos(strs[0]);
        Quaternion playerRot = NetRot(strs[1]);
        Quaternion cameraRootTfRot = NetRot(strs[2]);
        Vector3 cameraTfPos = NetPos(strs[3]);
        Quaternion cameraTfRot = NetRot(strs[4]);
        Matrix4x4 mat = Matrix(strs[5]);
        // Only the exact texts "False" and "True", as a C# bool prints them, change openText. Any
        // other text leaves it as it was.
        if (strs[6]== "False")
        {
            openText = false;
        }
        if (strs[6] == "True")
        {
            openText = true;
        }
        player.position = Vector3.Lerp(player.position, playerPos, Time.deltaTime);
        player.rotation = Quaternion.Lerp(player.rotation, playerRot, Time.deltaTime);
        cameraRootTf.rotation = Quaternion.Lerp(cameraRootTf.rotation, cameraRootTfRot, Time.deltaTime);
        cameraTf.position = Vector3.Lerp(cameraTf.position, cameraTfPos, Time.deltaTime);
        cameraTf.rotation = Quaternion.Lerp(cameraTf.rotation, cameraTfRot, Time.deltaTime);
        // The received matrix replaces the projection directly, bypassing MatrixBlender.
        playerCamera.GetComponent<Camera>().projectionMatrix = mat;

        yield return null;
    }

    /// <summary>
    /// Strips the parentheses from a Vector3 string and reads the first three comma-separated
    /// numbers. For example, "(1.0, 2.5, -3.0)" gives (1, 2.5, -3); float.Parse accepts the space
    /// after each comma.
    /// </summary>
    Vector3 NetPos(string data)
    {
        data = data.Replace("(", string.Empty).Replace(")", string.Empty);
        string[] strArray = data.Split(',');
        return new Vector3(float.Parse(strArray[0]), float.Parse(strArray[1]), float.Parse(strArray[2]));
    }
    /// <summary>
    /// Same parsing as NetPos with four numbers, in the x, y, z, w order that Quaternion's text
    /// form uses.
    /// </summary>
    Quaternion NetRot(string data)
    {
        data = data.Replace("(", string.Empty).Replace(")", string.Empty);
        string[] strArray = data.Split(',');
        return new Quaternion(float.Parse(strArray[0]), float.Parse(strArray[1]), float.Parse(strArray[2]), float.Parse(strArray[3]));
    }
    /// <summary>
    /// Reads 16 comma-separated numbers, and each group of four becomes one column. This matches
    /// the writers, which list the matrix by its single-index indexer, a column-major order: values
    /// 0–3 are m00, m10, m20, m30.
    /// </summary>
    Matrix4x4 Matrix(string data)
    {
        data = data.Replace("(", string.Empty).Replace(")", string.Empty);
        string[] strArray = data.Split(',');
        return new Matrix4x4(
            new Vector4(float.Parse(strArray[0]), float.Parse(strArray[1]), float.Parse(strArray[2]), float.Parse(strArray[3])),
            new Vector4(float.Parse(strArray[4]), float.Parse(strArray[5]), float.Parse(strArray[6]), float.Parse(strArray[7])),
            new Vector4(float.Parse(strArray[8]), float.Parse(strArray[9]), float.Parse(strArray[10]), float.Parse(strArray[11])),
            new Vector4(float.Parse(strArray[12]), float.Parse(strArray[13]), float.Parse(strArray[14]), float.Parse(strArray[15]))
            );
    }

    /// <summary>
    /// Builds the same seven-field pose string as UploadPosData and returns it instead of
    /// dispatching it. The last field is the openText of the controller registered as "Player" in
    /// HouseCameraManager.instance.cameraManager, not the opentext argument.
    /// </summary>
    public string housePosData(Vector3 playerposition, Quaternion playerrotation,
            Quaternion cameraRootTfrotation, Vector3 cameraTfposition, Quaternion cameraTfrotation, Matrix4x4 ortho, bool opentext)
    {
        // Starts with element 0; the loop then appends elements 1 to 15 (i + 1 for i from 0 to
        // 14), which gives 16 comma-separated values.
        string matrixdata = ortho[0].ToString();
        for (int i = 0; i < 15; i++)
        {
            matrixdata = matrixdata + "," + ortho[i + 1];
        }
        string posdata = playerposition + "_" + playerrotation + "_" + cameraRootTfrotation + "_" +
           cameraTfposition + "_" + cameraTfrotation + "_(" + matrixdata + ")" + "_" + HouseCameraManager.instance.cameraManager["Player"].openText;
        return posdata;
    }

   /// <summary>
   /// Serializes the pose into the string format NetCameraData parses, and dispatches it on
   /// "QCHouseTool_UploadPosData". The final field is this object's openText field, printed as
   /// "True" or "False".
   /// </summary>
   public void UploadPosData(Vector3 playerposition, Quaternion playerrotation,
            Quaternion cameraRootTfrotation, Vector3 cameraTfposition, Quaternion cameraTfrotation, Matrix4x4 ortho,bool opentext)
    {
        string matrixdata = ortho[0].ToString();
        for (int i=0;i<15;i++)
        {
            // The matrix values are wrapped in parentheses when the string is joined, and Matrix
            // strips them again before splitting.
            matrixdata = matrixdata + "," + ortho[i + 1];
        }
        QCMessageManager.instance.Dispatch("QCHouseTool_UploadPosData", playerposition + "_" + playerrotation + "_" + cameraRootTfrotation + "_" +
            cameraTfposition + "_" + cameraTfrotation + "_(" + matrixdata + ")" + "_" + openText, string.Empty);

    }

}
