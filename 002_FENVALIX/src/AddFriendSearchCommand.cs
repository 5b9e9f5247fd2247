/*
 * Carries out the search actions that AddFriendSearchMediator forwards, switching on the
 * notification type rather than its name. A search is refused with a prompt when the text equals
 * the user's own mobile number or uid; otherwise it goes to AppProxy.Send_Search. An add request
 * looks the chosen user up through AddFriendSearchProxy, opens the CheckApply view and then closes
 * the search popup. The SEARCHRESULT and DATA_CHANGE types are sent again under their own names,
 * so the mediator can update the page.
 */
using System;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;

public class AddFriendSearchCommand : SimpleCommand {
    public new const string NAME = "AddFriendSearchCommand";
    private AddFriendSearchMediator _mediator;
    private AppProxy _proxy;
    private AddFriendSearchProxy _selfproxy;
    public AddFriendSearchCommand () { }
    /// <summary>
    /// The mediator and the proxies are fetched from the facade on first use and cached for the
    /// rest of this command instance.
    /// </summary>
    public AddFriendSearchMediator mediator {
        get {
            if (_mediator == null) {
                _mediator = Facade.RetrieveMediator (AddFriendSearchMediator.NAME) as AddFriendSearchMediator;
            }
            return _mediator;
        }
    }
    public AppProxy proxy {
        get {
            if (_proxy == null) {
                _proxy = Facade.RetrieveProxy (AppProxy.NAME) as AppProxy;
            }
            return _proxy;
        }
    }
    public AddFriendSearchProxy selfproxy {
        get {
            DebugConsole.Log (_selfproxy == null);
            if (_selfproxy == null) {
                _selfproxy = Facade.RetrieveProxy (AddFriendSearchProxy.NAME) as AddFriendSearchProxy;
                DebugConsole.Log (_selfproxy.ProxyName);
            }
            return _selfproxy;
        }
    }

    public override void Execute (INotification notification) {
        // Nothing runs unless both the search mediator and the app proxy are registered.
        if (mediator == null) {
            return;
        }
        if (proxy == null) {
            return;
        }
        switch (notification.Type) {
            case AddFriendSearchMediator.ADDFRIEND_CLICK:
                SendAddFriendVO sendaddfriendvo = selfproxy.GetSearchFriendData (notification.Body.ToString ());
                // The user id and app id from the proxy become the body of the CheckApply view on
                // LayerUI; the search popup on LayerPopup is removed afterwards.
                SendQRCodeResultVO result = new SendQRCodeResultVO (sendaddfriendvo.userId, sendaddfriendvo.appid);
                SendNotification ("ui_show_view_data", new UIViewVO ("CheckApply", "LayerUI", result));
                SendNotification (UIMediator.UI_REMOVE_VIEW, AddFriendSearchPage.NAME, "LayerPopup");
                break;
            case AddFriendSearchMediator.CANCLE_CLICK:
                SendNotification (UIMediator.UI_REMOVE_VIEW, AddFriendSearchPage.NAME, "LayerPopup");
                break;
            case AddFriendSearchMediator.SEARCH_CLICK:
                SendSearchFriendVO sendsearchfriendvo = new SendSearchFriendVO ();
                sendsearchfriendvo.field = notification.Body as string;
                if (sendsearchfriendvo.field.Equals (proxy.getalluserinfoVO.mobile) || sendsearchfriendvo.field.Equals (proxy.getalluserinfoVO.uid)) {
                    SendNotification ("GlobalPromptMediator", "您不能添加自己为好友");

                } else {
                    proxy.Send_Search (sendsearchfriendvo);

                }

                break;
            case AddFriendSearchMediator.SEARCHRESULT:
                SendNotification (AddFriendSearchMediator.SEARCHRESULT, null, AddFriendSearchMediator.NAME);
                break;
            case AddFriendSearchMediator.DATA_CHANGE:
                SendNotification (AddFriendSearchMediator.DATA_CHANGE, notification.Body, AddFriendSearchMediator.NAME);
                break;
        }
    }
}
