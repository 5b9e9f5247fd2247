/*
 * Connects the friend profile page to PureMVC notifications. The page's clicks arrive as
 * notifications and are forwarded to "QFriendDataCommand", with the click constant as the type so
 * the command can tell them apart. DATA_CHANGE passes its body to the page's SetData. A
 * "view_enter_event" whose type is this mediator's NAME initialises the page and, when it has a
 * body, asks AppProxy for that user's data. The page must be the view component, or view returns
 * null.
 */
using RALNOZA.Core.Manager;
using System;
using System.Collections.Generic;
using PureMVC.Interfaces;
/// <summary>
/// 琦友资料界面的中介对象
/// </summary>
public class QFriendDataMediator : PureMVC.Patterns.Mediator
{


    public new const string NAME = "QFriendDataMediator";

    /// <summary>
    /// 返回按钮被点击
    /// </summary>
    public const string BACK_CLICK = "QFriendDataMediatorback_click";
    /// <summary>
    ///  琦友设置按钮被点击
    /// </summary>
    public const string QFRIENDSET_CLICK = "QFriendDataMediatorqfriendset_click";
    /// <summary>
    /// 发消息按钮被点击
    /// </summary>
    public const string SENDMESSAGE_CLICK = "QFriendDataMediatorsendmessage_click";

    public const string DEMOMODE_CLICK = "QFriendDataMediatordemomode_click";
    /// <summary>
    /// 数据变化
    /// </summary>
    public const string DATA_CHANGE = "QFriendDataMediatordata_change";


    public QFriendDataMediator(string mediatorName = null, object viewComponent = null) : base(mediatorName, viewComponent)
    {

    }

    /// <summary>
    /// 当数据Proxy中的属性发生变化时，监听消息
    /// </summary>
    /// <returns></returns>
    public override IList<string> ListNotificationInterests()
    {

        // Each name returned here has its own case in HandleNotification. "view_enter_event" is a
        // shared name, so that case also checks the type.
        return new List<string>
        {
           BACK_CLICK,
           QFRIENDSET_CLICK,
           SENDMESSAGE_CLICK,
           DEMOMODE_CLICK,
           DATA_CHANGE,
           "view_enter_event"
        };

    }


    /// <summary>
    /// 处理接受到的消息
    /// </summary>
    /// <param name="notification"></param>
    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case BACK_CLICK:
                SendNotification("QFriendDataCommand", null, BACK_CLICK);
                break;
            case QFRIENDSET_CLICK:
                SendNotification("QFriendDataCommand", null, QFRIENDSET_CLICK);
                break;
            case SENDMESSAGE_CLICK:
                SendNotification("QFriendDataCommand", null, SENDMESSAGE_CLICK);
                break;
            case DEMOMODE_CLICK:
                SendNotification("QFriendDataCommand", null, DEMOMODE_CLICK);
                break;
            case DATA_CHANGE:
                this.view.SetData(notification.Body);
                break;
            case "view_enter_event":
                // Every page's "view_enter_event" reaches this mediator, and only one whose type
                // equals NAME is handled here.
                if (notification.Type == NAME)
                {
                    view.Init();
                    if (notification.Body != null)
                    {
                        SendQFriendVO vo = new SendQFriendVO();
                        vo.type = "1";
                        // The body is turned into a string and parsed, so "10086" becomes
                        // buddyUserId 10086. A non-numeric body throws FormatException after Init
                        // has already run.
                        vo.buddyUserId = Convert.ToInt64(notification.Body.ToString());
                        AppProxy.instance.Send_Qifriend(vo);
                    }
                }
                break;

            default:
                break;

        }
    }

    /// <summary>
    /// 获取视图对象
    /// </summary>
    public QFriendDataPage view
    {
        // The cast gives null when the view component is missing or is not a QFriendDataPage, and
        // any call through view then throws NullReferenceException.
        get { return this.ViewComponent as QFriendDataPage; }
    }
}
