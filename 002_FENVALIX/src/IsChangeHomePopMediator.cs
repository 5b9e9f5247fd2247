/*
 * Relays the IsChangeHomePop popup's two buttons to IsChangeHomePopCommand. The page dispatches
 * the two constants declared here, and HandleNotification re-sends each one under the command's
 * NAME with the constant as its type, which is what the command's switch matches. No other name is
 * listed, and view casts with as, giving null for any other component type.
 */
using UnityEngine;
using PureMVC.Interfaces;
using System.Collections.Generic;
using PureMVC.Patterns;
using UnityEngine.UI;

public class IsChangeHomePopMediator : Mediator
{
    public new const string NAME = "IsChangeHomePopMediator";
    public const string ISCHANGEHOMEPOPOKBTN_CLICK_EVENT = "ischangehomepopokbtn_click_event";
    public const string ISCHANGEHOMEPOPNOBTN_CLICK_EVENT = "ischangehomepopnobtn_click_event";
    public IsChangeHomePopMediator(string mediatorName = null, object viewComponent = null) : base(mediatorName, viewComponent)
    {
    }
    public override IList<string> ListNotificationInterests()
    {
        return new List<string>
        {
            ISCHANGEHOMEPOPOKBTN_CLICK_EVENT,
            ISCHANGEHOMEPOPNOBTN_CLICK_EVENT
        };
    }
    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case ISCHANGEHOMEPOPOKBTN_CLICK_EVENT:
                SendNotification(IsChangeHomePopCommand.NAME, null, ISCHANGEHOMEPOPOKBTN_CLICK_EVENT);
                break;
            case ISCHANGEHOMEPOPNOBTN_CLICK_EVENT:
                SendNotification(IsChangeHomePopCommand.NAME, null, ISCHANGEHOMEPOPNOBTN_CLICK_EVENT);
                break;
        }
    }
    public IsChangeHomePopPage view
    {
        get
        {
            return ViewComponent as IsChangeHomePopPage;
        }
    }
}
