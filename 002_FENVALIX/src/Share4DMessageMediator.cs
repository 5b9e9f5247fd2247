/*
 * Connects the 4D share page to Share4DMessageCommand. Each button notification, and the
 * BACKADDFRIEND and BACK4DMESSAGE notifications, is forwarded to the command with the original
 * name as Type, and the latter two keep their body. On view enter with a 4D item as body, both
 * lists on the page are emptied before the command builds a new draft from that item.
 */
using System.Collections.Generic;

using PureMVC.Interfaces;
using PureMVC.Patterns;

/// <summary> 
/// 分享4D包的中介 
/// </summary> 
public class Share4DMessageMediator : Mediator
{
    public new const string NAME = "Share4DMessageMediator";

    /// <summary> 
    /// 分享4D包返回按键点击通知 
    /// </summary>
    public const string SHARE4DMESSAGE_BACKBTN_CLICK = "share4dmessage_backbtn_click";
    /// <summary> 
    /// 分享4D包的发送按键点击通知 
    /// </summary>
    public const string SHARE4DMESSAGE_SENDBTN_CLICK = "share4dmessage_sendbtn_click";
    /// <summary> 
    /// 分享4D包的添加好友按键点击通知 
    /// </summary>
    public const string SHARE4DMESSAGE_ADDFRIENDBTN_CLICK = "share4dmessage_addfriendbtn_click";

    /// <summary>
    /// These two carry a body, a User or a list of FourDCollectionData, that the command casts; the
    /// other button names carry none.
    /// </summary>
    public const string SHARE4DMESSAGE_BACKADDFRIENDBTN_CLICK = "share4dmessage_backaddfriendbtn_click";
    public const string SHARE4DMESSAGE_ADD4DMESSAGEBTN_CLICK = "share4dmessage_add4dmessagebtn_click";
    public const string SHARE4DMESSAGE_BACK4DMESSAGEBTN_CLICK = "share4dmessage_back4dmessagebtn_click";

    /// <summary> 
    /// constructor（构造函数） 
    /// </summary> 
    /// <param name="mediatorName">中介名称</param>
    /// <param name="viewComponent">界面实例</param>
    public Share4DMessageMediator(string mediatorName = null, System.Object viewComponent = null) : base(mediatorName, viewComponent)
    {

    }

    /// <summary> 
    /// 获取关心的消息通知 
    /// </summary> 
    /// <returns>通知对象列表</returns>
    public override IList<string> ListNotificationInterests()
    {
        List<string> notificationList = new List<string>() {
             SHARE4DMESSAGE_BACKBTN_CLICK,
             SHARE4DMESSAGE_SENDBTN_CLICK,
             SHARE4DMESSAGE_ADDFRIENDBTN_CLICK,
             SHARE4DMESSAGE_ADD4DMESSAGEBTN_CLICK,
             SHARE4DMESSAGE_BACKADDFRIENDBTN_CLICK,
             SHARE4DMESSAGE_BACK4DMESSAGEBTN_CLICK,
             UIViewBase.EVENT_VIEW_ENTER
        };
        return notificationList;
    }

    /// <summary> 
    /// 处理消息通知 
    /// </summary> 
    /// <param name="notification">通知对象</param>
    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case SHARE4DMESSAGE_BACKBTN_CLICK:
                {
                    _isInitRequst = true;
                    SendNotification(Share4DMessageCommand.NAME, null, SHARE4DMESSAGE_BACKBTN_CLICK);
                    break;
                }
            case SHARE4DMESSAGE_SENDBTN_CLICK:
                {
                    SendNotification(Share4DMessageCommand.NAME, null, SHARE4DMESSAGE_SENDBTN_CLICK);
                    break;
                }
            case SHARE4DMESSAGE_ADDFRIENDBTN_CLICK:
                {
                    SendNotification(Share4DMessageCommand.NAME, null, SHARE4DMESSAGE_ADDFRIENDBTN_CLICK);
                    break;
                }
            case UIViewBase.EVENT_VIEW_ENTER:
                {
                    // Runs only when this page is the one entered and a 4D item was passed;
                    // without a body the page keeps its previous lists and no draft is started.
                    if (notification.Type == NAME)
                    {
                        if (notification.Body != null)
                        {
                            // Both lists are set to zero items and redrawn so nothing from an
                            // earlier share shows while the new draft is built.
                            view.ScrollView.SetListItemCount(0, true);
                            view.ScrollView.RefreshAllShownItem();
                            view.FriendScroll.SetListItemCount(0, true);
                            view.FriendScroll.RefreshAllShownItem();
                            // The body, a FourDCollectionData, becomes the single 4D item of the
                            // new draft.
                            SendNotification(Share4DMessageCommand.NAME, notification.Body, UIViewBase.EVENT_VIEW_ENTER);
                        }

                    }
                    break;
                }
            case SHARE4DMESSAGE_BACKADDFRIENDBTN_CLICK:
                {
                    // The body is passed unchanged; the command casts it to User.
                    SendNotification(Share4DMessageCommand.NAME, notification.Body, SHARE4DMESSAGE_BACKADDFRIENDBTN_CLICK);
                    break;
                }
            case SHARE4DMESSAGE_BACK4DMESSAGEBTN_CLICK:
                {
                    // The body is passed unchanged; the command casts it to a List of
                    // FourDCollectionData and replaces the draft's 4D items with it.
                    SendNotification(Share4DMessageCommand.NAME, notification.Body, SHARE4DMESSAGE_BACK4DMESSAGEBTN_CLICK);
                    break;
                }
            case SHARE4DMESSAGE_ADD4DMESSAGEBTN_CLICK:
                {
                    SendNotification(Share4DMessageCommand.NAME, null, SHARE4DMESSAGE_ADD4DMESSAGEBTN_CLICK);
                    break;
                }
        }
    }

    /// <summary> 
    /// Share4DMessage页面的界面的封装
    /// </summary>
    public Share4DMessagePage view
    {
        get
        {
            // Null when the view component is not a Share4DMessagePage; the view-enter branch
            // assumes it is set.
            return ViewComponent as Share4DMessagePage;
        }
    }

    private static bool _isInitRequst = true;
}
