/*
 * Relays the home-setting page's events to MyHomeSettingCommand. It listens for the back click,
 * the find-hotel click and "view_enter_event". Each one is re-sent as a "MyHomeSettingCommand"
 * notification with a null body and the original event name as its type, and the command branches
 * on that type. The view property lets the command reach the page directly, for example to fill it
 * in when the view is entered.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;

/// <summary>
/// 个人信息表中我家设置中介类，处理消息
/// </summary>
public class MyHomeSettingMediator : Mediator
{
    /// <summary>
    /// 名称
    /// </summary>
    public new const string NAME = "MyHomeSettingMediator";

    /// <summary>
    /// 返回按钮点击
    /// </summary>
    public const string MYHOMESETTING_BACKBTN_CLICK = "myhomesetting_backbtn_click";

    /// <summary>
    /// 设置我家按钮点击
    /// </summary>
    public const string MYHOMESETTING_FINDHOTEL_CLICK = "myhomesetting_findhotel_click";

    /// <summary>
    /// 个人信息表中我家设置中介构造函数
    /// </summary>
    public MyHomeSettingMediator(string mediatorName = null, object viewComponent = null)
    : base(mediatorName, viewComponent) {}

    /// <summary>
    /// 列表通知兴趣
    /// </summary>
    public override IList<string> ListNotificationInterests()
    {
        // Each name here must also have a case in HandleNotification. A name left out of this list
        // is never delivered to the mediator.
        return new List<string>()
        {
            MYHOMESETTING_BACKBTN_CLICK,
            MYHOMESETTING_FINDHOTEL_CLICK,
            "view_enter_event"
        };
    }

    /// <summary>
    /// 处理通知
    /// </summary>
    public override void HandleNotification(INotification notification)
    {
        // Branches on Name here, while the command branches on the Type this method sets.
        switch (notification.Name)
        {
            case MYHOMESETTING_BACKBTN_CLICK:
                SendNotification("MyHomeSettingCommand", null, MYHOMESETTING_BACKBTN_CLICK);
                break;
            case "view_enter_event":
                SendNotification("MyHomeSettingCommand", null, "view_enter_event");
                break;
            case MYHOMESETTING_FINDHOTEL_CLICK:
                SendNotification("MyHomeSettingCommand", null, MYHOMESETTING_FINDHOTEL_CLICK);
                break;
        }
    }

    public MyHomeSettingPage view
    {
        get
        {
            // The "as" cast yields null when the view component is missing or is not a
            // MyHomeSettingPage.
            return ViewComponent as MyHomeSettingPage;
        }
    }
}
