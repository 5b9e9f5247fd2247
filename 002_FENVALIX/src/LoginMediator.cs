/*
 * Turns login page events into LoginCommand notifications and shows data results on the page. Each
 * click name it listens for is sent again as "LoginCommand" with the click name as the type, and
 * LoginCommand switches on that type. The popup click also carries the body 1111. A
 * "data_change_event" whose type is "BackLoginVO" writes the text of its body into the page's
 * result field.
 */
using PureMVC.Patterns;
using System;
using System.Collections.Generic;
using RALNOZA.Core.Manager;
public class LoginMediator : Mediator
{
    public new const string NAME = "LoginMediator";

    public const string LOGIN_ONJUMPBTN_CLICK = "login_onjumpbtn_click";
    public const string LOGIN_ONBACKBTN_CLICK = "login_onbackbtn_click";
    public const string LOGIN_ONSENDBTN_CLICK = "login_onsendbtn_click";
    public const string LOGIN_ONPOPUPBTN_CLICK = "login_onpopupbtn_click";
    public const string LOGIN_PAY_CLICK = "login_pay_click";


    public LoginMediator(string mediatorName = null, object viewComponent = null)
        : base(mediatorName, viewComponent)
    {

    }

    public override IList<string> ListNotificationInterests()
    {
        return new List<string>
        {
            LOGIN_ONJUMPBTN_CLICK,
            LOGIN_ONBACKBTN_CLICK,
            LOGIN_ONSENDBTN_CLICK,
            LOGIN_ONPOPUPBTN_CLICK,
             "data_change_event",
            LOGIN_PAY_CLICK
        };
    }
    public override void HandleNotification(PureMVC.Interfaces.INotification notification)
    {
        switch (notification.Name)
        {
            case LOGIN_ONJUMPBTN_CLICK:
                SendNotification(LoginCommand.NAME, null, LOGIN_ONJUMPBTN_CLICK);
                break;
            case LOGIN_ONBACKBTN_CLICK:
                SendNotification(LoginCommand.NAME, null, LOGIN_ONBACKBTN_CLICK);
                break;
            case LOGIN_ONSENDBTN_CLICK:
                SendNotification(LoginCommand.NAME, null, LOGIN_ONSENDBTN_CLICK);
                break;
            case LOGIN_ONPOPUPBTN_CLICK:
                SendNotification(LoginCommand.NAME, 1111, LOGIN_ONPOPUPBTN_CLICK);
                break;
            case "data_change_event":
                // Other data_change_event types are ignored. Body must not be null here, because
                // ToString is called on it.
                if (notification.Type == "BackLoginVO")
                {
                    view.ChangeResultTxt(notification.Body.ToString());
                }
                break;
            case LOGIN_PAY_CLICK:
                SendNotification(LoginCommand.NAME, null, LOGIN_PAY_CLICK);
                break;
        }
    }

    /// <summary>
    /// Null when the view component is not a LoginPage.
    /// </summary>
    public LoginPage view
    {
        get { return ViewComponent as LoginPage; }
    }
}
