/*
 * Forwards the asset page's notifications to MyAssetsCommand and keeps the original notification
 * name as the Type, so the command can switch on it. Page-enter events and balance replies are
 * passed on only when their Type equals this mediator's NAME, which ties them to this page.
 * Bill-list replies, clicks and load-more requests pass through with their body unchanged.
 */
using UnityEngine;
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class MyAssetsMediator : Mediator
{
    /// <summary>
    /// This string is the registration name and also the Type filter in HandleNotification.
    /// MyAssetsCommand looks the mediator up by the same literal.
    /// </summary>
    public new const string NAME = "MyAssetsMediator";
    public const string MYASSETS_BACKBTN_CLICK = "myassets_backbtn_click";
    public const string MYASSETS_RECHARGEBTN_CLICK = "myassets_rechargebtn_click";
    public const string MYASSETS_DRAG_LOADMORE = "myassets_drag_loadmore";
    
    public MyAssetsMediator(string mediatorName = null, object viewComponent = null)
        : base(mediatorName, viewComponent) { }

    public override IList<string> ListNotificationInterests()
    {
        return new List<string> { MYASSETS_BACKBTN_CLICK, MYASSETS_RECHARGEBTN_CLICK, MYASSETS_DRAG_LOADMORE, "net_api_succeedasset/account/v1/balance/bill/list" , "view_enter_event" , "net_api_succeedasset/account/v1/balance/get"
        };
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case MYASSETS_BACKBTN_CLICK:
                SendNotification(MyAssetsCommand.NAME, null, MYASSETS_BACKBTN_CLICK);
                break;
            case MYASSETS_RECHARGEBTN_CLICK:
                SendNotification(MyAssetsCommand.NAME, null, MYASSETS_RECHARGEBTN_CLICK);
                break;
            case "view_enter_event":
                // view_enter_event reaches every mediator listening for it, and its Type names the
                // page being entered.
                if (notification.Type != NAME) { return; }//只有名字相同的才接收通知
                SendNotification(MyAssetsCommand.NAME, null, "view_enter_event");
                break;
            case "net_api_succeedasset/account/v1/balance/get":
                if (notification.Type == NAME)
                {
                    SendNotification(MyAssetsCommand.NAME, notification.Body, "net_api_succeedasset/account/v1/balance/get");
                }
                break;
            case "net_api_succeedasset/account/v1/balance/bill/list":
                SendNotification(MyAssetsCommand.NAME, notification.Body, "net_api_succeedasset/account/v1/balance/bill/list");
                break;
            case MYASSETS_DRAG_LOADMORE:
                SendNotification(MyAssetsCommand.NAME, notification.Body, MYASSETS_DRAG_LOADMORE);
                break;
        }
    }

    /// <summary>
    /// Null when the view component is not a MyAssetsPage.
    /// </summary>
    public MyAssetsPage view
    {
        get { return ViewComponent as MyAssetsPage; }
    }
}
