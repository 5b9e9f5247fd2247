/*
 * Listens for the popup's close and jump messages and forwards each to UserInfoPopupCommand with a
 * null body and the message name as the type, so the command's switch sees the same constant the
 * page dispatched. The view property casts the view component to UserInfoPopupPage and yields null
 * for any other type.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using RALNOZA.Core.Manager;
using System.Collections.Generic;
using UnityEngine;


public class UserInfoPopupMediator : Mediator
{
    public const string NAME = "UserInfoPopupMediator";
    public const string USERINFO_ONCLOSEBTN_CLICK = "userinfo_onclosebtn_click";
    public const string USERINFO_ONJUMPBTN_CLICK = "userinfo_onjumpbtn_click";

    public UserInfoPopupMediator(string mediatorName = null, object viewComponent = null) : base(mediatorName, viewComponent) { }

    public override IList<string> ListNotificationInterests()
    {
        return new List<string>{
            USERINFO_ONCLOSEBTN_CLICK,
            USERINFO_ONJUMPBTN_CLICK
        };
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {

            case USERINFO_ONCLOSEBTN_CLICK:
                SendNotification(UserInfoPopupCommand.NAME, null, USERINFO_ONCLOSEBTN_CLICK);
                break;
            case USERINFO_ONJUMPBTN_CLICK:
                SendNotification(UserInfoPopupCommand.NAME, null, USERINFO_ONJUMPBTN_CLICK);
                break;

        }
    }
    public UserInfoPopupPage view
    {
        get { return ViewComponent as UserInfoPopupPage; }
    }
}
