/*
 * Routes the QFourD page's notifications in PureMVC. Each name the page dispatches is applied to
 * the QFourDPage view, forwarded to QFourDCommand with the original name as the notification type,
 * or both. Tab, search-clear and init notifications first reset the view and then ask the command
 * for data. Data coming back through DATA_CHANGE and DELETE_DATASUCCEES only updates the view.
 * Every name is the mediator NAME plus a suffix, which keeps the names apart from those of other
 * mediators.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using RALNOZA.Core.Manager;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class QFourDMediator : Mediator
{
    public new const string NAME = "QFourDMediator";
    public const string BACK_CLICK = NAME + "back_click";
    public const string SEARCHDELETE_CLICK = NAME + "searchdelete_click";
    public const string ALL_CLICK = NAME + "all_click";
    public const string SENDOUT_CLICK = NAME + "sendout_clcik";
    public const string UNSEND_CLICK = NAME + "unsend_click";
    public const string SELECTQC_CLCIK = NAME + "selectqc_click";
    public const string SEARCH_CLICK = NAME + "search_click";
    public const string UPDATEPAGE = NAME + "updatepage";
    public const string DELECT_CLICK = NAME + "delete_click";
    public const string DELETE_DATASUCCEES = NAME + "delete_datasuccees";
    public const string LONG_PRESS = NAME + "long_press";
    public const string MASK_CLCIK = NAME + "mask_click";
    public const string ENABLE_INIT = NAME + "enable_init";
    public const string DATA_CHANGE = NAME + "data_change";
    public QFourDMediator(string mediatorName = null, object viewComponent = null)
      : base(mediatorName, viewComponent)
    {

    }

    /// <summary>
    /// Only names listed here reach HandleNotification, so a new constant has to be added both here
    /// and to the switch.
    /// </summary>
    public override IList<string> ListNotificationInterests()
    {
        return new List<string>() {
        BACK_CLICK,
        SEARCHDELETE_CLICK,
        ALL_CLICK,
        SENDOUT_CLICK,
        UNSEND_CLICK,
        SELECTQC_CLCIK,
        SEARCH_CLICK,
        DELECT_CLICK,
        UPDATEPAGE,
        LONG_PRESS,
        MASK_CLCIK,
        DELETE_DATASUCCEES,
        UIViewBase.EVENT_VIEW_ENTER,
        ENABLE_INIT,
        DATA_CHANGE,
        };
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case BACK_CLICK:
                // The command switches on the notification type, so the original name goes in as
                // the type and the body carries any payload.
                SendNotification(QFourDCommand.NAME, null, BACK_CLICK);
                break;
            case SEARCHDELETE_CLICK:
                // The view drops its search state and records before the command reloads, so the
                // reply fills an empty list.
                view.EmptySearch();
                SendNotification(QFourDCommand.NAME, null, SEARCHDELETE_CLICK);
                break;
            case ALL_CLICK:
                view.ReshTab(ALL_CLICK);
                SendNotification(QFourDCommand.NAME, null, ALL_CLICK);
                break;
            case SENDOUT_CLICK:
                view.ReshTab(SENDOUT_CLICK);
                SendNotification(QFourDCommand.NAME, null, SENDOUT_CLICK);
                break;
            case UNSEND_CLICK:
                view.ReshTab(UNSEND_CLICK);
                SendNotification(QFourDCommand.NAME, null, UNSEND_CLICK);
                break;
            case SELECTQC_CLCIK:
                SendNotification(QFourDCommand.NAME, notification.Body, SELECTQC_CLCIK);
                break;
            case SEARCH_CLICK:
                SendNotification(QFourDCommand.NAME, notification.Body, SEARCH_CLICK);
                break;
            case MASK_CLCIK:
                // Mask and long-press notifications only change view state and never reach the
                // command.
                view.ReshMask();
                break;
            case DELECT_CLICK:
                SendNotification(QFourDCommand.NAME, notification.Body, DELECT_CLICK);
                break;
            case UPDATEPAGE:
                SendNotification(QFourDCommand.NAME, null, UPDATEPAGE);
                break;
            case LONG_PRESS:
                view.ReshDelete(notification.Body);
                break;
            case DELETE_DATASUCCEES:
                view.DeleteQFourD(notification.Body.ToString());
                break;
            // EVENT_VIEW_ENTER is shared by all pages, so the type tells which page was entered;
            // only this page's name triggers Init.
            case UIViewBase.EVENT_VIEW_ENTER:
                DebugConsole.Log(notification.Type);
                if (notification.Type == QFourDMediator.NAME)
                {
                    view.Init();
                }
                break;
            case ENABLE_INIT:
                // Clears the search, selects the All tab and empties the list before the command
                // requests the first page.
                view.EmptySearch();
                view.ReshTab(ALL_CLICK);
                view.SetData(null);
                SendNotification(QFourDCommand.NAME, null, ENABLE_INIT);
                break;
            case DATA_CHANGE:
                view.SetData(notification.Body);
                break;
        }
    }

    /// <summary>
    /// Casts the view component on each access and returns null when it is not a QFourDPage.
    /// </summary>
    public QFourDPage view
    {
        get
        {
            return (ViewComponent as QFourDPage);
        }
    }
}
