/*
 * Mediator for the City page. It relays the close and jump clicks to CityCommand, using the click
 * name as the notification type, and shows the value passed in on entry.
 */
using UnityEngine;
using System.Collections;
using RALNOZA;
using RALNOZA.Core.Manager;
using PureMVC.Patterns;
using PureMVC.Interfaces;
using System.Collections.Generic;

/// <summary>
/// FileName: CityMediator.cs
/// </summary>
public class CityMediator : Mediator
{

    public new const string NAME = "CityMediator";
    public CityMediator(string mediatorName = null, object viewComponent = null) : base(mediatorName, viewComponent)
    {
    }

    public const string CITY_ONCLOSEBTN_CLICK = "city_onclosebtn_click";
    public const string CITY_ONJUMPBTN_CLICK = "city_onjumpbtn_click";
    public CityPage view { get { return this.ViewComponent as CityPage; } }

    public override IList<string> ListNotificationInterests()
    {
        return new List<string> { CITY_ONCLOSEBTN_CLICK, CITY_ONJUMPBTN_CLICK ,"view_enter_event"};
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case "view_enter_event":
                // Every mediator listing view_enter_event receives it, so this one acts only when
                // the type is its own name. A null body leaves the label as it was.
                if(notification.Type == NAME && notification.Body != null)
                {
                    view.ChangeResultTxt(notification.Body.ToString());
                }
                break;
            case CITY_ONCLOSEBTN_CLICK:
                SendNotification(CityCommand.NAME, null, CITY_ONCLOSEBTN_CLICK);
                break;
            case CITY_ONJUMPBTN_CLICK:
                SendNotification(CityCommand.NAME, null, CITY_ONJUMPBTN_CLICK);
                break;
        }
    }
}
