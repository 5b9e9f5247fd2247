/*
 * Connects the 4D message details page to its command. The mediator subscribes to the page's
 * button events, the view-enter event and the getById network reply. It re-sends each one under
 * QC4DMessageDetailsCommand.NAME, with the original event name as the notification type, and that
 * type is what the command's Execute switches on. The page logic lives in the command, and the
 * mediator touches the view only on entry. The proxy type in this file adds nothing to the base
 * Proxy besides its NAME constant.
 */
using System.Collections.Generic;
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class QC4DMessageDetailsProxy : Proxy {
    public new const string NAME = "QC4DMessageDetailsProxy";

    public QC4DMessageDetailsProxy(string NAME = "", object data = null) : base(NAME, data) { }
}

public class QC4DMessageDetailsMediator : Mediator {
    public new const string NAME = "QC4DMessageDetailsMediator";
    /// <summary>
    /// These values match the strings QC4DMessageDetailsPage dispatches from its button handlers,
    /// so a change on either side must be made on both.
    /// </summary>
    public const string QC4DMESSAGEDETAILS_QC4DMESSAGEBTN_CLICK = "qc4dmessagedetails_qc4dmessagebtn_click";
    public const string QC4DMESSAGEDETAILS_CLOSEBTN_CLICK = "qc4dmessagedetails_closebtn_click";
    public const string QC4DMESSAGEDETAILS_CLOSEBTN1_CLICK = "qc4dmessagedetails_closebtn1_click";
    public const string QC4DMESSAGEDETAILS_SEND4DBTN_CLICK = "qc4dmessagedetails_send4dbtn_click";
    public const string QC4DMESSAGEDETAILS_LOOK4DBTN_CLICK = "qc4dmessagedetails_look4dbtn_click";
    
    public QC4DMessageDetailsMediator(string mediatorName = null, object viewComponent = null) : base(mediatorName, viewComponent) {

    }
    /// <summary>
    /// Only names in this list reach HandleNotification, so a new event needs an entry here and a
    /// matching case below.
    /// </summary>
    public override IList<string> ListNotificationInterests() {
        return new List<string>() {
            QC4DMESSAGEDETAILS_QC4DMESSAGEBTN_CLICK,
            QC4DMESSAGEDETAILS_CLOSEBTN1_CLICK,
            QC4DMESSAGEDETAILS_CLOSEBTN_CLICK,
            QC4DMESSAGEDETAILS_LOOK4DBTN_CLICK,
            QC4DMESSAGEDETAILS_SEND4DBTN_CLICK,
            "net_successbuild/shareRecord/v1/msg/getById",
            "view_enter_event"
        };
    }

    public override void HandleNotification(INotification notification) {
        switch (notification.Name) {
            case QC4DMESSAGEDETAILS_QC4DMESSAGEBTN_CLICK:
                SendNotification(QC4DMessageDetailsCommand.NAME, null, QC4DMESSAGEDETAILS_QC4DMESSAGEBTN_CLICK);
                break;
            case QC4DMESSAGEDETAILS_CLOSEBTN1_CLICK:
                SendNotification(QC4DMessageDetailsCommand.NAME, null, QC4DMESSAGEDETAILS_CLOSEBTN1_CLICK);
                break;
            case QC4DMESSAGEDETAILS_CLOSEBTN_CLICK:
                SendNotification(QC4DMessageDetailsCommand.NAME, null, QC4DMESSAGEDETAILS_CLOSEBTN_CLICK);
                break;
            case QC4DMESSAGEDETAILS_LOOK4DBTN_CLICK:
                SendNotification(QC4DMessageDetailsCommand.NAME, null, QC4DMESSAGEDETAILS_LOOK4DBTN_CLICK);
                break;
            case QC4DMESSAGEDETAILS_SEND4DBTN_CLICK:
                SendNotification(QC4DMessageDetailsCommand.NAME, null, QC4DMESSAGEDETAILS_SEND4DBTN_CLICK);
                break;
            // Init runs first so the expanded panel is hidden on each entry. SetData must run
            // before the command sees the event, because the command reads the shareRecordId from
            // the data SetData stored on the page. With a null body nothing is loaded or
            // requested.
            case "view_enter_event":
                view.Init();
                if (notification.Body != null) {
                    view.SetData(notification.Body);
                    SendNotification(QC4DMessageDetailsCommand.NAME, notification.Body, "view_enter_event");
                }
                break;
            // The reply body is passed on unchanged, and the command casts it to
            // Back4DMessageDetailsVO.
            case "net_successbuild/shareRecord/v1/msg/getById":
                SendNotification(QC4DMessageDetailsCommand.NAME, notification.Body, "net_successbuild/shareRecord/v1/msg/getById");
                break;
        }
    }

    /// <summary>
    /// Null if the view component is not a QC4DMessageDetailsPage.
    /// </summary>
    public QC4DMessageDetailsPage view {
        get { return (ViewComponent as QC4DMessageDetailsPage); }
    }
}
