/*
 * Handles every notification routed to the house tool by switching on its Type string. The cases
 * cover UI entry, page-state changes, socket command codes arriving as CMD_TYPE_n, heartbeat
 * replies and outgoing view data. Shared state lives in QCHouseToolProxy: the current StateID, the
 * friend being called or calling back, and the last positive heartbeat reply. Most branches end by
 * building a TransitionVO and passing it to houseProxy.ChangeState. The heartbeat poll stops when
 * a reply reports a caller and starts again after most hang-up paths.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using System;
using System.Collections.Generic;
using UnityEngine;
using RALNOZA;
using RALNOZA.Core.Manager;
using RALNOZA.Manager.Net;
using DG.Tweening;
public class QCHouseToolCommand : SimpleCommand
{
    public new const string NAME = "QCHouseToolCommand";
    /// <summary>
    /// Each cache is filled on first access through its property; a null lookup is not cached, so
    /// it is retried next time.
    /// </summary>
    private QCHouseToolMediator _mediator;
    private AppProxy _proxy;
    private QCHouseToolProxy _houseProxy;
    private static Dictionary<string, int> yr;

    public QCHouseToolMediator mediator
    {
        get
        {
            if (_mediator == null)
            {
                // Execute returns early while this lookup yields null, so nothing is handled until
                // a mediator is registered under this name.
                _mediator = Facade.RetrieveMediator("QCHouseToolMediator") as QCHouseToolMediator;
            }
            return _mediator;
        }
    }

    public AppProxy proxy
    {
        get
        {
            if (_proxy == null)
            {
                _proxy = Facade.RetrieveProxy("AppProxy") as AppProxy;
            }
            return _proxy;
        }
    }

    public QCHouseToolProxy houseProxy
    {
        get
        {
            if (_houseProxy == null)
            {
                _houseProxy = Facade.RetrieveProxy(QCHouseToolProxy.NAME) as QCHouseToolProxy;
            }
            return _houseProxy;
        }
    }


    /// <summary>
    /// Type selects the case and Body carries the payload. Depending on the case, that payload is a
    /// TransitionVO, a reply word, a pose string, a HeartbeatVO or a BackQiFriendDataVO. Unmatched
    /// types fall through the switch with no effect.
    /// </summary>
    public override void Execute(PureMVC.Interfaces.INotification notification)
    {
        if (mediator == null)
        {
            return;
        }

        if (proxy == null)
        {
            return;
        }
        // Type strings of the form CMD_TYPE_n carry socket command codes that match the first
        // argument of the SendMsg calls here, such as 112 sent on "agree" and handled in
        // CMD_TYPE_112.
        switch (notification.Type)
        {
            // 房屋工具的入口
            case "QCHouseTool_2DAnd3D":
                {
                    // 打开主页面
                    SendNotification("ui_show_view", "QCHomeModel", "LayerContent");
                    // The home UI opens on its Start page, and polling for incoming calls begins
                    // with it.
                    UIViewVO qCHomeUIVo = new UIViewVO("QCHomeUI", "LayerUI", "Start");
                    SendNotification("ui_show_view_data", qCHomeUIVo);
                    HeartBeat.instance.StartHeartBeat();

                    break;
                }
            // 初始化  
            case "QCHouseTool_SetCurrentState":
                {
                    TransitionVO setCurrentStateFSMTransitionVO = notification.Body as TransitionVO;
                    // SetCurrentState records the first state and page without the leave hook,
                    // then the home model command is asked to load the model.
                    houseProxy.SetCurrentState(setCurrentStateFSMTransitionVO);
                    var b = Facade.HasCommand("QCHomeModelCommand");
                    b = Facade.HasMediator("QCHomeModelMediator");

                    QCMessageManager.instance.Dispatch("QCHomeModelCommand", null, "QCHomeModel_LoadModel");
                }
                break;
            // 进入页面的消息
            case "QCHouseTool_ChangeState":
                {
                    TransitionVO changeStateFSMTransitionVO = notification.Body as TransitionVO;
                    houseProxy.ChangeState(changeStateFSMTransitionVO);
                    // Connect == "Connect" marks a transition out of a call; the inner switch
                    // picks the hang-up steps from the page name.
                    if (changeStateFSMTransitionVO.Connect == "Connect")
                    {
                        // Instantiated pages carry Unity's "(Clone)" suffix, so
                        // "QCHomeUIDialingPage(Clone)" is matched as "QCHomeUIDialingPage".
                        switch (changeStateFSMTransitionVO.PageName.name.Replace("(Clone)", string.Empty))
                        {
                            case "QCHomeUIDialingPage":
                                DebugConsole.Log(houseProxy.qiFriend.buddyUserId);
                                // The calling side sends code 102 "break" to the called friend
                                // while the socket is still connected. It then clears qiFriend,
                                // shows a prompt, disconnects and stops the networked camera.
                                SocketMessageHandler.Instance.SendMsg(102, "break", houseProxy.qiFriend.buddyUserId);
                                // qiFriend is replaced with an empty QiFriend rather than null, so
                                // later reads of buddyUserId still have an object to read.
                                houseProxy.qiFriend = new QiFriend();
                                QCMessageManager.instance.Dispatch("GlobalPromptMediator", "你已经停止了邀请");
                                SocketMessageHandler.Instance.DisConnect();
                                HouseCameraManager.instance.cameraManager["Player"].OnNetCameraKill();
                                break;

                            case "QCHomeUIControllerPage":
                                DebugConsole.Log(houseProxy.qiFriend.buddyUserId);
                                // Same hang-up as the dialing page, with a different prompt text.
                                SocketMessageHandler.Instance.SendMsg(102, "break", houseProxy.qiFriend.buddyUserId);
                                houseProxy.qiFriend = new QiFriend();
                                QCMessageManager.instance.Dispatch("GlobalPromptMediator", "演示已挂断");
                                SocketMessageHandler.Instance.DisConnect();
                                HouseCameraManager.instance.cameraManager["Player"].OnNetCameraKill();
                                break;

                            case "QCHomeUIDemoShowPage":
                                // The viewing side answers the caller with 200 "dis", which the
                                // caller's CMD_TYPE_200 branch turns into its own hang-up, then
                                // sends 102 "break". After disconnecting it reloads its own home
                                // and resets the camera.
                                SocketMessageHandler.Instance.SendMsg(200, "dis", houseProxy.bacnqiFriend.buddyUserId);
                                SocketMessageHandler.Instance.SendMsg(102, "break", houseProxy.bacnqiFriend.buddyUserId);
                                houseProxy.bacnqiFriend = new BackQiFriendDataVO();
                                QCMessageManager.instance.Dispatch("GlobalPromptMediator", "演示已挂断");
                                SocketMessageHandler.Instance.DisConnect();
                                HouseCameraManager.instance.cameraManager["Player"].OnNetCameraKill();


                                #region  非编辑模式切换视角方法
                                // With a house id, AppProxy fetches that house; without one, the
                                // default model loads into the mediator's view.
                                if(proxy.getalluserinfoVO .homeHouseId!=null)
                                {
                                    proxy.HouseGet (proxy.getalluserinfoVO.homeHouseId);
                                }
                                else
                                {
                                    HouseModelController.instance.LoadQiModel(mediator.view);
                                }
                                #endregion
                                HouseCameraManager.instance.cameraManager["Player"].InitCamera();

                                break;

                            case "QCHomeUIWaitingPage":
                                // Same as the demo page but without the camera reset, and with a
                                // prompt that the other side stopped watching.
                                SocketMessageHandler.Instance.SendMsg(200, "dis", houseProxy.bacnqiFriend.buddyUserId);
                                SocketMessageHandler.Instance.SendMsg(102, "break", houseProxy.bacnqiFriend.buddyUserId);
                                houseProxy.bacnqiFriend = new BackQiFriendDataVO();
                                QCMessageManager.instance.Dispatch("GlobalPromptMediator", "对方已终止观看");
                                SocketMessageHandler.Instance.DisConnect();
                                HouseCameraManager.instance.cameraManager["Player"].OnNetCameraKill();
                                #region  非编辑模式切换视角方法
                                if (proxy.getalluserinfoVO.homeHouseId != null)
                                {
                                    proxy.HouseGet(proxy.getalluserinfoVO.homeHouseId);
                                }
                                else
                                {
                                    HouseModelController.instance.LoadQiModel(mediator.view);
                                }
                                #endregion
                                break;
                        }
                        // Polling resumes after every Connect transition, including page names
                        // that matched no case.
                        if (!HeartBeat.instance.isRunning)
                        {
                            HeartBeat.instance.StartHeartBeat();
                        }
                    }
                }
                break;
            // 发指令1-bus
            case "QCHouseTool_SendMessage1":
                {
                    // In QCHomeUIGOTOWaiting this side is the one being called, so the message
                    // goes to the caller in bacnqiFriend; in any other state it goes to the called
                    // friend in qiFriend.
                    if (houseProxy.StateID != StateID.QCHomeUIGOTOWaiting)
                    {
                        SocketMessageHandler.Instance.SendMsg(1, "1", houseProxy.qiFriend.buddyUserId);
                        Debug.Log("qiFriend");
                    }
                    else
                    {
                        SocketMessageHandler.Instance.SendMsg(1, "1", houseProxy.bacnqiFriend.buddyUserId);
                        Debug.Log("bacnqiFriend");
                    }
                }
                break;
            // 类型-2
            case "CMD_TYPE_-2":
                {
                    // This and the other log-only codes below (1, 100, 102, 111, 113, 212) change
                    // no state.
                    DebugConsole.Log("CMD_TYPE_-2");
                    break;
                }
            // 类型0 
            case "CMD_TYPE_0":
                {
                    DebugConsole.Log("CMD_TYPE_0");
                    // Outside QCHomeUIGOTOWaiting the code is answered with 100 to qiFriend. In
                    // QCHomeUIGOTOWaiting with a positive heartbeat reply stored, the side moves
                    // to QCHomeUIWaitingPage, first showing QCHomeUI if another page is current.
                    // In QCHomeUIGOTOWaiting with ret false, nothing happens.
                    if (houseProxy.StateID != StateID.QCHomeUIGOTOWaiting)
                    {
                        SocketMessageHandler.Instance.SendMsg(100, "100", houseProxy.qiFriend.buddyUserId);
                    }
                    else if (houseProxy.heartbeatVO.ret)
                    {
                        UIMediator uiMediator = (Facade.RetrieveMediator("UIManager") as UIMediator);
                        if (uiMediator.view.GetCurrentPageName() == "QCHomeUI")
                        {
                            // PageName comes from HouseModelController.pageName, which
                            // SetCurrentState filled in at startup.
                            TransitionVO transitionVO = new TransitionVO()
                            {
                                PageName = HouseModelController.instance.pageName,
                                StateID = StateID.QCHomeUIWaitingPage,
                                bacnqiFriend = houseProxy.bacnqiFriend
                            };
                            houseProxy.ChangeState(transitionVO);
                        }
                        else
                        {
                            SendNotification("ui_show_view", "QCHomeUI");
                            TransitionVO transitionVO = new TransitionVO()
                            {
                                PageName = HouseModelController.instance.pageName,
                                StateID = StateID.QCHomeUIWaitingPage,
                                bacnqiFriend = houseProxy.bacnqiFriend
                            };
                            houseProxy.ChangeState(transitionVO);
                        }
                    }
                    break;
                }
            // 类型1   
            case "CMD_TYPE_1":
                {
                    DebugConsole.Log("CMD_TYPE_1");
                    break;
                }
            // 类型100
            case "CMD_TYPE_100":
                {
                    DebugConsole.Log("CMD_TYPE_100");
                    break;
                }
            // 类型101 演示开始
            case "CMD_TYPE_101":
                {
                    DebugConsole.Log("CMD_TYPE_101");
                    // 进入控制状态 QCHomeUIControllerPage
                    TransitionVO transitionVO = new TransitionVO()
                    {
                        PageName = HouseModelController.instance.pageName,
                        StateID = StateID.QCHomeUIControllerPage,
                        qiFriend = houseProxy.qiFriend
                    };
                    // Code 101 "StartDome" is sent by the other side from CMD_TYPE_112 once it has
                    // loaded the house. Entering QCHomeUIControllerPage makes ChangeState snapshot
                    // the current pose into the Net_ fields, and qiFriend passes through
                    // unchanged.
                    houseProxy.ChangeState(transitionVO);
                    break;
                }
            // 类型102 演示结束
            case "CMD_TYPE_102":
                {
                    DebugConsole.Log("CMD_TYPE_102");
                    break;
                }
            // 类型103 
            case "CMD_TYPE_103":
                {
                    DebugConsole.Log("CMD_TYPE_103");
                    // Same move to the waiting page as the CMD_TYPE_0 receiving path, but without
                    // checking the current state first; a false ret does nothing.
                    if (houseProxy.heartbeatVO.ret)
                    {
                        UIMediator uiMediator = (Facade.RetrieveMediator("UIManager") as UIMediator);
                        if (uiMediator.view.GetCurrentPageName() == "QCHomeUI")
                        {
                            TransitionVO transitionVO = new TransitionVO()
                            {
                                PageName = HouseModelController.instance.pageName,
                                StateID = StateID.QCHomeUIWaitingPage,
                                bacnqiFriend = houseProxy.bacnqiFriend
                            };
                            houseProxy.ChangeState(transitionVO);
                        }
                        else
                        {
                            SendNotification("ui_show_view", "QCHomeUI");
                            TransitionVO transitionVO = new TransitionVO()
                            {
                                PageName = HouseModelController.instance.pageName,
                                StateID = StateID.QCHomeUIWaitingPage,
                                bacnqiFriend = houseProxy.bacnqiFriend
                            };
                            houseProxy.ChangeState(transitionVO);
                        }

                    }
                    break;
                }
            // 类型110 位置交换
            case "CMD_TYPE_110":
                {
                    DebugConsole.Log("CMD_TYPE_110");
                    // 去数据解析
                    if (HouseModelController.instance.statid == StateID.QCHomeUIDemoShowPage)
                    {
                        HouseCameraManager.instance.cameraManager["Player"].Netdata = notification.Body.ToString();
                    }
                    break;
                }

            // 类型111
            case "CMD_TYPE_111":
                {
                    DebugConsole.Log("CMD_TYPE_111");
                    break;
                }
            // 类型112
            case "CMD_TYPE_112":
                {
                    DebugConsole.Log("112");
                    // The payload is "<houseId>+<pose>", or "Garrotix+<pose>" when the inviter has
                    // no homeHouseId; the "agree" branch of CMD_TYPE_200 builds it. Everything
                    // after the first '+' must be free of '+', because only Houseid[1] is read.
                    string[] Houseid = notification.Body.ToString().Split('+');
                    // Example: "12345+pose" fetches house 12345 and hands "pose" to the camera,
                    // while "Garrotix+pose" loads the default model with that pose. Both then send
                    // 101 "StartDome" to the caller. A body with no '+' throws at Houseid[1].
                    if (Houseid[0] != "Garrotix")
                    {
                        proxy.HouseGet(Houseid[0]);
                        HouseCameraManager.instance.cameraManager["Player"].Netdata = Houseid[1];
                        SocketMessageHandler.Instance.SendMsg(101, "StartDome", houseProxy.bacnqiFriend.buddyUserId);
                    }
                    if (Houseid[0] == "Garrotix")
                    {
                        HouseModelController.instance.LoadQiModel(mediator.view, Houseid[1]);
                        SocketMessageHandler.Instance.SendMsg(101, "StartDome", houseProxy.bacnqiFriend.buddyUserId);
                    }
                    break;
                }
            // 类型113
            case "CMD_TYPE_113":
                {
                    DebugConsole.Log("CMD_TYPE_113");
                    break;
                }
            case "CMD_TYPE_200":
                {
                    DebugConsole.Log("200");
                    DebugConsole.Log(notification.Body.ToString());
                    // The body is a one-word reply from the other side. "busy" and "dis" both tear
                    // the call down and return to QCHomeUIMyHomePage_Indoor with polling
                    // restarted. "agree" answers with this side's house and pose, and any other
                    // word does nothing.
                    string A = notification.Body.ToString();
                    if (A == "busy")
                    {
                        QCMessageManager.instance.Dispatch("GlobalPromptMediator", "对方占线中");
                        // On "busy" the 102 message carries "100" rather than "break"; the socket
                        // then closes and the side leaves for QCHomeUIMyHomePage_Indoor.
                        SocketMessageHandler.Instance.SendMsg(102, "100", houseProxy.qiFriend.buddyUserId);
                        SocketMessageHandler.Instance.DisConnect();
                        TransitionVO transitionVO = new TransitionVO()
                        {
                            PageName = HouseModelController.instance.pageName,
                            StateID = StateID.QCHomeUIMyHomePage_Indoor
                        };
                        houseProxy.ChangeState(transitionVO);
                        SocketMessageHandler.Instance.DisConnect();
                        HeartBeat.instance.StartHeartBeat();
                    }

                    // The other side sends "agree" from ChangeState when it enters
                    // QCHomeUIDemoShowPage, so this is where the viewer first gets the house and
                    // the starting view.
                    if (A == "agree")
                    {
                        // Packs the player's position and rotation, the camera root rotation, the
                        // camera's position and rotation, its projection matrix and openText into
                        // one string. That string becomes the part after the '+' in the 112
                        // message.
                        string posdata = HouseCameraManager.instance.cameraManager["Player"].housePosData(HouseCameraManager.instance.cameraManager["Player"].player.position, HouseCameraManager.instance.cameraManager["Player"].player.rotation, HouseCameraManager.instance.cameraManager["Player"].cameraRootTf.rotation, HouseCameraManager.instance.cameraManager["Player"].cameraTf.position, HouseCameraManager.instance.cameraManager["Player"].cameraTf.rotation, HouseCameraManager.instance.cameraManager["Player"].playerCamera.GetComponent<Camera>().projectionMatrix, HouseCameraManager.instance.cameraManager["Player"].openText);
                        #region 非编辑模式演示方法
                        // "Garrotix" tells the receiver to load the default Qi model instead of
                        // fetching a house id.
                        if (proxy.getalluserinfoVO.homeHouseId ==null)
                        {
                            SocketMessageHandler.Instance.SendMsg(112, "Garrotix" + "+" + posdata, houseProxy.qiFriend.buddyUserId);
                        }
                        else
                        {
                            SocketMessageHandler.Instance.SendMsg(112, proxy.getalluserinfoVO.homeHouseId + "+" + posdata, houseProxy.qiFriend.buddyUserId);
                        }

                        #endregion
                    }

                    if (A == "dis")
                    {
                        QCMessageManager.instance.Dispatch("GlobalPromptMediator", "对方已挂断");
                        SocketMessageHandler.Instance.SendMsg(102, "100", houseProxy.qiFriend.buddyUserId);
                        SocketMessageHandler.Instance.DisConnect();
                        TransitionVO transitionVO = new TransitionVO()
                        {
                            PageName = HouseModelController.instance.pageName,
                            StateID = StateID.QCHomeUIMyHomePage_Indoor
                        };
                        houseProxy.ChangeState(transitionVO);
                        SocketMessageHandler.Instance.DisConnect();
                        HeartBeat.instance.StartHeartBeat();
                    }
                    break;
                }
            // 演示结束
            case "CMD_TYPE_202":
                {
                    DebugConsole.Log("CMD_TYPE_202");
                    SocketMessageHandler.Instance.DisConnect();
                    // Netdata receives the four-letter text "null", not a null reference.
                    HouseCameraManager.instance.cameraManager["Player"].Netdata = "null";
                    // Only a viewing or waiting side reloads its own home and returns to
                    // QCHomeUINavigationPage. Both branches build the same transition and differ
                    // only in how the model loads.
                    if (houseProxy.StateID == StateID.QCHomeUIDemoShowPage || houseProxy.StateID == StateID.QCHomeUIWaitingPage)
                    {
                        TransitionVO transitionVO = new TransitionVO();
                        #region 非编辑模式演示方法
                        if(proxy.getalluserinfoVO .homeHouseId!=null)
                        {
                            transitionVO = new TransitionVO()
                            {
                                PageName = HouseModelController.instance.pageName,
                                StateID = StateID.QCHomeUINavigationPage,
                                bacnqiFriend = houseProxy.bacnqiFriend
                            };
                            proxy.HouseGet(proxy.getalluserinfoVO.homeHouseId);
                        }
                        else
                        {
                            transitionVO = new TransitionVO()
                            {
                                PageName = HouseModelController.instance.pageName,
                                StateID = StateID.QCHomeUINavigationPage,
                                bacnqiFriend = houseProxy.bacnqiFriend
                            };
                            HouseModelController.instance.LoadQiModel(mediator.view);
                        }
                        #endregion
                        // dataStateId is set to QCHomeUIDemoShowPage and the networked camera is
                        // stopped before ChangeState runs the leave and enter hooks.
                        HouseModelController.instance.dataStateId = StateID.QCHomeUIDemoShowPage;
                        HouseCameraManager.instance.cameraManager["Player"].OnNetCameraKill();
                        houseProxy.ChangeState(transitionVO);
                    }
                    // Polling restarts in every state, even when no transition was made.
                    HeartBeat.instance.StartHeartBeat();
                    break;
                }
            case "CMD_TYPE_212":
                {
                    DebugConsole.Log("CMD_TYPE_212");
                    break;
                }
            case "CMD_TYPE_218":
                {
                    // Code 218 is what the caller sends on QCHouseTool_CallTimeout. A side still
                    // on the waiting page then loads the default model, not the home house, and
                    // goes back to navigation.
                    if (houseProxy.StateID == StateID.QCHomeUIWaitingPage)
                    {
                        TransitionVO transitionVO = new TransitionVO()
                        {
                            PageName = HouseModelController.instance.pageName,
                            StateID = StateID.QCHomeUINavigationPage,
                            bacnqiFriend = houseProxy.bacnqiFriend
                        };
                        HouseModelController.instance.LoadQiModel(mediator.view);
                        HouseModelController.instance.dataStateId = StateID.QCHomeUIDemoShowPage;
                        HouseCameraManager.instance.cameraManager["Player"].OnNetCameraKill();
                        houseProxy.ChangeState(transitionVO);
                    }
                    break;
                }
            // 上传本地视角信息
            case "QCHouseTool_UploadPosData":
                {
                    // Sends the pose string as code 110 to the called friend, whose CMD_TYPE_110
                    // branch applies it. It then records the transforms just sent into the Net_
                    // fields, the same snapshot ChangeState takes when entering
                    // QCHomeUIControllerPage.
                    SocketMessageHandler.Instance.SendMsg(110, notification.Body.ToString(), houseProxy.qiFriend.buddyUserId);
                    HouseCameraManager.instance.cameraManager["Player"].Net_playerPos = HouseCameraManager.instance.cameraManager["Player"].player.position;
                    HouseCameraManager.instance.cameraManager["Player"].Net_playerRot = HouseCameraManager.instance.cameraManager["Player"].player.rotation;
                    HouseCameraManager.instance.cameraManager["Player"].Net_cameraRootTfRot = HouseCameraManager.instance.cameraManager["Player"].cameraRootTf.rotation;
                    HouseCameraManager.instance.cameraManager["Player"].Net_cameraTfPos = HouseCameraManager.instance.cameraManager["Player"].cameraTf.position;
                    HouseCameraManager.instance.cameraManager["Player"].Net_cameraTfRot = HouseCameraManager.instance.cameraManager["Player"].cameraTf.rotation;
                    HouseCameraManager.instance.cameraManager["Player"].Net_Matrix = HouseCameraManager.instance.cameraManager["Player"].playerCamera.GetComponent<Camera>().projectionMatrix;
                    break;
                }
            // 接收请求地址
            case "net_api_succeedmessage/living/v1/wait/get":
                { 
                    HeartbeatVO heartbeatVO = notification.Body as HeartbeatVO;
                    // A reply with ret true means a caller is waiting. Its buddy id string is
                    // parsed with long.Parse, which throws on non-numeric text, and sent through
                    // Send_Qifriend. The reply is kept for the later ret checks and polling stops.
                    // A false reply leaves polling running.
                    if (heartbeatVO.ret)
                    {
                        SendQFriendVO g = new SendQFriendVO();
                        g.buddyUserId = long.Parse(heartbeatVO.buddyUserId);
                        proxy.Send_Qifriend(g);
                        houseProxy.heartbeatVO = heartbeatVO;
                        DebugConsole.Log(heartbeatVO.buddyUserId);
                        HeartBeat.instance.StopHeartBeat();
                    }
                    break;
                }

            case "QCHouseTool_GetFriendData":
                {
                    DebugConsole.Log(houseProxy.heartbeatVO.ret);
                    // With a stored positive reply, the body is kept as the caller and the side
                    // enters QCHomeUIGOTOWaiting, where ChangeState opens the socket.
                    if (houseProxy.heartbeatVO.ret)
                    {
                        TransitionVO transitionVO = new TransitionVO()
                        {
                            PageName = HouseModelController.instance.pageName,
                            StateID = StateID.QCHomeUIGOTOWaiting,
                            bacnqiFriend = notification.Body as BackQiFriendDataVO
                        };
                        houseProxy.bacnqiFriend = notification.Body as BackQiFriendDataVO;
                        houseProxy.ChangeState(transitionVO);
                    }
                    break;
                }

            // 对方未响应
            case "QCHouseTool_CallTimeout":
                {
                    QCMessageManager.instance.Dispatch("GlobalPromptMediator", "对方未应答");
                    // The called friend learns of the timeout through code 218, handled by its
                    // CMD_TYPE_218 branch. This side then returns to QCHomeUIMyHomePage_Indoor,
                    // closes the socket and resumes polling.
                    SocketMessageHandler.Instance.SendMsg(218, "对方未应答", houseProxy.qiFriend.buddyUserId);
                    TransitionVO transitionVO = new TransitionVO()
                    {
                        PageName = HouseModelController.instance.pageName,
                        StateID = StateID.QCHomeUIMyHomePage_Indoor
                    };
                    houseProxy.ChangeState(transitionVO);
                    SocketMessageHandler.Instance.DisConnect();
                    HeartBeat.instance.StartHeartBeat();
                    break;
                }
        }
    }
}
