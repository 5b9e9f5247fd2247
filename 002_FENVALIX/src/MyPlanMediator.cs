/*
 * Connects the order list page to the rest of the app through PureMVC notifications. Actions that
 * MyPlanPage dispatches arrive under the constants below. They are re-sent as a notification named
 * MyPlanCommand, with the original action as its type. Replies such as DATA_CHANGE and
 * download-state changes go straight to the page. External house-loading events are translated
 * into this mediator's own DOWNFAIL, DOWNING and DOWNOVER types and sent the same way.
 */
using RALNOZA.Core.Manager;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using PureMVC.Patterns;
using PureMVC.Interfaces;
using UnityEngine.UI;
using System;
using EnhancedUI.EnhancedScroller;
using RALNOZA.Core;

public class MyPlanMediator : PureMVC.Patterns.Mediator
{
    // Cannonical name of the Mediator
    public const string NAME = "MyPlanMediator";

    /// <summary>
    /// 下载
    /// </summary>
    public const string DOWNLOAD = "MyPlanMediatordownload";

    /// <summary>
    /// 支付
    /// </summary>
    public const string PAY = "MyPlanMediatorpay";

    /// <summary>
    /// 上传
    /// </summary>
    public const string UPLOAD = "MyPlanMediatorupload";

    /// <summary>
    /// 返回
    /// </summary>
    public const string BACK = "MyPlanMediatorback";

    /// <summary>
    /// 滑动一页
    /// </summary>
    public const string UPDATEPAGE = "MyPlanMediatorupdatepage";

    /// <summary>
    /// 选择房子
    /// </summary>
    public const string SELECTHOUSE = "MyPlanMediatorselecthouse";

    /// <summary>
    /// 上传图片
    /// </summary>
    public const string UPLOADIMAGE = "MyPlanMediatoruploadimage";

    /// <summary>
    /// 上传成功
    /// </summary>
    public const string UPLOADSUCESS = "MyPlanMediatoruploadsucess";
    /// <summary>
    /// 支付成功
    /// </summary>
    public const string PAYMENTSUCCESS = "MyPlanMediatorpaymentsuccess";

    /// <summary>
    /// 下载中
    /// </summary>
    public const string DOWNING = "MyPlanMediatordowning";
    /// <summary>
    /// 下载完成
    /// </summary>
    public const string DOWNOVER = "MyPlanMediatordownover";

    /// <summary>
    /// 下载失败
    /// </summary>
    public const string DOWNFAIL = "MyPlanMediatordownfail";

    /// <summary>
    /// 下载成功
    /// </summary>
    public const string DOWNSUCCESS = "MyPlanMediatordownsuccess";

    /// <summary>
    /// 数据刷新
    /// </summary>
    public const string DATA_CHANGE = "MyPlanMediatordata_change";

    /// <summary>
    /// Both arguments pass unchanged to the PureMVC base. The view property only returns a page
    /// when the view component is a MyPlanPage.
    /// </summary>
    public MyPlanMediator(string mediatorName = null, object viewComponent = null) : base(mediatorName, viewComponent)
    {
    }
    public override IList<string> ListNotificationInterests()
    {
        // PureMVC delivers only the names in this list to HandleNotification, so a new action
        // needs both an entry here and a case there.
        return new List<string>()
        {
            DOWNLOAD,
            PAY,
            UPLOAD,
            BACK,
            SELECTHOUSE,
            DATA_CHANGE,
            UPDATEPAGE,
            UPLOADIMAGE,
            PAYMENTSUCCESS,
            DOWNFAIL,
            DOWNOVER,
            DOWNING,
            UPLOADSUCESS,
            "houseload_fail",
            "houseload_loading",
            "houseload_successful",
            "upload_finished_event",
            "view_enter_event"
        };
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            // The download failure, progress and completion cases, and UPLOADSUCESS further down,
            // take a MyPlan.HouseData body. They only redraw that order's cell through
            // ReshItemDownState.
            case DOWNFAIL:
                this.view.ReshItemDownState(notification.Body);
                break;
            case DOWNOVER:
                this.view.ReshItemDownState(notification.Body);
                break;
            case DOWNING:
                this.view.ReshItemDownState(notification.Body);
                break;
            // The external house-loading events are forwarded with a null body, so MyPlanCommand
            // learns which state was reached but not which order.
            case "houseload_fail":
                SendNotification("MyPlanCommand", null, DOWNFAIL);
                break;
            case "houseload_loading":
                SendNotification("MyPlanCommand", null, DOWNING);
                break;
            case "houseload_successful":
                SendNotification("MyPlanCommand", null, DOWNOVER);
                break;

            // User actions are relayed with their body kept, and the action name becomes the
            // notification type. For download, pay, upload and house selection, MyPlanPage
            // dispatches the clicked MyPlan.HouseData as the body.
            case DOWNLOAD:
                this.SendNotification("MyPlanCommand", notification.Body, DOWNLOAD);
                break;
            case PAY:
                this.SendNotification("MyPlanCommand", notification.Body, PAY);
                break;
            case UPLOAD:
                this.SendNotification("MyPlanCommand", notification.Body, UPLOAD);
                break;
            // Back carries no data, because the page has already emptied its list before
            // dispatching it.
            case BACK:
                this.SendNotification("MyPlanCommand", null, BACK);
                break;
            case SELECTHOUSE:
                this.SendNotification("MyPlanCommand", notification.Body, SELECTHOUSE);
                break;
            // DATA_CHANGE goes to the page rather than the command. A LocalMyPlanOrders body
            // appends a page of orders, and a null body empties the list.
            case DATA_CHANGE:
                this.view.SetData(notification.Body);
                break;

            // 滑动一页
            case UPDATEPAGE:
                SendNotification("MyPlanCommand", notification.Body, UPDATEPAGE);
                break;
            // 上传图片
            case UPLOADIMAGE:
                SendNotification("MyPlanCommand", notification.Body, UPLOADIMAGE);
                break;
            // 上传推送完成
            case "upload_finished_event":
                SendNotification("MyPlanCommand", notification.Body, "upload_finished_event");
                break;
            case MyPlanMediator.UPLOADSUCESS:
                this.view.ReshItemDownState(notification.Body);
                break;
            // The command hears about every view entry. Only an entry whose type equals NAME
            // reinitialises the page, which clears it and requests the first orders. The body, if
            // any, is passed as text to setBool, where only "false" has an effect.
            case "view_enter_event":
                SendNotification("MyPlanCommand", null, "view_enter_event");
                if (notification.Type == NAME)
                {
                    this.view.Init();
                    if (notification.Body != null)
                    {
                        this.view.setBool(notification.Body.ToString());
                    }
                }
                break;
        }
    }

    /// <summary>
    /// Cast on each access, so it is null unless the view component is a MyPlanPage.
    /// </summary>
    public MyPlanPage view { get { return ViewComponent as MyPlanPage; } }
}
