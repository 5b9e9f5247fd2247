/*
 * Keeps the house tool's current screen state and the call participants, and applies state
 * transitions. ChangeState runs leave and enter hooks through QCHomeUICommand around updating
 * StateID, which it mirrors into HouseModelController.statid. It then runs per-state side effects:
 * loading a 4D or home model, opening the socket or answering "agree", and moving the camera.
 * SetCurrentState sets the initial state and page and runs only the enter hook.
 */
using System;
using UnityEngine;
using PureMVC.Patterns;
using RALNOZA.Manager.Net;
using BestHTTP;
using RALNOZA;
using RALNOZA.Core.Manager;
/// <summary>
/// Null is refused by ChangeState. GoTo*, CameraMove, BackNavigation, GOTOWaiting, Look4DPage,
/// MyHomePage and ControllerCameraRotatePage get no enter hook from ChangeState. Look4DPage, and
/// MyHomePage with a Look4D id, are stored as their _AerialView variants.
/// </summary>
public enum StateID
{
    Null,
    // 主页导航
    QCHomeUINavigationPage,
    // 看房模式
    QCHomeUILook4DPage,
    QCHomeUILook4DPage_AerialView,
    // 第三人称
    QCHomeUILook4DPage_Overlooking,
    // 室内
    QCHomeUILook4DPage_Indoor,
    QCHomeUIMyHomePage,
    QCHomeUIMyHomePage_AerialView,
    QCHomeUIMyHomePage_Overlooking,
    QCHomeUIMyHomePage_Indoor,
    // 编辑模式
    QCHomeUIControllerPage,
    // 右侧背景划动
    QCHomeUIBackNavigation,
    // 第一人称
    QCHomeUICameraRotatePage,
    // 控制视角摄像机
    QCHomeUIControllerCameraRotatePage,
    //演示摄像机
    QCHomeUIDemoCameraRotatePage,
    // 室内
    QCHomeUIGoToIndoor,
    // 鸟瞰
    QCHomeUIGoToAerialView,
    // 第三人称
    QCHomeUIGoToOverlooking,
    // 摄像机移动页面   第一人称
    QCHomeUICameraMove,
    // 发起邀请的页面
    QCHomeUIDialingPage,
    // 等待邀请的页面
    QCHomeUIWaitingPage,
    // 进入看的页面
    QCHomeUIDemoShowPage,
    // 跳转的等待页面
    QCHomeUIGOTOWaiting,
    QCHomeUIGarroTixPage_AerialView,
    QCHomeUIGarroTixPage_Overlooking,
    QCHomeUIGarroTixPage_Indoor,
    QCHomeUIShareAndDemoPage,
    QCHomeUISave,
    QCHomeUIScaleToolsPage,
    SignIn,
    SignOut
}

public class QCHouseToolProxy : Proxy
{
    /// <summary>
    /// Every write here is copied to HouseModelController.instance.statid, which the command's
    /// CMD_TYPE_110 branch reads.
    /// </summary>
    public StateID StateID;
    public new const string NAME = "QCHouseToolProxy";
    /// <summary>
    /// The friend this side is calling, set on entering QCHomeUIDialingPage.
    /// </summary>
    public QiFriend qiFriend;
    /// <summary>
    /// The friend calling this side, set on entering QCHomeUIWaitingPage or QCHomeUIGOTOWaiting and
    /// answered with "agree" on QCHomeUIDemoShowPage.
    /// </summary>
    public BackQiFriendDataVO bacnqiFriend;
    /// <summary>
    /// The last poll reply with ret true, stored by the command's heartbeat handler.
    /// </summary>
    public HeartbeatVO heartbeatVO;
    public QCHouseToolProxy(string NAME = "", System.Object data = null) : base(NAME, data)
    {

    }

    /// <summary>
    /// Steps run in this order: leave hook, FOV reset, StateID update, enter hook, model loading,
    /// then socket and camera side effects. A Null target returns before any of them.
    /// </summary>
    public void ChangeState(TransitionVO transitionVO)
    {
        if (transitionVO.StateID == StateID.Null)
        {
            Debug.LogError("FSM ERROR: NullTransition is not allowed for a real transition");
            return;
        }
        // ControllerCameraRotatePage skips the leave hook; every other target runs it, even when
        // it equals the current state.
        if (transitionVO.StateID != StateID.QCHomeUIControllerCameraRotatePage)
        {
            QCMessageManager.instance.Dispatch("QCHomeUICommand", transitionVO, "QCHouseTool_DoBeforeLeaving");//离开
            DebugConsole.Log("@@@@@@@@StateID:" + transitionVO.StateID);
        }
        // Leaving a roaming state for a non-roaming one resets the camera FOV, unless the target
        // is QCHomeUICameraRotatePage.
        if (HouseModelController.instance.IsRoamingState() && !HouseModelController.instance.IsRoamingState(transitionVO.StateID) && transitionVO.StateID != StateID.QCHomeUICameraRotatePage)
        {
            HouseCameraManager.instance.cameraManager["Player"].ResetCameraFov();
        }
        DebugConsole.Log("transitionVO.StateID:" + transitionVO.StateID);
        StateID = transitionVO.StateID;
        HouseModelController.instance.statid = StateID;
        // The enter hook is skipped for these nine targets; most of them are handled by the
        // loading and camera steps below.
        if (transitionVO.StateID != StateID.QCHomeUIGoToIndoor && transitionVO.StateID != StateID.QCHomeUIGoToOverlooking && transitionVO.StateID != StateID.QCHomeUIGoToAerialView && transitionVO.StateID != StateID.QCHomeUICameraMove && transitionVO.StateID != StateID.QCHomeUIBackNavigation && transitionVO.StateID != StateID.QCHomeUIGOTOWaiting && transitionVO.StateID != StateID.QCHomeUILook4DPage && transitionVO.StateID != StateID.QCHomeUIMyHomePage && transitionVO.StateID != StateID.QCHomeUIControllerCameraRotatePage)
        {
            QCMessageManager.instance.Dispatch("QCHomeUICommand", transitionVO, "QCHouseTool_DoBeforeEntering");//进入
        }

        if (transitionVO.StateID == StateID.QCHomeUILook4DPage)
        {
            // When FindJson is true, the cached JSON builds the 4D model at once on the
            // QCHouseToolPage(Clone) object's behaviour; otherwise AppProxy fetches the house.
            // Either way the stored state becomes QCHomeUILook4DPage_AerialView.
            if (!FindJsonFile.instance.FindJson(transitionVO.Look4D))
            {
                AppProxy.instance.HouseGet(transitionVO.Look4D);
            }
            else
            {
                HouseModelController.instance.Look4DModel(FindJsonFile.instance.HouseJson(transitionVO.Look4D), FindJsonFile.instance.RoomJson(transitionVO.Look4D), GameObject.Find("QCHouseToolPage(Clone)").GetComponent<MonoBehaviour>());
            }
            StateID = StateID.QCHomeUILook4DPage_AerialView;
            HouseModelController.instance.statid = StateID;
        }

        // Same load for MyHomePage, but only when a Look4D id is given; without one the state
        // stays QCHomeUIMyHomePage.
        if (transitionVO.StateID == StateID.QCHomeUIMyHomePage && transitionVO.Look4D != null)
        {
            if (!FindJsonFile.instance.FindJson(transitionVO.Look4D))
            {
                AppProxy.instance.HouseGet(transitionVO.Look4D);
            }
            else
            {
                HouseModelController.instance.Look4DtoMyModel(FindJsonFile.instance.HouseJson(transitionVO.Look4D), FindJsonFile.instance.RoomJson(transitionVO.Look4D), GameObject.Find("QCHouseToolPage(Clone)").GetComponent<MonoBehaviour>());
            }
            StateID = StateID.QCHomeUIMyHomePage_AerialView;
            HouseModelController.instance.statid = StateID;
        }

        switch (transitionVO.StateID)
        {
            case StateID.QCHomeUIDialingPage:
                qiFriend = transitionVO.qiFriend;
                HeartBeat.instance.StopHeartBeat();
                SocketMessageHandler.Instance.InitSocket();
                break;
            case StateID.QCHomeUIWaitingPage:
                bacnqiFriend = transitionVO.bacnqiFriend;
                break;
            case StateID.QCHomeUIGOTOWaiting:
                bacnqiFriend = transitionVO.bacnqiFriend;
                SocketMessageHandler.Instance.InitSocket();
                break;
            case StateID.QCHomeUIDemoShowPage:
                // bacnqiFriend must already hold the caller from an earlier waiting-state
                // transition. The "agree" sent here is answered by the caller's CMD_TYPE_200
                // branch with house and pose.
                SocketMessageHandler.Instance.SendMsg(200, "agree", bacnqiFriend.buddyUserId);
                break;
        }

        switch (transitionVO.StateID)
        {
            case StateID.QCHomeUIControllerCameraRotatePage:
                {
                    StateID = StateID.QCHomeUIControllerCameraRotatePage;
                    HouseModelController.instance.statid = StateID;
                    HouseCameraManager.instance.cameraManager["Player"].OnCameraRotate(transitionVO);
                    break;
                }

            case StateID.QCHomeUIGoToIndoor:
                {
                    HouseCameraManager.instance.cameraManager["Player"].OnGoToIndoor(false);
                    break;
                }

            case StateID.QCHomeUIBackNavigation:
                {
                    HouseCameraManager.instance.cameraManager["Player"].OnGoToAerialView(true);
                    #region  非编辑模式切换视角方法
                    // Same home reload as the command's hang-up paths, but the default model loads
                    // into transitionVO.Mono.
                    if (AppProxy.instance.getalluserinfoVO.homeHouseId != null)
                    {
                        AppProxy.instance.HouseGet(AppProxy.instance.getalluserinfoVO.homeHouseId);
                    }
                    else
                    {
                        HouseModelController.instance.LoadQiModel(transitionVO.Mono);
                    }
                    #endregion
                    break;
                }

            case StateID.QCHomeUICameraRotatePage:
                {
                    StateID = StateID.QCHomeUICameraRotatePage;
                    HouseModelController.instance.statid = StateID;
                    HouseCameraManager.instance.cameraManager["Player"].OnCameraRotate(transitionVO);
                    break;
                }

            case StateID.QCHomeUIGoToAerialView:
                {
                    HouseCameraManager.instance.cameraManager["Player"].OnGoToAerialView(false);
                    break;
                }

            case StateID.QCHomeUIGoToOverlooking:
                {
                    HouseCameraManager.instance.cameraManager["Player"].OnGoToOverlooking();
                    break;
                }

            case StateID.QCHomeUIControllerPage:
                {
                    // Snapshots the current pose into the Net_ fields on entering the controller
                    // page, matching QCHouseTool_UploadPosData in the command.
                    HouseCameraManager.instance.cameraManager["Player"].Net_playerPos = HouseCameraManager.instance.cameraManager["Player"].player.position;
                    HouseCameraManager.instance.cameraManager["Player"].Net_playerRot = HouseCameraManager.instance.cameraManager["Player"].player.rotation;
                    HouseCameraManager.instance.cameraManager["Player"].Net_cameraRootTfRot = HouseCameraManager.instance.cameraManager["Player"].cameraRootTf.rotation;
                    HouseCameraManager.instance.cameraManager["Player"].Net_cameraTfPos = HouseCameraManager.instance.cameraManager["Player"].cameraTf.position;
                    HouseCameraManager.instance.cameraManager["Player"].Net_cameraTfRot = HouseCameraManager.instance.cameraManager["Player"].cameraTf.rotation;
                    HouseCameraManager.instance.cameraManager["Player"].Net_Matrix = HouseCameraManager.instance.cameraManager["Player"].playerCamera.GetComponent<Camera>().projectionMatrix;
                    break;
                }
        }

    }

    /// <summary>
    /// Unlike ChangeState, there is no Null check, no leave hook and no per-state side effect, and
    /// pageName is set here. The command later copies pageName into the TransitionVOs it builds.
    /// PageName must be non-null, since its name is logged.
    /// </summary>
    public void SetCurrentState(TransitionVO transitionVO)
    {
        StateID = transitionVO.StateID;
        HouseModelController.instance.statid = StateID;
        HouseModelController.instance.pageName = transitionVO.PageName;
        DebugConsole.Log("初始化:" + HouseModelController.instance.statid);
        DebugConsole.Log("初始化:" + HouseModelController.instance.pageName.name);
        QCMessageManager.instance.Dispatch("QCHomeUICommand", transitionVO, "QCHouseTool_DoBeforeEntering");//进入
    }

}
