/*
 * Bridges the house tool page and the command layer: each click or load notification this mediator
 * subscribes to is relayed as a HouseToolCommand.NAME notification whose type carries the original
 * name, so one command can branch on it. Incoming bodies are forwarded for the cases that carry
 * data and replaced with null for the rest. Three switches run one after another on every
 * notification, and each name has a case in at most one of them, so at most one branch acts. Only
 * house load success and view entry reach the HouseToolPage directly, loading the downloaded house
 * files or initialising the page with its data.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using PureMVC.Patterns;
using PureMVC.Interfaces;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// A PureMVC mediator registered under NAME; the view property reads the attached component back as
/// the page type.
/// </summary>
public class HouseToolMediator : Mediator
{
    /// <summary>
    /// Hides the base Mediator NAME; the view-enter case compares the notification type against
    /// this value, and SAVESUCCESS is built from it, giving "HouseToolMediatorsavesuccess".
    /// </summary>
    public new const string NAME = "HouseToolMediator";
    
    /// <summary>
    /// Each value matches its identifier letter for letter, and switch matching on these strings is
    /// case-sensitive, so a sender must use the exact spelling, e.g. HouseTool_GetUrlOk_CLICK
    /// rather than HOUSETOOL_GETURLOK_CLICK.
    /// </summary>
    public const string HOUSETOOL_BACKTEST_CLICK = "HOUSETOOL_BACKTEST_CLICK";
    public const string HOUSETOOL_CAMERAROTATE_CLICK = "HOUSETOOL_CAMERAROTATE_CLICK";
    public const string HOUSETOOL_CAMERAINDOOR_CLICK = "HOUSETOOL_CAMERAINDOOR_CLICK";
    public const string HOUSETOOL_CAMERAAERIALVIEW_CLICK = "HOUSETOOL_CAMERAAERIALVIEW_CLICK";
    public const string HOUSETOOL_CAMEROVERLOOKING_CLICK = "HOUSETOOL_CAMEROVERLOOKING_CLICK";
    public const string HOUSETOOL_SHARINGPRESENTATION_CLICK = "HOUSETOOL_SHARINGPRESENTATION_CLICK";
    public const string HOUSETOOL_PRESENTATION_CLICK = "HOUSETOOL_PRESENTATION_CLICK";
    public const string HOUSETOOL_PRESENTATIONOK_CLICK = "HOUSETOOL_PRESENTATIONOK_CLICK";
    public const string HOUSETOOL_PRESENTATIONSTART_CLICK = "HOUSETOOL_PRESENTATIONSTART_CLICK";
    public const string HOUSETOOL_CENCEL_CLICK = "HOUSETOOL_CENCEL_CLICK";
    public const string HOUSETOOL_Receiveing_CLICK = "HOUSETOOL_Receiveing_CLICK";
    public const string HOUSETOOL_ReceiveCencel_CLICK = "HOUSETOOL_ReceiveCencel_CLICK";
    public const string HOUSETOOL_screenshotSharing_CLICK = "HOUSETOOL_screenshotSharing_CLICK";
    public const string HOUSETOOL_screenshot_CLICK = "HOUSETOOL_screenshot_CLICK";
    public const string HOUSETOOL_SendMessage1_CLICK = "HOUSETOOL_SendMessage1_CLICK";
    public const string HOUSETOOL_SendMessage100_CLICK = "HOUSETOOL_SendMessage100_CLICK";
    public const string HOUSETOOL_ReceiveDemonstration_CLICK = "HOUSETOOL_ReceiveDemonstration_CLICK";
    public const string HOUSETOOL_Confirm_CLICK = "HOUSETOOL_Confirm_CLICK";
    public const string HOUSETOOL_CancelPresenter_CLICK = "HOUSETOOL_CancelPresenter_CLICK";
    public const string HOUSETOOL_CancelRecipient_CLICK = "HOUSETOOL_CancelRecipient_CLICK";
    public const string HOUSETOOL_NetCameraData_CLICK = "HOUSETOOL_NetCameraData_CLICK";
    public const string HouseTool_GetUrlOk_CLICK = "HouseTool_GetUrlOk_CLICK";
    public const string HouseTool_SaveScreenshotSharingData_Click = "HouseTool_SaveScreenshotSharingData_Click";//截屏分享保存数据
    public const string HouseTool_screenshotSharingUI_CLICK = "HouseTool_screenshotSharingUI_CLICK";//显示截屏分享保存成功数量界面
    public const string HouseTool_screenshotUI_CLICK = "HouseTool_screenshotUI_CLICK";//开关截屏
    public const string HouseTool_QiOrMy_CLICK = "HouseTool_QiOrMy_CLICK";//开关住宅按钮

    public const string HOUSETOOL_AddMyhome_CLICK = "HOUSETOOL_AddMyhome_CLICK";
    public const string HOUSETOOL_Garrotix_CLICK = "HOUSETOOL_Garrotix_CLICK";
    public const string HOUSETOOL_OnOff_CLICK = "HOUSETOOL_OnOff_CLICK";
    public const string HOUSETOOL_DownForHouseId_CLICK = "HOUSETOOL_DownForHouseId_CLICK";
    public const string SAVESUCCESS = NAME + "savesuccess";

    public const string HOUSETOOL_StartDome_CLICK = "HOUSETOOL_StartDome_CLICK";
    public const string HOUSETOOL_DisconnectApplication_CLICK = "HOUSETOOL_DisconnectApplication_CLICK";
    public const string HOUSETOOL_CancelPresenterApplication_CLICK = "HOUSETOOL_CancelPresenterApplication_CLICK";
    public const string HOUSETOOL_View4DHouse_CLICK = "HOUSETOOL_View4DHouse_CLICK";

    /// <summary>
    /// Both arguments default to null and are handed unchanged to the Mediator base, which holds
    /// the view component that the view property reads back.
    /// </summary>
    public HouseToolMediator(string mediatorName = null, object viewComponent = null)
            : base(mediatorName, viewComponent) { }

    /// <summary>
    /// Uses an as cast, so it yields null when no component is attached or it is not a
    /// HouseToolPage; the load-success and view-enter branches would then throw
    /// NullReferenceException when calling into it.
    /// </summary>
    public new HouseToolPage view
    {
        get { return (ViewComponent as HouseToolPage); }
    }

    /// <summary>
    /// PureMVC delivers to HandleNotification only the names returned here, so a new constant needs
    /// adding both to this list and to a switch case before it has any effect; a new list is built
    /// on each call.
    /// </summary>
    public override IList<string> ListNotificationInterests()
    {
        return new List<string>
        {
             HOUSETOOL_BACKTEST_CLICK, HOUSETOOL_CAMERAROTATE_CLICK,
             HOUSETOOL_CAMERAINDOOR_CLICK, HOUSETOOL_CAMERAAERIALVIEW_CLICK,
              HOUSETOOL_CAMEROVERLOOKING_CLICK, HOUSETOOL_SHARINGPRESENTATION_CLICK, HOUSETOOL_PRESENTATION_CLICK,
              HOUSETOOL_PRESENTATIONOK_CLICK, HOUSETOOL_PRESENTATIONSTART_CLICK, HOUSETOOL_CENCEL_CLICK,
              HOUSETOOL_Receiveing_CLICK, HOUSETOOL_ReceiveCencel_CLICK, HOUSETOOL_screenshotSharing_CLICK,
              HOUSETOOL_screenshot_CLICK, HOUSETOOL_SendMessage1_CLICK, HOUSETOOL_SendMessage100_CLICK,
              HOUSETOOL_ReceiveDemonstration_CLICK, HOUSETOOL_Confirm_CLICK, HOUSETOOL_CancelPresenter_CLICK,
              HOUSETOOL_CancelRecipient_CLICK, HOUSETOOL_NetCameraData_CLICK,HouseTool_GetUrlOk_CLICK,
              HouseTool_SaveScreenshotSharingData_Click,HouseTool_screenshotSharingUI_CLICK,
              HouseTool_screenshotUI_CLICK, UIViewBase.EVENT_VIEW_ENTER,HOUSETOOL_DownForHouseId_CLICK,
              SAVESUCCESS,QCJsonLoader.HOUSELOAD_FAIL,QCJsonLoader.HOUSELOAD_SUCCESSFUL,HouseTool_QiOrMy_CLICK,
              HOUSETOOL_AddMyhome_CLICK,HOUSETOOL_Garrotix_CLICK,HOUSETOOL_OnOff_CLICK,HOUSETOOL_StartDome_CLICK,
              HOUSETOOL_DisconnectApplication_CLICK,HOUSETOOL_CancelPresenterApplication_CLICK,HOUSETOOL_View4DHouse_CLICK
        };
    }

    /// <summary>
    /// Routing goes by notification.Name alone, except for view entry, which also checks Type.
    /// </summary>
    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            //退回首页
            case HOUSETOOL_BACKTEST_CLICK:
                // The body is dropped and the original name travels as the notification type,
                // which is what the receiving command branches on.
                SendNotification(HouseToolCommand.NAME, null, HOUSETOOL_BACKTEST_CLICK);
                break;
            //漫游镜头
            case HOUSETOOL_CAMERAROTATE_CLICK:
                SendNotification(HouseToolCommand.NAME, null, HOUSETOOL_CAMERAROTATE_CLICK);
                break;
            //室内镜头
            case HOUSETOOL_CAMERAINDOOR_CLICK:
                SendNotification(HouseToolCommand.NAME, null, HOUSETOOL_CAMERAINDOOR_CLICK);
                break;
            //鸟瞰
            case HOUSETOOL_CAMERAAERIALVIEW_CLICK:
                SendNotification(HouseToolCommand.NAME, null, HOUSETOOL_CAMERAAERIALVIEW_CLICK);
                break;
            //俯视
            case HOUSETOOL_CAMEROVERLOOKING_CLICK:
                SendNotification(HouseToolCommand.NAME, null, HOUSETOOL_CAMEROVERLOOKING_CLICK);
                break;
            //分享演示
            case HOUSETOOL_SHARINGPRESENTATION_CLICK:
                SendNotification(HouseToolCommand.NAME, null, HOUSETOOL_SHARINGPRESENTATION_CLICK);
                break;
            //演示
            case HOUSETOOL_PRESENTATION_CLICK:
                SendNotification(HouseToolCommand.NAME, null, HOUSETOOL_PRESENTATION_CLICK);
                break;
            //演示确认
            case HOUSETOOL_PRESENTATIONOK_CLICK:
                SendNotification(HouseToolCommand.NAME, null, HOUSETOOL_PRESENTATIONOK_CLICK);
                break;
            //演示取消
            case HOUSETOOL_CENCEL_CLICK:
                // Unlike the camera and presentation cases before it, cancel forwards the incoming
                // body, so the command receives whatever data the sender attached.
                SendNotification(HouseToolCommand.NAME, notification.Body, HOUSETOOL_CENCEL_CLICK);
                break;
            //演示确定
            case HOUSETOOL_Confirm_CLICK:
                SendNotification(HouseToolCommand.NAME, null, HOUSETOOL_Confirm_CLICK);
                break;
            //截屏分享
            case HOUSETOOL_screenshotSharing_CLICK:
                // Both screenshot cases forward the body unchanged rather than null.
                SendNotification(HouseToolCommand.NAME, notification.Body, HOUSETOOL_screenshotSharing_CLICK);
                break;
            //截屏
            case HOUSETOOL_screenshot_CLICK:
                SendNotification(HouseToolCommand.NAME, notification.Body, HOUSETOOL_screenshot_CLICK);
                break;
            //接收收到连接
            case HOUSETOOL_Receiveing_CLICK:
                SendNotification(HouseToolCommand.NAME, null, HOUSETOOL_Receiveing_CLICK);
                break;
            //接收取消
            case HOUSETOOL_ReceiveCencel_CLICK:
                SendNotification(HouseToolCommand.NAME, null, HOUSETOOL_ReceiveCencel_CLICK);
                break;
            //发送一次心跳消息
            case HOUSETOOL_SendMessage1_CLICK:
                SendNotification(HouseToolCommand.NAME, null, HOUSETOOL_SendMessage1_CLICK);
                break;
            //开启发送100毫秒一次心跳消息
            case HOUSETOOL_SendMessage100_CLICK:
                SendNotification(HouseToolCommand.NAME, null, HOUSETOOL_SendMessage100_CLICK);
                break;
            //接收演示
            case HOUSETOOL_ReceiveDemonstration_CLICK:
                SendNotification(HouseToolCommand.NAME, null, HOUSETOOL_ReceiveDemonstration_CLICK);
                break;
            //演讲者取消演示
            case HOUSETOOL_CancelPresenter_CLICK:
                SendNotification(HouseToolCommand.NAME, null, HOUSETOOL_CancelPresenter_CLICK);
                break;
            //接收者取消演示
            case HOUSETOOL_CancelRecipient_CLICK:
                SendNotification(HouseToolCommand.NAME, notification.Body, HOUSETOOL_CancelRecipient_CLICK);
                break;
            //校正
            case HOUSETOOL_NetCameraData_CLICK:
                // The calibration, URL and screenshot-data cases from here down all pass the
                // incoming body straight through.
                SendNotification(HouseToolCommand.NAME, notification.Body, HOUSETOOL_NetCameraData_CLICK);
                break;
            //户型链接返回
            case HouseTool_GetUrlOk_CLICK:
                SendNotification(HouseToolCommand.NAME, notification.Body, HouseTool_GetUrlOk_CLICK);
                break;
            //截屏分享保存数据
            case HouseTool_SaveScreenshotSharingData_Click:
                SendNotification(HouseToolCommand.NAME, notification.Body, HouseTool_SaveScreenshotSharingData_Click);
                break;
            //显示截屏分享保存成功数量界面
            case HouseTool_screenshotSharingUI_CLICK:
                SendNotification(HouseToolCommand.NAME, notification.Body, HouseTool_screenshotSharingUI_CLICK);
                break;
            //开关截屏
            case HouseTool_screenshotUI_CLICK:
                SendNotification(HouseToolCommand.NAME, notification.Body, HouseTool_screenshotUI_CLICK);
                break;
            default:
                break;
        }

        // A second switch checked after the first; its names have no case above, so the first
        // switch falls through to default and does nothing for them.
        switch (notification.Name)
        {
            //返回连接地址
            case HOUSETOOL_DownForHouseId_CLICK:
                SendNotification(HouseToolCommand.NAME, notification.Body, HOUSETOOL_DownForHouseId_CLICK);
                break;
            //请求户型数据
            case QCJsonLoader.HOUSELOAD_FAIL:
                // Failure is relayed with a null body, so any detail in the incoming body does not
                // reach the command.
                SendNotification(HouseToolCommand.NAME, null, QCJsonLoader.HOUSELOAD_FAIL);
                break;
            case QCJsonLoader.HOUSELOAD_SUCCESSFUL:
                // Sends the prompt text as the body with no type, before the page begins loading.
                SendNotification(GlobalPromptMediator.NAME, "户型下载成功");
                // If the body is null, both JsonFolder and view.JsonFolder end up null; if it is
                // some other type, the as cast gives null but the direct cast on the next line
                // throws InvalidCastException.
                List<string> JsonFolder = notification.Body as List<string>;
                // Stored on the page before LoadHouse runs, so the page already holds the same
                // list it is asked to load.
                view.JsonFolder = (List<string>)notification.Body;

                view.LoadHouse(JsonFolder);
                // Checked only after loading: when the heartbeat status reads
                // DemonstrationRecipient, the page's temporaryPath is passed to OnNetCameraData
                // once the house is in place; any other status skips this step.
                if (HeartbeatMonitorPage.heartbeatStatus == HeartbeatStatus.DemonstrationRecipient)
                {
                    view.OnNetCameraData(view.temporaryPath);
                }
                break;
        }

        // Third switch; like the second, none of its names appear in the earlier switches.
        switch (notification.Name)
        {
            //接入全局指令
            case UIViewBase.EVENT_VIEW_ENTER:
                // The view-enter event is ignored unless its type equals this mediator's NAME;
                // Init runs before SetData so the page is set up before it receives the body.
                if (notification.Type == NAME)
                {
                    view.Init();
                    view.SetData(notification.Body);
                }
                break;
            //我家加入
            case  HOUSETOOL_AddMyhome_CLICK:
                // These home, toggle and start requests are each relayed with a null body.
                SendNotification(HouseToolCommand.NAME, null, HOUSETOOL_AddMyhome_CLICK);
                break;
            //其户型
            case HOUSETOOL_Garrotix_CLICK:
                SendNotification(HouseToolCommand.NAME, null, HOUSETOOL_Garrotix_CLICK);
                break;
            //开关
            case HOUSETOOL_OnOff_CLICK:
                SendNotification(HouseToolCommand.NAME, null, HOUSETOOL_OnOff_CLICK);
                break;
            //演示开始
            case HOUSETOOL_StartDome_CLICK:
                SendNotification(HouseToolCommand.NAME, null, HOUSETOOL_StartDome_CLICK);
                break;
            //开关切换住宅其他户型
            case HouseTool_QiOrMy_CLICK:
                // Relayed here with a null body, while the disconnect case below sends the same
                // type with the incoming body.
                SendNotification(HouseToolCommand.NAME, null, HouseTool_QiOrMy_CLICK);
                break;
            //断开连接
            case HOUSETOOL_DisconnectApplication_CLICK:
                // Disconnect relays two notifications in order, both with the incoming body: first
                // the QiOrMy type, then the disconnect type, so the command handles the QiOrMy
                // branch before the disconnect branch.
                SendNotification(HouseToolCommand.NAME, notification.Body, HouseTool_QiOrMy_CLICK);
                SendNotification(HouseToolCommand.NAME, notification.Body, HOUSETOOL_DisconnectApplication_CLICK);
                break;
            //申请取消
            case HOUSETOOL_CancelPresenterApplication_CLICK:
                // Forwards the body unchanged, as does the 4D house view case below.
                SendNotification(HouseToolCommand.NAME, notification.Body, HOUSETOOL_CancelPresenterApplication_CLICK);
                break;
            //VR打开A壳进行查看
            case HOUSETOOL_View4DHouse_CLICK:
                SendNotification(HouseToolCommand.NAME, notification.Body, HOUSETOOL_View4DHouse_CLICK);
                break;
        }
    }
}
