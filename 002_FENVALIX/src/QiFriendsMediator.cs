/*
 * Connects the friends page to QiFriendsCommand and to the server. Page clicks are forwarded to
 * the command with the click name as the notification Type, and DATA_CHANGE bodies go straight
 * into the page through SetData. On entering, the page is initialised first, then the held list is
 * shown, and only then is the fresh list requested. The tab highlight is also set before the
 * command filters.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;

/// <summary>
/// 琦友界面的中介：页面点击转给 QiFriendsCommand（点击名作为通知类型），数据变化刷新页面
/// </summary>
public class QiFriendsMediator : Mediator
{
    public new const string NAME = "QiFriendsMediator";

    /// <summary>
    /// Each value is this mediator's name followed by the action. Whatever dispatches these
    /// notifications must send these exact strings.
    /// </summary>
    public const string ALL_CLICK = "QiFriendsMediatorall_click";
    public const string QFRIEND_CLICK = "QiFriendsMediatorqfriend_click";
    public const string PASSENGERFLOW_CLICK = "QiFriendsMediatorpassengerflow_click";
    public const string QHOME_CLICK = "QiFriendsMediatorqhome_click";
    public const string SEARCH_CLICK = "QiFriendsMediatorsearch_click";
    public const string ADDFRIEND_CLICK = "QiFriendsMediatoraddfriend_click";
    public const string ADDNEWFRIEND_CLICK = "QiFriendsMediatoraddnewfriend_click";
    public const string QIFRIENDIMAGE_CLICK = "QiFriendsMediatorqifriendimage_click";
    public const string QIFRIENDMESSAGE_CLICK = "QiFriendsMediatorqifriendmessage_click";
    public const string ROUNDANY_CLICK = "QiFriendsMediatorroundany_click";
    public const string DATA_CHANGE = "QiFriendsMediatordata_change";

    public QiFriendsMediator(string mediatorName = null, object viewComponent = null) : base(mediatorName, viewComponent)
    {
    }

    /// <summary>
    /// The four tab names double as the filter keys of QiFriendsProxy.ScreenQiFriend.
    /// </summary>
    public override IList<string> ListNotificationInterests()
    {
        return new List<string>()
        {
            ALL_CLICK,QFRIEND_CLICK,PASSENGERFLOW_CLICK,QHOME_CLICK,SEARCH_CLICK,ADDFRIEND_CLICK,ADDNEWFRIEND_CLICK,
            QIFRIENDIMAGE_CLICK,QIFRIENDMESSAGE_CLICK,ROUNDANY_CLICK,DATA_CHANGE,"view_enter_event"
        };
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case ALL_CLICK:
            case QFRIEND_CLICK:
            case PASSENGERFLOW_CLICK:
            case QHOME_CLICK:
                // The tab highlight is updated before the command filters the list.
                view.ReshTab(notification.Name);
                // The body is null here because the tab is identified by the Type alone.
                SendNotification(QiFriendsCommand.NAME, null, notification.Name);
                break;
            case SEARCH_CLICK:
            case ADDFRIEND_CLICK:
            case ADDNEWFRIEND_CLICK:
                SendNotification(QiFriendsCommand.NAME, null, notification.Name);
                break;
            case QIFRIENDIMAGE_CLICK:
            case QIFRIENDMESSAGE_CLICK:
            case ROUNDANY_CLICK:
                // The body carries the friend's id through to the command.
                SendNotification(QiFriendsCommand.NAME, notification.Body, notification.Name);
                break;
            // The body is handed to the page unchanged, so its shape must be whatever
            // QiFriendsPage.SetData expects.
            case DATA_CHANGE:
                view.SetData(notification.Body);
                break;
            // view_enter_event is heard by every mediator that lists it; the Type names the one
            // page being entered.
            case "view_enter_event":
                // On entering, the page shows the friends already held and asks the server for the
                // current list; its reply refreshes the page through QiFriendsCommand.
                if (notification.Type == NAME)
                {
                    view.Init();
                    // DATA_CHANGE travels here as the Type for QiFriendsCommand, not as a
                    // notification name.
                    SendNotification(QiFriendsCommand.NAME, null, DATA_CHANGE);
                    AppProxy.instance.Send_Qifriends();
                }
                break;
        }
    }

    /// <summary>
    /// Because of the as cast, this is null until a QiFriendsPage is the view component.
    /// </summary>
    public QiFriendsPage view
    {
        get { return ViewComponent as QiFriendsPage; }
    }
}
