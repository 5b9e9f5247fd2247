/*
 * Handles requests from the friend-search popup and picks the action by notification type. It can
 * close the popup, run a keyword search through NewQiFriendProxy and send the matches back as
 * DATA_CHANGE, or accept a friend request by id. The mediator and both proxies are looked up from
 * the facade on first access and cached in the fields below. Execute does nothing if the mediator
 * or AppProxy is not registered.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class NewFriendSearchCommand : SimpleCommand {

    public new const string NAME = "NewFriendSearchCommand";
    NewFriendSearchMediator _mediator;
    AppProxy _proxy;
    NewQiFriendProxy _addqifriendsproxy;
    /**
     * 中介
     */
    public NewFriendSearchMediator mediator {
        get {
            if (_mediator == null) {
                _mediator = Facade.RetrieveMediator (NewFriendSearchMediator.NAME) as NewFriendSearchMediator;
            }
            return _mediator;
        }
    }

    public AppProxy proxy {
        get {
            if (_proxy == null) {
                _proxy = Facade.RetrieveProxy ("AppProxy") as AppProxy;
            }
            return _proxy;
        }
    }

    NewQiFriendProxy addqifriendsproxy {
        get {
            if (_addqifriendsproxy == null) {
                _addqifriendsproxy = Facade.RetrieveProxy (NewQiFriendProxy.NAME) as NewQiFriendProxy;
            }
            return _addqifriendsproxy;
        }
    }

    public override void Execute (INotification notification) {
        if (mediator == null) {
            return;
        }

        if (proxy == null) {
            return;
        }

        switch (notification.Type) {
            case NewFriendSearchMediator.CANCLE_CLICK:
                SendNotification ("ui_remove_view", "NewFriendSearch", "LayerPopup");
                break;

            case NewFriendSearchMediator.SEARCH_INPUT:
                // The body is the raw search text. The result list, which may be empty, becomes
                // the body of DATA_CHANGE, and the mediator passes it to its view's SetData.
                System.Collections.Generic.List<QiFriend> searchinfo = addqifriendsproxy.SearchQiFriend (notification.Body as string);
                SendNotification (NewFriendSearchMediator.DATA_CHANGE, searchinfo, NewFriendSearchMediator.NAME);
                break;

            case NewFriendSearchMediator.ACCECT_CLICK:
                SendReciveFriendVO vo = new SendReciveFriendVO ();
                // The body is the id as text, so Convert.ToInt64 throws on non-numeric text before
                // anything is sent.
                long id = System.Convert.ToInt64 (notification.Body as string);
                vo.status = 1;
                vo.id = id;
                proxy.Send_Recive (vo);
                // The same text is matched against tableID rather than id to find the local entry,
                // whose StateofAdd is changed in place; no refresh is sent from here.
                QiFriend qiFriend = addqifriendsproxy.GetQiFriend (notification.Body as string);
                qiFriend.StateofAdd = "1";
                break;
            case NewFriendSearchMediator.DATA_CHANGE:
                // Re-sends DATA_CHANGE with a null body, which the mediator forwards to its view's
                // SetData.
                SendNotification (NewFriendSearchMediator.DATA_CHANGE, null, NewFriendSearchMediator.NAME);
                break;
        }
    }
}
