/*
 * Connects the SelectQFourD page to its command. Each page notification is named NAME plus a
 * suffix. On receipt, the mediator first updates the view where needed, by clearing the search or
 * switching the tab highlight. It then sends a SelectQFourDCommand notification whose type is the
 * original name, passing the body on for selection, search, enter and view-enter. DATA_CHANGE goes
 * only to the view.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class SelectQFourDMediator : Mediator
{
    public new const string NAME = "SelectQFourDMediator";
    public const string BACK_CLICK = NAME + "back_click";
    public const string SEARCHDELETE_CLICK = NAME + "searchdelete_click";
    public const string ALL_CLICK = NAME + "all_click";
    public const string SENDOUT_CLICK = NAME + "sendout_clcik";
    public const string UNSEND_CLICK = NAME + "unsend_click";
    public const string SELECTQC_CLCIK = NAME + "selectqc_click";
    public const string SEARCH_CLICK = NAME + "search_click";
    public const string ENTER_CLICK = NAME + "enter_click";
    public const string UPDATEPAGE = NAME + "updatepage";
    public const string ENABLE_INIT = NAME + "enable_init";
    public const string DATA_CHANGE = NAME + "data_change";

    public SelectQFourDMediator(string mediatorName = null, object viewComponent = null) : base(mediatorName, viewComponent)
    {
    }

    /// <summary>
    /// The shared view_enter_event is listened to as well; its type tells which page is being
    /// entered.
    /// </summary>
    public override IList<string> ListNotificationInterests()
    {
        IList<string> list = new List<string>();
        list.Add(BACK_CLICK);
        list.Add(SEARCHDELETE_CLICK);
        list.Add(ALL_CLICK);
        list.Add(SENDOUT_CLICK);
        list.Add(UNSEND_CLICK);
        list.Add(SELECTQC_CLCIK);
        list.Add(SEARCH_CLICK);
        list.Add(ENTER_CLICK);
        list.Add(UPDATEPAGE);
        list.Add(ENABLE_INIT);
        list.Add("view_enter_event");
        list.Add(DATA_CHANGE);
        return list;
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case BACK_CLICK:
                SendNotification("SelectQFourDCommand", null, BACK_CLICK);
                break;
            case SEARCHDELETE_CLICK:
                // The view's list is cleared before the command is notified, so records that
                // arrive later fill an empty list rather than being added to the old one.
                view.EmptySearch();
                SendNotification("SelectQFourDCommand", null, SEARCHDELETE_CLICK);
                break;
            case ALL_CLICK:
                // ReshTab empties the list and moves the highlight before the command hears of the
                // new tab.
                view.ReshTab(ALL_CLICK);
                SendNotification("SelectQFourDCommand", null, ALL_CLICK);
                break;
            case SENDOUT_CLICK:
                view.ReshTab(SENDOUT_CLICK);
                SendNotification("SelectQFourDCommand", null, SENDOUT_CLICK);
                break;
            case UNSEND_CLICK:
                view.ReshTab(UNSEND_CLICK);
                SendNotification("SelectQFourDCommand", null, UNSEND_CLICK);
                break;
            case SELECTQC_CLCIK:
                SendNotification("SelectQFourDCommand", notification.Body, SELECTQC_CLCIK);
                break;
            case SEARCH_CLICK:
                SendNotification("SelectQFourDCommand", notification.Body, SEARCH_CLICK);
                break;
            // Entering resets the page to an empty search on the All tab before the command is
            // told to start over.
            case ENABLE_INIT:
                view.EmptySearch();
                view.ReshTab(ALL_CLICK);
                SendNotification("SelectQFourDCommand", null, ENABLE_INIT);
                break;
            case ENTER_CLICK:
                SendNotification("SelectQFourDCommand", notification.Body, ENTER_CLICK);
                break;
            case UPDATEPAGE:
                SendNotification("SelectQFourDCommand", null, UPDATEPAGE);
                break;
            case "view_enter_event":
                // The view is only initialised for events aimed at this mediator; the command
                // gets a non-null body only for those events too.
                if (notification.Type == NAME)
                {
                    view.Init(notification.Body);
                }
                if (notification.Type == NAME && notification.Body != null)
                {
                    SendNotification("SelectQFourDCommand", notification.Body, "view_enter_event");
                }
                break;
            case DATA_CHANGE:
                // A null body empties the list; anything else is read as a BackQFourDVO page of
                // records.
                view.SetData(notification.Body);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Null when the view component is not a SelectQFourDPage.
    /// </summary>
    public SelectQFourDPage view { get { return ViewComponent as SelectQFourDPage; } }
}
