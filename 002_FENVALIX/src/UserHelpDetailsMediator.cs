/*
 * Connects the help details page to the command layer. It forwards the page's back-click message
 * to UserHelpDetailsCommand with the click name as the type, and it passes the body of
 * view_enter_event to the page's SetData.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using RALNOZA.Core.Manager;
using System.Collections.Generic;
using UnityEngine;


public class UserHelpDetailsMediator : Mediator
{
    public const string NAME = "UserHelpDetailsMediator";
    public const string USERHELPDETAILS_BACKBTN_CLICK = "userhelpdetails_backbtn_click";

    public UserHelpDetailsMediator(string mediatorName = null, object viewComponent = null) : base(mediatorName, viewComponent) { }

    public override IList<string> ListNotificationInterests()
    {
        return new List<string>{
            USERHELPDETAILS_BACKBTN_CLICK,
            "view_enter_event"
        };
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case USERHELPDETAILS_BACKBTN_CLICK:
                SendNotification(UserHelpDetailsCommand.NAME, null, USERHELPDETAILS_BACKBTN_CLICK);
                break;
            case "view_enter_event":
                // The view component must be a UserHelpDetailsPage, because view is the result of
                // an as-cast and is used unchecked; its SetData expects a string body.
                view.SetData(notification.Body);
                break;
        }
    }
    public UserHelpDetailsPage view
    {
        get { return ViewComponent as UserHelpDetailsPage; }
    }
}
