/*
 * Carries out the search popup's actions, chosen by notification.Type, which
 * AddressBookSearchMediator sets to one of its own constants. The mediator, AppProxy and
 * AddressBookFriendProxy are fetched from the Facade on first use and cached once they are found.
 * Execute does nothing when the mediator or AppProxy is not registered. Typed text goes to
 * SearchQiFriend, and the matches go back to the mediator as DATA_CHANGE. An add-friend click
 * opens CheckApplyPage for that friend and then closes the popup.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using RALNOZA.Core;
using System.Collections.Generic;

public class AddressBookSearchCommand : SimpleCommand
{
    public new const string NAME = "AddressBookSearchCommand";

    private AddressBookSearchMediator _mediator = null;
    public AddressBookSearchMediator mediator
    {
        get
        {
            // A null result is not cached, so the lookup runs again on the next access.
            if (_mediator == null)
            {
                _mediator = Facade.RetrieveMediator(AddressBookSearchMediator.NAME) as AddressBookSearchMediator;
            }
            return _mediator;
        }
    }

    private AppProxy _proxy = null;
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

    private AddressBookFriendProxy _qifriendsproxy = null;
    private AddressBookFriendProxy qifriendsproxy
    {
        get
        {
            if (_qifriendsproxy == null)
            {
                _qifriendsproxy = Facade.RetrieveProxy(AddressBookFriendProxy.NAME) as AddressBookFriendProxy;
            }
            return _qifriendsproxy;
        }
    }

    public override void Execute(INotification notification)
    {
        if (mediator == null)
        {
            return;
        }

        if (proxy == null)
        {
            return;
        }

        switch (notification.Type)
        {
            case AddressBookSearchMediator.CANCLE_CLICK:
                SendNotification("ui_remove_view", AddressBookSearchPage.NAME, "LayerPopup");

                break;
            case AddressBookSearchMediator.SEARCH_INPUT:
                // The body is the current input text; `as string` turns any non-string body into
                // null.
                List<QiFriend> searchlist = qifriendsproxy.SearchQiFriend(notification.Body as string);
                SendNotification(AddressBookSearchMediator.DATA_CHANGE, searchlist, "AddressBookSearchMediator");
                break;
            case AddressBookSearchMediator.DATA_CHANGE:
                // Sending DATA_CHANGE with a null body makes the page clear its list and reload
                // the scroller.
                SendNotification(AddressBookSearchMediator.DATA_CHANGE, null, "AddressBookSearchMediator");
                break;
            case AddressBookSearchMediator.ADDFRIEND_CLICK:
                // The body is the friend id from the clicked row; the proxy looks up the userId
                // and appid that the apply page needs.
                SendAddFriendVO vo0 = qifriendsproxy.GetSearchFriendData(notification.Body.ToString());
                SendQRCodeResultVO vo = new SendQRCodeResultVO(vo0.userId, vo0.appid);
                SendNotification("ui_show_view_data", new UIViewVO(CheckApplyPage.NAME, "LayerUI", vo));
                // The apply page is shown first, and only then is the search popup removed.
                SendNotification("ui_remove_view", AddressBookSearchPage.NAME, "LayerPopup");
                break;
        }
    }
}
