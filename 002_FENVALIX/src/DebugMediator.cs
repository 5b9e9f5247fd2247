/*
 * Routes two notifications to DebugPage. A view-enter event initialises the page, and the
 * clear-log event empties its text.
 */
using System;
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class DebugMediator : Mediator {
    public const string NAME = "DebugMediator";
    public const string CLEAR_LOG_EVENT = "clear_log_event";

    public DebugMediator(string mediatorName = null, object viewComponent = null) : base(mediatorName, viewComponent) {
    }

    public override IList<string> ListNotificationInterests() {
        var interests = new List<string>();
        interests.AddRange(new string[] {
            CLEAR_LOG_EVENT,
            "view_enter_event"
        });
        return interests;
    }

    public override void HandleNotification(INotification notification) {
        switch (notification.Name) {
            case "view_enter_event":
                // The view-enter Type names the page being entered. Only the value DebugMediator
                // triggers Init, and entries to other pages are ignored. The cast requires Type to
                // be a string.
                if ((string)notification.Type == NAME) {
                    view.Init();
                }
                break;
            case CLEAR_LOG_EVENT:
                view.ClearLog();
                break;
            default:
                break;
        }
    }

    public DebugPage view {
        get { return (ViewComponent as DebugPage); }
    }

}
