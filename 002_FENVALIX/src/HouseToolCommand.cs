/*
 * Carries out the house tool-bar actions for the 4D show-flat scene, picking the action by the
 * notification's Type. Most cases call methods on HouseToolMediator's view, such as camera modes,
 * presentation, receiving, screenshots and remote camera data. Others go through the shared
 * AppProxy to fetch a house or save a 4D message, or build a MessageDTO that is sent over
 * HttpWebSocket. The literal "Garrotix" stands for a user without a homeHouseId and selects the
 * default house instead of a fetched one. The mediator and proxy are looked up lazily, and a
 * missing one ends the call before any case runs.
 */
using UnityEngine; 
using UnityEngine.UI;
using Newtonsoft.Json;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using RALNOZA.Core.Manager;
using RALNOZA.Core.Manager.Resource;
using FENVALIX.House;
using System.Collections.Generic;
using System;
using Google.ProtocolBuffers;
/// <summary>
/// 样板间工具条Command
/// </summary>
public class HouseToolCommand : SimpleCommand
{
    public const string NAME = "HouseToolCommand";

    private HouseToolMediator _mediator;
    public HouseToolMediator mediator
    {
        get
        {
            if (_mediator == null)
            {
                // Looked up by the literal "HouseToolMediator". A null result is not cached, so
                // the lookup is tried again next time.
                _mediator = Facade.RetrieveMediator("HouseToolMediator") as HouseToolMediator;
            }
            return _mediator;
        }
    }

    AppProxy _proxy;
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


    static Dictionary<string, int> un;
    /// <summary>
    /// Every case below either reads mediator.view or proxy, which is why both guards come first.
    /// </summary>
    public override void Execute(INotification notification)
    {
        if (mediator == null)
        {
            return;
        }

        //应用代理接受统一的值
        if (proxy == null)
        {
            return;
        }

        switch (notification.Type)
        {
            //返回体验
            case "HOUSETOOL_BACKTEST_CLICK":
                {

                }
                break;
            //旋转模式
            case "HOUSETOOL_CAMERAROTATE_CLICK":
                {
                    // The four camera-mode cases pass straight to the view with no arguments, so
                    // their behaviour lives entirely in the view.
                    mediator.view.OnCameraRotate();
                }
                break;
            //室内模式
            case "HOUSETOOL_CAMERAINDOOR_CLICK":
                {

                    mediator.view.OnCameraIndoor();
                }
                break;
            //航拍图模式
            case "HOUSETOOL_CAMERAAERIALVIEW_CLICK":
                {

                    mediator.view.OnCameraAerialView();
                }
                break;
            //鸟瞰模式
            case "HOUSETOOL_CAMEROVERLOOKING_CLICK":
                {
                    mediator.view.OnCameraOverLooking();
                }
                break;
            //分享演示
            case "HOUSETOOL_SHARINGPRESENTATION_CLICK":
                {

                    mediator.view.OnSharingPresentation();
                }
                break;
            case "HOUSETOOL_PRESENTATION_CLICK":
                {
                    // Presentation and PresentationOK are separate: this one only lowers the
                    // sharing-presentation panel on the view.
                    mediator.view.SharingPresentationPlaneDown();
                }
                break;
            case "HOUSETOOL_PRESENTATIONOK_CLICK":
                {
                    // Friend selection opens only when the user has a homeHouseId and the Main
                    // component on the "Managers" object has IsTest set. In every other case this
                    // does nothing. The return skips the break but has the same effect.
                    if (proxy.getalluserinfoVO.homeHouseId != null && GameObject.Find("Managers").GetComponent<Main>().IsTest)
                    {
                        SendNotification("ui_show_view", "DemoToSelectFriend");
                        return;
                    }
                }
                break;
            //分享演示
            case "HOUSETOOL_PRESENTATIONSTART_CLICK":
                {
                    // The body must be a QiFriend, because the log line reads its id before the
                    // view is called.
                    QiFriend QiFriendObj = notification.Body as QiFriend;
                    DebugConsole.Log(QiFriendObj.id);
                    mediator.view.OnPresentation(notification.Body as QiFriend);


                }
                break;
            //取消
            case "HOUSETOOL_CENCEL_CLICK":
                {
                    mediator.view.OnCencel();
                }
                break;
            //确认
            case "HOUSETOOL_Confirm_CLICK":
                {
                    // A user without a homeHouseId confirms with the literal "Garrotix", the same
                    // marker that HOUSETOOL_DownForHouseId_CLICK checks for.
                    if (proxy.getalluserinfoVO.homeHouseId == null)
                    {
                        mediator.view.OnConfirm("Garrotix");
                    }
                    else
                    {
                        mediator.view.OnConfirm(proxy.getalluserinfoVO.homeHouseId);
                    } 
                }
                break;
            //分享成功
            case "HouseToolMediatorsavesuccess":
                {
                    // The body is expected to be a BackSave4DMessageVO. Its record id and title
                    // are wrapped as a one-item share list. The share view is shown before its
                    // init data is sent to ShareToSelectFriendCommand.
                    BackSave4DMessageVO success4DObj = notification.Body as BackSave4DMessageVO;

                    HouseAndReciveData ShareUI = new HouseAndReciveData();
                    ShareUI.houseShareList = new List<string>();
                    ShareUI.houseShareList.Add(success4DObj.records.id);
                    ShareUI.title = success4DObj.records.title;

                    DebugConsole.Log(success4DObj.records.id + "///" + success4DObj.records.title);
                    SendNotification("ui_show_view", "ShareToSelectFriend");
                    SendNotification("ShareToSelectFriendCommand", ShareUI, "ShareToSelectFriendMediatorinitdata");
                }
                break;
            //开始接受
            case "HOUSETOOL_Receiveing_CLICK":
                {
                    mediator.view.Receiveing();
                }
                break;
            //取消接受
            case "HOUSETOOL_ReceiveCencel_CLICK":
                {
                    mediator.view.ReceiveCencel();
                }
                break;

            //截屏
            case "HOUSETOOL_screenshotSharing_CLICK":
                {
                    // Unlike the plain screenshot case below, this one first calls
                    // OnSharingPresentation and then takes the screenshot. Both convert the body
                    // with ToString, so the body must not be null.
                    mediator.view.OnSharingPresentation(); 
                    mediator.view.OnScreenshotSharing(notification.Body.ToString());


                }
                break;

            //截屏
            case "HOUSETOOL_screenshot_CLICK":
                {

                   // The body is converted with ToString and handed to the view as is.
                   mediator.view.OnScreenshotSharing(notification.Body.ToString());

                }
                break;
            //发送行为1
            case "HOUSETOOL_SendMessage1_CLICK":
                {
                    // RecvAct1 and RecvAct100 are called on this side with no body. Any data they
                    // need comes from the view's own state.
                    mediator.view.RecvAct1();
                }
                break;
            //发送行为100
            case "HOUSETOOL_SendMessage100_CLICK":
                {
                    mediator.view.RecvAct100();
                }
                break;
            //接受展示
            case "HOUSETOOL_ReceiveDemonstration_CLICK":
                {
                    mediator.view.ReceiveDemonstration();

                }
                break;
            //取消演示端
            case "HOUSETOOL_CancelPresenter_CLICK":
                {
                    mediator.view.OnCancelPresenter();

                }
                break;
            //取消观看端
            case "HOUSETOOL_CancelRecipient_CLICK":
                {
                    // The body is cast to HeartbeatVO, so a different payload reaches the view as
                    // null.
                    mediator.view.OnCancelRecipient(notification.Body as HeartbeatVO);

                }
                break;
            //断开申请
            case "HOUSETOOL_DisconnectApplication_CLICK":
                {
                    // Builds a MessageDTO with command type 113 and data "DisconnectApplication".
                    // It is signed with the AppProxy authorization, stamped with HouseManager's
                    // system time, and addressed to the buddy held in the static
                    // HeartbeatMonitorPage.heartbeatVO, which must be set beforehand.
                    MessageDTO.Builder buildermove = MessageDTO.CreateBuilder();

                    buildermove.Authorization = AppProxy.instance.authorization;
                    buildermove.CmdType = 113;
                    buildermove.Data = "DisconnectApplication";
                    buildermove.Time = HouseManager.instance.SystemTime();
                    buildermove.BuddyUserId = HeartbeatMonitorPage.heartbeatVO.buddyUserId;

                    MessageDTO messageSend8 = buildermove.Build();
                    HttpWebSocket.Instance.Send(messageSend8);
                }
                break;
            //接受演示端摄像机数据
            case "HOUSETOOL_NetCameraData_CLICK":
                {
                    // The remote camera data arrives as the body's string form and is parsed by
                    // the view.
                    mediator.view.OnNetCameraData(notification.Body.ToString());
                }
                break;
                //情况下载4d房源
            case "HouseTool_GetUrlOk_CLICK":
                {
                    mediator.view.OnGetUelOK(notification.Body.ToString());
                }
                break;
                case "HouseTool_SaveScreenshotSharingData_Click":
                {
                    // The body is cast to SendSave4DMessageVO. The save result comes back later as
                    // the "HouseToolMediatorsavesuccess" case.
                    proxy.Add4DMessage(notification.Body as SendSave4DMessageVO);
                }
                break;
            //保存截图成功分享给好友 调用界面
            case "HouseTool_screenshotSharingUI_CLICK":
                {
                    // Sends an empty HouseAndReciveData to the share command and, unlike the
                    // save-success case, does not open the share view itself.
                    HouseAndReciveData ShareUI = new HouseAndReciveData();
                    SendNotification("ShareToSelectFriendCommand", ShareUI, "ShareToSelectFriendMediatorinitdata");
                }
                break;
            case "HouseTool_screenshotUI_CLICK":
                {
                
                }
                break;
            //断开连接后重新下载4d房源
            case "HOUSETOOL_DownForHouseId_CLICK":
                {
                    // Body is "houseId+path"; without a '+' houseId[1] throws IndexOutOfRange.
                    // "Garrotix" loads the default home from the path, and any other id is fetched
                    // through the proxy. Both send the path on as DownOK.
                    string[] houseId = notification.Body.ToString().Split('+');
                    // The two ifs are complementary, so exactly one runs. For example, "77+/tmp/h"
                    // fetches house 77, stores "/tmp/h" as temporaryPath and sends DownOK.
                    // "Garrotix+/tmp/h" loads the default house from "/tmp/h" and sends DownOK.
                    // Split cuts at every '+', so "77+a+b" passes only "a" as the path.
                    if (houseId[0] != "Garrotix")
                    {
                        proxy.HouseGet(houseId[0]);
                        mediator.view.temporaryPath = houseId[1];
                        QCMessageManager.instance.Dispatch("HeartbeatMonitor_DownOK_Click", houseId[1], string.Empty);
                    }
                    if (houseId[0] == "Garrotix")
                    {
                        mediator.view.LoadqiHouse(houseId[1]);
                        QCMessageManager.instance.Dispatch("HeartbeatMonitor_DownOK_Click", houseId[1], string.Empty);
                    }
                }
                break;

            //加载私有户型或者默认户型
            case "HouseTool_QiOrMy_CLICK":
                {
                  
                    // With a homeHouseId, the user's house is fetched and the Myhome badge is
                    // shown, Garrotix is hidden, and both sharing controls are enabled. Without
                    // one, the default house is loaded and the sharing controls are hidden.
                    if (proxy.getalluserinfoVO.homeHouseId != null)
                    {
                        proxy.HouseGet(proxy.getalluserinfoVO.homeHouseId);
                        mediator.view.Myhome.SetActive(true);

                        if (proxy.getalluserinfoVO.avatar != null)
                        {
                            // The avatar goes into the Image on Myhome's child at index 1, so that
                            // child order must be kept. A null avatar falls back to the view's
                            // NullAvatar sprite.
                            QCResourceManager.Instance.SetSprite(proxy.getalluserinfoVO.avatar, mediator.view.Myhome.transform.GetChild(1).GetComponent<Image>(), false);

                        }
                        else
                        {
                            mediator.view.Myhome.transform.GetChild(1).GetComponent<Image>().sprite = mediator.view.NullAvatar;
                        }

                        mediator.view.Garrotix.SetActive(false);
                        mediator.view.SharingPresentation.gameObject.SetActive(true);
                        mediator.view.SharingPresentationPlane.gameObject.SetActive(true);
                    }
                    else
                    {
                        mediator.view.LoadqiHouse(null);
                        mediator.view.Myhome.SetActive(false);
                        mediator.view.Garrotix.SetActive(true);
                        mediator.view.SharingPresentation.gameObject.SetActive(false);
                        mediator.view.SharingPresentationPlane.gameObject.SetActive(false);
                    }

                }
                break;
            case "HOUSETOOL_AddMyhome_CLICK":
                {
                    // Same as the no-home branch of HouseTool_QiOrMy, but the sharing controls are
                    // left as they are.
                    mediator.view.LoadqiHouse(null);
                    mediator.view.Myhome.SetActive(false);
                    mediator.view.Garrotix.SetActive(true);
                }
                break;
            //点击奇房按钮
            case "HOUSETOOL_Garrotix_CLICK":
                {


                    // A user with a home has it fetched and the Myhome badge shown. A user without
                    // one is sent to CommunitySelectMap to choose a community.
                    if (proxy.getalluserinfoVO.homeHouseId != null)
                    {
                        proxy.HouseGet(proxy.getalluserinfoVO.homeHouseId);
                        mediator.view.Myhome.SetActive(true);
                        mediator.view.Garrotix.SetActive(false);
                    }
                    else
                    {
                        SendNotification("ui_show_view", "CommunitySelectMap");
                    }
                }
                break;
            case "HOUSETOOL_OnOff_CLICK":
                {

                    // The flag is read before it is flipped at the end. True hides HouseButton2
                    // and sends ShowNagationVO(true, MyHomeTab), false does the opposite, so each
                    // click alternates.
                    if (mediator.view.onoff)
                    {
                        mediator.view.HouseButton2.gameObject.SetActive(false);
                        var myhome = new ShowNagationVO(true, NagationTab.MyHomeTab);
                        QCMessageManager.instance.Dispatch("NagationCommand", myhome, "NagationMediatorchange_data");

                    }
                    else
                    {
                        mediator.view.HouseButton2.gameObject.SetActive(true);
                        var myhome = new ShowNagationVO(false, NagationTab.MyHomeTab);
                        QCMessageManager.instance.Dispatch("NagationCommand", myhome, "NagationMediatorchange_data");
                    }
                    mediator.view.onoff = !mediator.view.onoff;

                   

                }
                break;
          
            //开始演示
            case "HOUSETOOL_StartDome_CLICK":
                {
                    // The camera height picks the starting mode: y = 2.5 gives worldAerialView,
                    // while y = 2 or lower gives Indoor. The shared static heartbeat status is
                    // then set to presenter.
                    if (mediator.view.cameraTf.transform.position.y > 2)
                    {
                        mediator.view.cameraStatus = CameraStatus.worldAerialView;
                    }
                    else
                    {
                        mediator.view.cameraStatus = CameraStatus.Indoor;
                    }
                    HeartbeatMonitorPage.heartbeatStatus = HeartbeatStatus.DemonstrationPresenter;
                }
                break;

            //取消演示端观看
            case "HOUSETOOL_CancelPresenterApplication_CLICK":
                {
                    // Uses the same view call and HeartbeatVO cast as
                    // HOUSETOOL_CancelRecipient_CLICK.
                    mediator.view.OnCancelRecipient(notification.Body as HeartbeatVO);

                }
                break;
            //加载房源
            case "HOUSETOOL_View4DHouse_CLICK":
                {
                    // The body's string form is used directly as the house id passed to HouseGet.
                    proxy.HouseGet(notification.Body.ToString());
                }
                break;
        }
    }
}
