/*
 * Relays the email password-reset page's events to EmailFixPasswordCommand. Three button clicks
 * dispatched by EmailFixPasswordPage and two network notifications each go back out as an
 * EmailFixPasswordCommand notification whose type is the original event name, so the command does
 * its work in a switch on that type. The only event handled here is view enter, which clears the
 * page through Init.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using RALNOZA.Core.Manager;


public class EmailFixPasswordMediator : Mediator
{
    public new const string NAME = "EmailFixPasswordMediator";

    public const string EmailFIXPASSWORD_ONBACNBTN_CLICK = "emailfixpassword_onbackbtn_click";
    public const string EmailFIXPASSWORD_ONGETCODEBTN_CLICK = "emailfixpassword_ongetcodebtn_click";
    public const string EmailFIXPASSWORD_ONCONFIRMPASSWORDBTN_CLICK = "emailfixpassword_onconfirmpasswordbtn_click";
    public EmailFixPasswordMediator(string mediatorName = null, object viewComponent = null) : base(mediatorName, viewComponent)
    {
    }

    /// <summary>
    /// Only names in this list reach HandleNotification; the two path-like names are network
    /// notifications, and the others are the page's own events.
    /// </summary>
    public override IList<string> ListNotificationInterests()
    {
        return new List<string> { EmailFIXPASSWORD_ONBACNBTN_CLICK
        , EmailFIXPASSWORD_ONGETCODEBTN_CLICK
        , EmailFIXPASSWORD_ONCONFIRMPASSWORDBTN_CLICK
        , "net_successuser/login/v1/email/pwd/found"
        , "user/register/v1/email/code/get"
        ,UIViewBase.EVENT_VIEW_ENTER};
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case EmailFIXPASSWORD_ONBACNBTN_CLICK:
                // Every forward sends a null body, including the two network results, so the
                // command receives only the event name in the notification type.
                SendNotification (EmailFixPasswordCommand.NAME, null, EmailFIXPASSWORD_ONBACNBTN_CLICK);
                break;
            case EmailFIXPASSWORD_ONCONFIRMPASSWORDBTN_CLICK:
                SendNotification(EmailFixPasswordCommand.NAME, null, EmailFIXPASSWORD_ONCONFIRMPASSWORDBTN_CLICK);
                break;
            case EmailFIXPASSWORD_ONGETCODEBTN_CLICK:
                SendNotification(EmailFixPasswordCommand.NAME, null, EmailFIXPASSWORD_ONGETCODEBTN_CLICK);
                break;
            case "user/register/v1/email/code/get":
                SendNotification(EmailFixPasswordCommand.NAME, null, "user/register/v1/email/code/get");
                break;
            case "net_successuser/login/v1/email/pwd/found":
                SendNotification(EmailFixPasswordCommand.NAME, null, "net_successuser/login/v1/email/pwd/found");
                break;
            // Unlike FindMainMediator, this case does not check the notification type, so any
            // view-enter notification clears this page's inputs.
            case UIViewBase.EVENT_VIEW_ENTER:
                view.Init();
                break;
        }
    }

    public EmailFixPasswordPage view
    {
        get { return ViewComponent as EmailFixPasswordPage; }
    }
}
