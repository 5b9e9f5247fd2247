/*
 * Links the search popup to AddFriendSearchCommand. Clear, typing, not-found and data-change
 * notifications act directly on the page. Cancel, search and add clicks are sent again as
 * "AddFriendSearchCommand" notifications, with the original name as the type and the body kept.
 * Typing only calls view.Search, which shows the text as a tappable row; nothing is sent on to the
 * command until that row is clicked.
 */
using System.Collections;
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;

public class AddFriendSearchMediator : Mediator {
    public new const string NAME = "AddFriendSearchMediator";
    public const string CLEAR_CLICK = NAME + "clear_click";
    public const string CANCLE_CLICK = NAME + "cancle_click";
    public const string SEARCH_INPUT = NAME + "search_input";
    public const string DATA_CHANGE = NAME + "data_change";
    public const string ADDFRIEND_CLICK = NAME + "addfriend_click";
    public const string SEARCH_CLICK = NAME + "search_click";
    public const string SEARCHRESULT = NAME + "searchresult";

    public AddFriendSearchMediator (string mediatorName = null, object viewComponent = null) : base (mediatorName, viewComponent) {
    }
    public override IList<string> ListNotificationInterests () {
        return new List<string> { CLEAR_CLICK, CANCLE_CLICK, SEARCH_INPUT, SEARCH_CLICK, SEARCHRESULT, ADDFRIEND_CLICK, DATA_CHANGE };
    }
    public override void HandleNotification (INotification notification) {
        switch (notification.Name) {
            case CLEAR_CLICK:
                view.ClearInput ();
                break;
            case CANCLE_CLICK:

                SendNotification ("AddFriendSearchCommand", null, CANCLE_CLICK);
                break;
            case SEARCH_INPUT:
                view.Search (notification.Body as string);
                break;
            case SEARCH_CLICK:
                SendNotification ("AddFriendSearchCommand", notification.Body, SEARCH_CLICK);
                break;
            case ADDFRIEND_CLICK:
                SendNotification ("AddFriendSearchCommand", notification.Body, ADDFRIEND_CLICK);
                break;
            case SEARCHRESULT:
                // Every SEARCHRESULT notification shows the same fixed "user does not exist" text
                // as the only row; its body is ignored.
                view.Result ("用户不存在");
                break;
            case DATA_CHANGE:
                // The body is expected to be a LocalSearchFriendVO, which the page casts and
                // lists.
                view.SetData (notification.Body);
                break;
        }
    }

    public AddFriendSearchPage view {
        get {
            return ViewComponent as AddFriendSearchPage;
        }
    }
}
