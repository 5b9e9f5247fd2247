using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;

/// <summary>
/// Relays the QC4D details page's clicks and the details reply to QC4DDetailsCommand, passing the
/// original notification name as the Type it switches on.
/// </summary>
public class QC4DDetailsMediator : Mediator {
    public new const string NAME = "QC4DDetailsMediator";
    /// <summary>
    /// These string values must match the ones the page dispatches.
    /// </summary>
    public const string QC4DDETAILS_QC4DBTN_CLICK = "qc4ddetails_qc4dbtn_click";
    public const string QC4DDETAILS_CLOSEBTN_CLICK = "qc4ddetails_closebtn_click";
    public const string QC4DDETAILS_CLOSEBTN1_CLICK = "qc4ddetails_closebtn1_click";
    public const string QC4DDETAILS_SEND2DBTN_CLICK = "qc4ddetails_send2dbtn_click";
    public const string QC4DDETAILS_SEND4DBTN_CLICK = "qc4ddetails_send4dbtn_click";
    public const string QC4DDETAILS_LOOK4DBTN_CLICK = "qc4ddetails_look4dbtn_click";

    public QC4DDetailsMediator(string mediatorName = null, object viewComponent = null) : base(mediatorName, viewComponent) {

    }

    public override IList<string> ListNotificationInterests() {
        return new List<string>() {
            QC4DDETAILS_QC4DBTN_CLICK,
            QC4DDETAILS_CLOSEBTN_CLICK,
            QC4DDETAILS_CLOSEBTN1_CLICK,
            QC4DDETAILS_SEND2DBTN_CLICK,
            QC4DDETAILS_SEND4DBTN_CLICK,
            QC4DDETAILS_LOOK4DBTN_CLICK,
            "view_enter_event"
        };
    }

    public override void HandleNotification(INotification notification) {
        switch (notification.Name) {
            case QC4DDETAILS_QC4DBTN_CLICK:
            case QC4DDETAILS_CLOSEBTN_CLICK:
            case QC4DDETAILS_CLOSEBTN1_CLICK:
            case QC4DDETAILS_SEND2DBTN_CLICK:
            case QC4DDETAILS_SEND4DBTN_CLICK:
            case QC4DDETAILS_LOOK4DBTN_CLICK:
                SendNotification(QC4DDetailsCommand.NAME, null, notification.Name);
                break;
            // Init runs before SetData so the panel is collapsed; with a null body no details are
            // requested.
            case "view_enter_event":
                if (notification.Type == NAME) {
                    view.Init();
                    if (notification.Body != null) {
                        view.SetData(notification.Body);
                        SendNotification(QC4DDetailsCommand.NAME, notification.Body, "view_enter_event");
                    }
                }
                break;
        }
    }

    public QC4DDetailsPage view {
        get { return (ViewComponent as QC4DDetailsPage); }
    }
}
