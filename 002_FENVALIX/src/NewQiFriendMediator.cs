/*
 * Connects the new-friend-request page to NewQiFriendCommand. Button events from the page arrive
 * as notifications named by these constants. Every one except DATA_CHANGE is forwarded as a
 * "NewQiFriendCommand" notification, with the original name as its type. DATA_CHANGE instead hands
 * its body to the page's SetData, which expects an AddNewQiFriendsVO.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using RALNOZA.Core.Manager;
using UnityEngine;

public class NewQiFriendMediator : Mediator {
    public new const string NAME = "NewQiFriendMediator";

    public const string BACK_CLICK = NAME + "back_click";

    /// <summary>
    /// Carries the id string that a list item passes to the page's Accept_Click.
    /// </summary>
    public const string ACCEPT_CLICK = NAME + "qifriendimage_click";

    public const string SEARCH_CLICK = NAME + "search_click";

    public const string ALL_CLICK = NAME + "all_click";
    public const string QCHOME_CLICK = NAME + "qchome_click";

    public const string QFRIEND_CLICK = NAME + "qfriend_click";

    public const string PASSENGERFLOW_CLICK = NAME + "passengerflow_click";

    public const string DATA_CHANGE = NAME + "data_change";

    public NewQiFriendMediator (string mediatorName = null, object viewComponent = null) : base (mediatorName, viewComponent) { }

    public override IList<string> ListNotificationInterests () {
        return new List<string> () {
            BACK_CLICK,
                ACCEPT_CLICK,
                SEARCH_CLICK,
                ALL_CLICK,
                QCHOME_CLICK,
                QFRIEND_CLICK,
                PASSENGERFLOW_CLICK,
                DATA_CHANGE
        };
    }

    public override void HandleNotification (INotification notification) {
        switch (notification.Name) {
            case BACK_CLICK:
                SendNotification ("NewQiFriendCommand", null, NewQiFriendMediator.BACK_CLICK);
                break;
            case ACCEPT_CLICK:
                SendNotification ("NewQiFriendCommand", notification.Body, NewQiFriendMediator.ACCEPT_CLICK);
                break;
            case SEARCH_CLICK:
                SendNotification ("NewQiFriendCommand", null, NewQiFriendMediator.SEARCH_CLICK);
                break;
            // Each of the four tab clicks restyles the header through ReshTab first and only then
            // notifies the command. The constant itself is passed in, because ReshTab and
            // NewQiFriendProxy.ScreenQiFriend both switch on these same names.
            case ALL_CLICK:
                view.ReshTab (ALL_CLICK);
                SendNotification ("NewQiFriendCommand", null, NewQiFriendMediator.ALL_CLICK);
                break;
            case QCHOME_CLICK:
                view.ReshTab (QCHOME_CLICK);
                SendNotification ("NewQiFriendCommand", null, NewQiFriendMediator.QCHOME_CLICK);
                break;
            case QFRIEND_CLICK:
                view.ReshTab (QFRIEND_CLICK);
                SendNotification ("NewQiFriendCommand", null, NewQiFriendMediator.QFRIEND_CLICK);
                break;
            case PASSENGERFLOW_CLICK:
                view.ReshTab (PASSENGERFLOW_CLICK);
                SendNotification ("NewQiFriendCommand", null, NewQiFriendMediator.PASSENGERFLOW_CLICK);
                break;
            case DATA_CHANGE:
                view.SetData (notification.Body);
                break;
        }
    }

    /// <summary>
    /// The view component given to the constructor, cast to the page; null if it is some other
    /// type.
    /// </summary>
    public NewQiFriendPage view {
        get {
            return ViewComponent as NewQiFriendPage;
        }
    }
}
