/*
 * Relays share-message page events to ShareMessageCommand. Each listed event is sent on under the
 * command's name, with the original event name put into the notification Type and any body passed
 * along. Only the view-entry event does work here first, resetting the view's dropdown and lists
 * before forwarding. The view property casts the view component to ShareMessagePage and gives null
 * if it is some other type.
 */
using System;
using System.Collections.Generic;
using PureMVC.Patterns;
using PureMVC.Interfaces;

public class ShareMessageMediator : Mediator
{
    public const string NAME = "ShareMessageMediator";
    public const string SHAREMESSAGE_BACKBTN_CLICK = "sharemessage_backbtn_click";
    public const string SHAREMESSAGE_SENDBTN_CLICK = "sharemessage_sendbtn_click";
    public const string SHAREMESSAGE_SHAREBTN_CLICK = "sharemessage_sharebtn_click";
    public const string SHAREMESSAGE_ADDFRIENDBTN_CLICK = "sharemessage_addfriendbtn_click";
    public const string SHAREMESSAGE_ADDQC4DBTN_CLICK = "sharemessage_addqc4dbtn_click";
    public const string SHAREMESSAGE_BACKADDFRIENDBTN_CLICK = "sharemessage_backaddfriendbtn_click";
    public const string SHAREMESSAGE_BACKQC4DBTN_CLICK = "sharemessage_backqc4dbtn_click";
    private static bool _isInitRequst = true;

    public ShareMessageMediator(string mediatorName = null, object viewComponent = null)
        : base(mediatorName, viewComponent)
    {
    }

    public ShareMessagePage view
    {
        get { return (ViewComponent as ShareMessagePage); }
    }

    /// <summary>
    /// Events not listed here never reach HandleNotification, so a new event needs an entry both
    /// here and in the switch below.
    /// </summary>
    public override IList<string> ListNotificationInterests()
    {
        return new List<string>
        {
            SHAREMESSAGE_BACKBTN_CLICK,
            SHAREMESSAGE_ADDFRIENDBTN_CLICK,
            SHAREMESSAGE_SENDBTN_CLICK,
            SHAREMESSAGE_SHAREBTN_CLICK,
            SHAREMESSAGE_ADDQC4DBTN_CLICK,
            SHAREMESSAGE_BACKADDFRIENDBTN_CLICK,
            SHAREMESSAGE_BACKQC4DBTN_CLICK,
            "view_enter_event"
        };
    }
    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case SHAREMESSAGE_BACKBTN_CLICK:
                _isInitRequst = true;
                // Plain click events are forwarded without a body.
                SendNotification(ShareMessageCommand.NAME, null, SHAREMESSAGE_BACKBTN_CLICK);
                break;
            case SHAREMESSAGE_ADDFRIENDBTN_CLICK:
                SendNotification(ShareMessageCommand.NAME, null, SHAREMESSAGE_ADDFRIENDBTN_CLICK);
                break;
            case SHAREMESSAGE_SENDBTN_CLICK:
                SendNotification(ShareMessageCommand.NAME, null, SHAREMESSAGE_SENDBTN_CLICK);
                break;
            case SHAREMESSAGE_SHAREBTN_CLICK:
                SendNotification(ShareMessageCommand.NAME, null, SHAREMESSAGE_SHAREBTN_CLICK);
                break;
            case "view_enter_event":
                // The shared view-entry event is handled only when its Type names this mediator;
                // entries for other pages are ignored.
                if (notification.Type == ShareMessageMediator.NAME)
                {
                    view.RefreshDropDown();
                    if (notification.Body != null)
                    {
                        // Both lists are emptied before the command refills them, and the event
                        // goes on only when an entered item is supplied.
                        view.ScrollView.SetListItemCount(0, true);
                        view.ScrollView.RefreshAllShownItem();
                        view.FriendScroll.SetListItemCount(0, true);
                        view.FriendScroll.RefreshAllShownItem();
                        SendNotification(ShareMessageCommand.NAME, notification.Body, "view_enter_event");
                    }
                }
                break;
            case SHAREMESSAGE_ADDQC4DBTN_CLICK:
                SendNotification(ShareMessageCommand.NAME, null, SHAREMESSAGE_ADDQC4DBTN_CLICK);
                break;
            case SHAREMESSAGE_BACKADDFRIENDBTN_CLICK:
                // These two events carry a picker's result in the body, a User or a list of
                // QFourData, which the command casts back.
                SendNotification(ShareMessageCommand.NAME, notification.Body, SHAREMESSAGE_BACKADDFRIENDBTN_CLICK);
                break;
            case SHAREMESSAGE_BACKQC4DBTN_CLICK:
                SendNotification(ShareMessageCommand.NAME, notification.Body, SHAREMESSAGE_BACKQC4DBTN_CLICK);
                break;
            default:
                break;
        }
    }
}
