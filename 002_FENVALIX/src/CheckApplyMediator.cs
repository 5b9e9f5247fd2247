/*
 * Relays the friend-request page's cancel, send and input events, plus view_enter_event. Each is
 * re-sent as a notification named CheckApplyCommand, with the original event name as the type so
 * the command can switch on it. On view_enter_event the command first stores the entry data in the
 * proxy, and then the page is reset.
 */
using UnityEngine;
using System.Collections;
using RALNOZA;
using RALNOZA.Core.Manager;
using PureMVC.Patterns;
using PureMVC.Interfaces;
using System.Collections.Generic;

/// <summary>
/// FileName: CheckApplyMediator.cs
/// </summary>
public class CheckApplyMediator : Mediator
{

    public new const string NAME = "CheckApplyMediator";
    public CheckApplyMediator(string mediatorName = null, object viewComponent = null) : base(mediatorName, viewComponent)
    {
    }

    public const string CHECKAPPLY_CANCEL = "checkapply_cancel";
    public const string CHECKAPPLY_SEND = "checkapply_send";
    public const string CHECKAPPLY_INPUT = "checkapply_input";

    public CheckApplyPage view { get { return this.ViewComponent as CheckApplyPage; } }

    public override IList<string> ListNotificationInterests()
    {
        return new List<string> { CHECKAPPLY_CANCEL, CHECKAPPLY_SEND, CHECKAPPLY_INPUT, "view_enter_event" };
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case CHECKAPPLY_INPUT:
                // Body carries the current input text; send and cancel carry no body.
                SendNotification(CheckApplyCommand.NAME, notification.Body, CHECKAPPLY_INPUT);
                break;
            case CHECKAPPLY_SEND:
                SendNotification(CheckApplyCommand.NAME, null, CHECKAPPLY_SEND);
                break;
            case CHECKAPPLY_CANCEL:
                SendNotification(CheckApplyCommand.NAME, null, CHECKAPPLY_CANCEL);
                break;
            case "view_enter_event":
                // Sent before view.Init, so the proxy's request object exists before the page's
                // field is emptied.
                SendNotification(CheckApplyCommand.NAME, notification.Body, "view_enter_event");
                view.Init();
                break;
        }
    }
}
