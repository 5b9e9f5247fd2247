/*
 * Sits between the friend-search popup and NewFriendSearchCommand. Events arrive as notifications
 * named by the constants below. Cancel, search input and accept are forwarded as a
 * "NewFriendSearchCommand" notification, with the original name as its type and the body
 * unchanged. Clear and DATA_CHANGE are handled locally on the view. Each constant starts with
 * NAME, so these names are distinct from those of the other mediators shown.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class NewFriendSearchMediator : Mediator {
    public new const string NAME = "NewFriendSearchMediator";

    public const string CLEAR_CLICK = NAME + "clear_click";

    public const string CANCLE_CLICK = NAME + "cancle_click";

    public const string SEARCH_INPUT = NAME + "search_input";

    public const string DATA_CHANGE = NAME + "data_change";

    /// <summary>
    /// Despite its value, this is the accept action; the command reads its body as the friend's id
    /// string.
    /// </summary>
    public const string ACCECT_CLICK = NAME + "qifriendimage";

    public NewFriendSearchMediator (string mediatorName = null, object viewComponent = null) : base (mediatorName, viewComponent) { }

    public override IList<string> ListNotificationInterests () {
        return new List<string> () {
            CLEAR_CLICK,
                CANCLE_CLICK,
                SEARCH_INPUT,
                ACCECT_CLICK,
                DATA_CHANGE
        };
    }

    public override void HandleNotification (INotification notification) {
        switch (notification.Name) {
            // Clearing the input stays inside the view and never reaches the command.
            case CLEAR_CLICK:
                view.ClearInput ();
                break;
            case CANCLE_CLICK:
                SendNotification ("NewFriendSearchCommand", null, NewFriendSearchMediator.CANCLE_CLICK);
                break;
            case SEARCH_INPUT:
                SendNotification ("NewFriendSearchCommand", notification.Body, NewFriendSearchMediator.SEARCH_INPUT);
                break;
            case ACCECT_CLICK:
                SendNotification ("NewFriendSearchCommand", notification.Body, NewFriendSearchMediator.ACCECT_CLICK);
                break;
            case DATA_CHANGE:
                view.SetData (notification.Body);
                break;
        }
    }

    public NewFriendSearchPage view {
        get {
            return ViewComponent as NewFriendSearchPage;
        }
    }
}
