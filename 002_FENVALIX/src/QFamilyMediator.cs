/*
 * Connects the family message page to PureMVC notifications. Clicks from the page arrive as
 * notifications and are forwarded to QFamilyCommand with the action as the type, and data coming
 * back from the command is passed into the page. Entering the view triggers the data init and the
 * page's own Init.
 */
using System.Collections.Generic;
using EnhancedUI.EnhancedScroller;
using PureMVC.Patterns;
using PureMVC.Interfaces;
using UnityEngine;
using UnityEngine.UI;

public class QFamilyMediator
    : Mediator
{
    public const string NAME = "QFamilyMediator";

    public const string QMERCHANT_CLICK = "QFamilyMediatorqmerchant_click";
    public const string QHOME_CLICK = "QFamilyMediatorqhome_click";
    public const string QFRIEND_CLICK = "QFamilyMediatorqfriend_click";
    public const string FOURD_CLICK = "QFamilyMediatorfour_click";
    public const string TWOD_CLICK = "QFamilyMediatortwod_click";
    public const string QFAMILY_CLICK = "QFamilyMediatorqfamily_click";
    public const string UPDATEPAGE = "QFamilyMediatorupdatepage";
    public const string DATA_CHANGE = "QFamilyMediatordata_change";
    public const string ENABLE_INIT = "QFamilyMediatorenable_init";
    public const string DATA_INIT = "QFamilyMediatordata_init";

    public QFamilyMediator(string mediatorName = null, object viewComponent = null)
    : base(mediatorName, viewComponent)
    {

    }
    
    /// <summary>
    /// Only these names are delivered to HandleNotification. A new action constant must be added
    /// here as well as to the switch below.
    /// </summary>
    public override IList<string> ListNotificationInterests()
    {
        return new List<string>()
        {
            QMERCHANT_CLICK,
            QHOME_CLICK,
            QFRIEND_CLICK,
            FOURD_CLICK,
            TWOD_CLICK,
            QFAMILY_CLICK,
            UPDATEPAGE,
            "view_enter_event",
            DATA_CHANGE,
            ENABLE_INIT,
            DATA_INIT,
        };
    }
    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case QMERCHANT_CLICK:
                SendNotification(QFamilyCommand.NAME,null,QMERCHANT_CLICK);
                break;
            case QHOME_CLICK:
                SendNotification(QFamilyCommand.NAME, null, QHOME_CLICK);
                break;
            case QFRIEND_CLICK:
                SendNotification(QFamilyCommand.NAME, null, QFRIEND_CLICK);
                break;
            case FOURD_CLICK:
                SendNotification(QFamilyCommand.NAME, null, FOURD_CLICK);
                break;
            case TWOD_CLICK:
                SendNotification(QFamilyCommand.NAME, null, TWOD_CLICK);
                break;
            // QFAMILY_CLICK is received but nothing is done with it.
            case QFAMILY_CLICK:
                break;
            case UPDATEPAGE:
                SendNotification(QFamilyCommand.NAME,null,UPDATEPAGE);
                break;
            // The body is expected to be a BackFamilyMessageVO, whose records the page appends.
            case DATA_CHANGE:
                view.SetData(notification.Body);
                break;
            // Passing null makes the page clear its list first; the command then resets the paging
            // state to page 1.
            case ENABLE_INIT:
                view.SetData(null);
                SendNotification(QFamilyCommand.NAME, null, ENABLE_INIT);
                break;
            // Views share this event, so it is handled only when its type equals this mediator's
            // NAME. SendNotification runs synchronously, so the proxy state is built before the
            // page's Init sends its first request.
            case "view_enter_event":
                if(notification.Type == NAME)
                {
                    SendNotification(QFamilyCommand.NAME,null,DATA_INIT);
                    view.Init();
                }
                break;
        }

    }

    /// <summary>
    /// Null when no view component is set or when it is not a QFamilyPage.
    /// </summary>
    public QFamilyPage view
    {
        get { return ViewComponent as QFamilyPage; }
    }
}
