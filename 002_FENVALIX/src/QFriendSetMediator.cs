/*
 * Links the friend-settings page to PureMVC notifications. Back, remarks and delete clicks go to
 * QFriendSetCommand, with the click constant as the notification type. The two toggle clicks call
 * the page directly and never reach the command. DATA_CHANGE passes its body to the page's
 * SetData. The page must be the view component for these calls to work.
 */
using RALNOZA.Core.Manager;
using System.Collections.Generic;
using PureMVC.Interfaces;
/// <summary>
/// 琦友设置界面
/// </summary>
public class QFriendSetMediator : PureMVC.Patterns.Mediator
{


    public new const string NAME = "QFriendSetMediator";
     
    /// <summary>
    /// 返回按钮被点击
    /// </summary>
    public const string BACK_CLICK = "QFriendSetMediatorback_click";
    /// <summary>
    /// 备注按钮被点击 
    /// </summary>
    public const string REMARKS_CLICK = "QFriendSetMediatorremarks_click";
    /// <summary>
    /// 接受添加按钮被点击
    /// </summary>
    public const string DROP_CLICK = "QFriendSetMediatordrop_click";
    /// <summary>
    /// 展示消息设置被点击
    /// </summary>
    public const string SHOWMESSAGE_CLICK = "QFriendSetMediatorshowmessage_click";
    /// <summary>
    /// 删除按钮被点击
    /// </summary>
    public const string DELETE_CLICK = "QFriendSetMediatordelete_click";
   
    /// <summary>
    /// 数据变化
    /// </summary>
    public const string DATA_CHANGE = "QFriendSetMediatordata_change";


    public QFriendSetMediator(string mediatorName = null, object viewComponent = null) : base(mediatorName, viewComponent)
    {

    }

    /// <summary>
    /// 当数据Proxy中的属性发生变化时，监听消息
    /// </summary>
    /// <returns></returns>
    public override IList<string> ListNotificationInterests()
    {

        // Each name listed here has a case in HandleNotification. A name left out of this list is
        // never delivered to this mediator.
        return new List<string>
        {
           BACK_CLICK,
           REMARKS_CLICK,
           DROP_CLICK,
           SHOWMESSAGE_CLICK,
           DELETE_CLICK,
           DATA_CHANGE
        };
        
    }


    /// <summary>
    /// 处理接受到的消息
    /// </summary>
    /// <param name="notification"></param>
    public override void HandleNotification(INotification notification)
    {
        // The switch is on notification.Name. The page's own messages carry this mediator's NAME
        // as their type, which is not checked here.
        switch (notification.Name)
        {
            case BACK_CLICK:
                SendNotification(QFriendSetCommand.NAME, null, BACK_CLICK);
                break;
            case REMARKS_CLICK:
                SendNotification(QFriendSetCommand.NAME, null, REMARKS_CLICK);
                break;
            case DROP_CLICK:
                // Toggles change only the page and backqfriend. Nothing reaches the server until a
                // back click leads QFriendSetCommand to call Send_QifriendSet.
                this.view.ChangeDrop();
                break;
            case SHOWMESSAGE_CLICK:
                this.view.ChangeShowMessage();
                break;
            case DELETE_CLICK:
                SendNotification(QFriendSetCommand.NAME, null, DELETE_CLICK);
                break;
            case DATA_CHANGE:
                // The body is expected to be a BackQiFriendDataVO, which QFriendSetCommand sends
                // from AppProxy.backqfriend.
                this.view.SetData(notification.Body);
                break;
        }
    }

    /// <summary>
    ///  获取视图对象
    /// </summary>
    public QFriendSetPage view
    {
        // Gives null when the view component is not a QFriendSetPage, and the toggle and SetData
        // calls above then throw.
        get { return this.ViewComponent as QFriendSetPage; }
    }
}
