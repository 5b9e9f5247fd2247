/*
 * Handles the delete-friend popup's actions by switching on the notification Type that
 * DeleteFriendMediator forwards. Cancel closes the popup. Confirm sends the delete request through
 * AppProxy, using the VO that DeleteFriendProxy built in an earlier DATA_CHANGE, so DATA_CHANGE
 * has to come before ENTER_CLICK. On DELETESUCCESS the command clears any recent-contact key that
 * holds the deleted uid, replaces the popup with the friends page, removes the friend from
 * AppProxy's list and pushes that list to QiFriendsCommand. The mediator and proxies are fetched
 * from the facade on first use and then cached.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using RALNOZA.Core.Manager.Resource;
/// <summary>
/// 删除好友
/// </summary>
public class DeleteFriendCommand : SimpleCommand
{
    public const string NAME = "DeleteFriendCommand";

    DeleteFriendMediator _mediator;
    AppProxy _proxy;
    DeleteFriendProxy _selfproxy;

    public DeleteFriendCommand()
    {

    }
    public override void Execute(INotification notification)
    {
        // The command does nothing unless the mediator and AppProxy are both registered with the
        // facade.
        if (mediator == null)
            return;
        if (proxy == null)
            return;

        // The notification name only routes to this command; the Type carries which action to run.
        string nTpey = notification.Type;
        switch (nTpey)
        {
            case DeleteFriendMediator.CANCLE_CLICK:
                SendNotification(UIMediator.UI_REMOVE_VIEW, DeleteFriendPage.NAME, UIType.LAYER_POPUP);

                break;
            case DeleteFriendMediator.ENTER_CLICK:
                // Uses the VO stored by the DATA_CHANGE case; removing the friend locally happens
                // later, in the DELETESUCCESS case.
                proxy.Send_DeleteQifriend(selfproxy.DeleteVo);
                break;

            case DeleteFriendMediator.DATA_CHANGE:
                selfproxy.InitData(notification.Body);
                break;

            case DeleteFriendMediator.DELETESUCCESS:


                // Each of the three recent-contact slots is checked on its own and deleted only if
                // it holds the removed uid. For example, if only slot 2 matches, slots 1 and 3
                // keep their values.
                if (PlayerPrefsManager.GetString("Nearestcontact1").Equals(proxy.backqfriend.buddyUid))
                {
                    PlayerPrefsManager.DeleteKey("Nearestcontact1");
                }

                if (PlayerPrefsManager.GetString("Nearestcontact2").Equals(proxy.backqfriend.buddyUid))
                {
                    PlayerPrefsManager.DeleteKey("Nearestcontact2");
                }
                if (PlayerPrefsManager.GetString("Nearestcontact3").Equals(proxy.backqfriend.buddyUid))
                {
                    PlayerPrefsManager.DeleteKey("Nearestcontact3");
                }
                SendNotification(UIMediator.UI_REMOVE_VIEW, DeleteFriendPage.NAME, UIType.LAYER_POPUP);
                SendNotification(UIMediator.UI_SHOW_VIEW, QiFriendsPage.NAME);
                // The friend is removed from the shared list before the list is sent, so
                // QiFriendsCommand receives it without that friend.
                proxy.backQiFriends.DeleteQiFriends(AppProxy.instance.backqfriend.buddyUid);
                SendNotification(QiFriendsCommand.NAME, AppProxy.instance.backQiFriends, QiFriendsMediator.DATA_CHANGE);
                break;
            default:
                break;
        }
    }

    //获取DeleteFriendMediator
    public DeleteFriendMediator mediator
    {
        get
        {
            // Looked up once and cached; a failed lookup leaves null, so it is retried on the next
            // access.
            if (_mediator == null)
            {
                _mediator = Facade.RetrieveMediator(DeleteFriendMediator.NAME) as DeleteFriendMediator;
            }
            return _mediator;
        }
    }
    //获取AppProxy
    public AppProxy proxy
    {
        get
        {
            if (_proxy == null)
            {
                _proxy = Facade.RetrieveProxy(AppProxy.NAME) as AppProxy;
            }
            return _proxy;
        }
    }

    //获取DeleteFriendProxy
    public DeleteFriendProxy selfproxy
    {
        get
        {
            if (_selfproxy == null)
            {
                _selfproxy = Facade.RetrieveProxy(DeleteFriendProxy.NAME) as DeleteFriendProxy;
            }
            return _selfproxy;
        }
    }
}
