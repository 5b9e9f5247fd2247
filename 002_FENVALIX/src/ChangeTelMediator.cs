/*
 * Bridges ChangeTelPage and ChangeTelCommand. It listens for the page's button and dropdown events
 * plus the shared view_enter_event, and re-sends each one as a notification named
 * ChangeTelCommand.NAME. That notification's Type is the original event name, and the body is
 * passed along where the event carries one. The view property casts the view component and yields
 * null when it is not a ChangeTelPage.
 */
using System.Collections;
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 绑定手机号输入手机页面Mediator
/// </summary>
public class ChangeTelMediator : Mediator {

    //注册ChangeTelMediator时指定的唯一标识名
    public new const string NAME = "ChangeTelMediator";

    //返回按钮事件
    public const string CHANGETEL_BACKBTN_CLICK = "changetel_backbtn_click";

    //下一步按钮事件
    public const string CHANGETEL_NEXTBTN_CLICK = "changetel_nextbtn_click";

    //关闭按钮事件
    public const string CHANGETEL_CLOSEBTN_CLICK = "changetel_closebtn_click";

    public const string CHANGETEL_DROPDOWN_TIPS = "changetel_dropdown_tips";

    public ChangeTelMediator(string mediatorName = null, object viewComponent = null)
        : base(mediatorName, viewComponent) {

    }

    public override IList<string> ListNotificationInterests()
    {
        // An event missing from this list never reaches HandleNotification, so any new page event
        // must be added both here and to the switch below.
        return new List<string>()
        {
            CHANGETEL_BACKBTN_CLICK,
            CHANGETEL_CLOSEBTN_CLICK,
            CHANGETEL_NEXTBTN_CLICK,
            CHANGETEL_DROPDOWN_TIPS,
            "view_enter_event"
        };
    }

    public override void HandleNotification(INotification notification) {
        switch (notification.Name) {
            case CHANGETEL_BACKBTN_CLICK:
                SendNotification(ChangeTelCommand.NAME, null, CHANGETEL_BACKBTN_CLICK);
                break;
            case CHANGETEL_CLOSEBTN_CLICK:
                SendNotification(ChangeTelCommand.NAME, null, CHANGETEL_CLOSEBTN_CLICK);
                break;
            case CHANGETEL_NEXTBTN_CLICK:
                SendNotification(ChangeTelCommand.NAME, null, CHANGETEL_NEXTBTN_CLICK);
                break;
            case "view_enter_event":
                // The typed number is cleared on every entry, before the old verification code is
                // handed on.
                view.TelInput.text = string.Empty;
                SendNotification(ChangeTelCommand.NAME, notification.Body, "view_enter_event");
                break;
            case CHANGETEL_DROPDOWN_TIPS:
                SendNotification(ChangeTelCommand.NAME, notification.Body, CHANGETEL_DROPDOWN_TIPS);
                break;
        }
    }
    public new ChangeTelPage view {
        get { return (ViewComponent as ChangeTelPage); }
    }
}
