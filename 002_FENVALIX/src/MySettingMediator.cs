/*
 * Relays the settings page's button events to MySettingCommand. Each click arrives as one of the
 * constants below, dispatched by MySettingPage. It is re-sent as a notification named
 * MySettingCommand with a null body and the click constant as its type, which is what the command
 * switches on. The network layer's successful logout response is relayed the same way, so all
 * settings behaviour lives in the command.
 */
using RALNOZA.Core.Manager;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using PureMVC.Patterns;
using PureMVC.Interfaces;
using UnityEngine.UI;

public class MySettingMediator : PureMVC.Patterns.Mediator
{
    // Cannonical name of the Mediator
    public const string NAME = "MySettingMediator";

    /// <summary> 返回上一页 </summary>
    public const string MYSETTING_BACKBTN_CLICK = "mysetting_backbtn_click";

    /// <summary> 个人设置 </summary>
    public const string MYSETTING_USERSETTING_CLICK = "mysetting_usersetting_click";

    /// <summary> 我的家设置 </summary>
    public const string MYSETTING_MYHOMESETTING_CLICK = "mysetting_myhomesetting_click";

    /// <summary> 系统设置 </summary>
    public const string MYSETTING_SYSTEMSETTING_CLICK = "mysetting_systemsetting_click";

    /// <summary> 隐私设置 </summary>
    public const string MYSETTING_PRIVACYSETTING_CLICK = "mysetting_privacysetting_click";

    /// <summary> 通用设置 </summary>
    public const string MYSETTING_COMMONSETTING_CLICK = "mysetting_commonsetting_click";

    /// <summary> 关于 </summary>
    public const string MYSETTING_ABOUTBTN_CLICK = "mysetting_aboutbtn_click";
    /// <summary>
    /// The command matches this value in its own switch, so any change here must be made there as
    /// well.
    /// </summary>
    public const string MYSETTING_EXITBTN = "mysetting_exitbtn";

    /// <summary>
    /// Both arguments pass unchanged to the PureMVC base.
    /// </summary>
    public MySettingMediator(string mediatorName = null, object viewComponent = null) : base(mediatorName, viewComponent)
    {
    }
    public override IList<string> ListNotificationInterests()
    {
        // PureMVC delivers only these names. The last is the network success notification for the
        // logout call, and it is listened for here so the command can finish logging out.
        return new List<string>()
        {
            MYSETTING_ABOUTBTN_CLICK,
            MYSETTING_BACKBTN_CLICK,
            MYSETTING_COMMONSETTING_CLICK,
            MYSETTING_MYHOMESETTING_CLICK,
            MYSETTING_PRIVACYSETTING_CLICK,
            MYSETTING_SYSTEMSETTING_CLICK,
            MYSETTING_USERSETTING_CLICK,
            MYSETTING_EXITBTN,
            "net_api_succeeduser/logout/v1/user/out"
        };
    }

    public override void HandleNotification(INotification notification)
    {
        // No case passes the incoming body on. A click that needs to carry data would require
        // changing both this forwarding and the page's dispatch.
        switch (notification.Name)
        {
            case MYSETTING_ABOUTBTN_CLICK:
                this.SendNotification(MySettingCommand.NAME, null, MYSETTING_ABOUTBTN_CLICK);
                break;
            case MYSETTING_BACKBTN_CLICK:
                this.SendNotification(MySettingCommand.NAME, null, MYSETTING_BACKBTN_CLICK);
                break;
            case MYSETTING_COMMONSETTING_CLICK:
                this.SendNotification(MySettingCommand.NAME, null, MYSETTING_COMMONSETTING_CLICK);
                break;
            case MYSETTING_MYHOMESETTING_CLICK:
                this.SendNotification(MySettingCommand.NAME, null, MYSETTING_MYHOMESETTING_CLICK);
                break;
            case MYSETTING_PRIVACYSETTING_CLICK:
                this.SendNotification(MySettingCommand.NAME, null, MYSETTING_PRIVACYSETTING_CLICK);
                break;
            case MYSETTING_SYSTEMSETTING_CLICK:
                this.SendNotification(MySettingCommand.NAME, null, MYSETTING_SYSTEMSETTING_CLICK);
                break;
            case MYSETTING_USERSETTING_CLICK:
                this.SendNotification(MySettingCommand.NAME, null, MYSETTING_USERSETTING_CLICK);
                break;

            case MYSETTING_EXITBTN:
                this.SendNotification(MySettingCommand.NAME, null, MYSETTING_EXITBTN);
                break;
            case "net_api_succeeduser/logout/v1/user/out":
                this.SendNotification(MySettingCommand.NAME, null, "net_api_succeeduser/logout/v1/user/out");
                break;
        }
    }

    /// <summary>
    /// Cast on each access, so it is null unless the view component is a MySettingPage.
    /// </summary>
    public MySettingPage view { get { return ViewComponent as MySettingPage; } }
}
