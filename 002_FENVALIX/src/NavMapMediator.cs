/*
 * Listens for the map page's back and view-enter notifications and forwards each one to
 * NavMapCommand. It passes the original name as the notification type, so the command can switch
 * on it. The view property exposes the page so the command can measure it.
 */
using UnityEngine;
using System.Collections;
using PureMVC.Patterns;
using System.Collections.Generic;
using PureMVC.Interfaces;

/// <summary>
/// 地图Mediator
/// </summary>
public class NavMapMediator : Mediator
{
    public new const string NAME = "NavMapMediator";
    public const string NAVMAP_BACKBTN = "navmap_backbtn";
    public NavMapMediator(string mediatorName = null, object viewComponent = null) 
        : base(mediatorName, viewComponent)
    {
    }
    public override IList<string> ListNotificationInterests()
    {
        return new List<string>
        {
            NAVMAP_BACKBTN,
            "view_enter_event",
        };
    }
    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case NAVMAP_BACKBTN:
                // The command switches on Type rather than Name, so this third argument must match
                // the command's case labels.
                SendNotification(NavMapCommand.NAME, null, NAVMAP_BACKBTN);
                break;
            case "view_enter_event":
                SendNotification(NavMapCommand.NAME, notification.Body,"view_enter_event");
                break;
        }
    }
    public NavMapPage view
    {
        get
        {
            return (ViewComponent as NavMapPage);
        }
    }
}
