/*
 * Handles the IsSettingMyHomePop popup's buttons and fills in its title. NO removes the popup. OK
 * removes it and then sends HouseTypeCollectionCommand with body "1" and type OKSETTINGMYHOME. The
 * view_enter_event case copies the notification body into the page's Title.
 */
using UnityEngine;
using PureMVC.Interfaces;
using System.Collections.Generic;
using PureMVC.Patterns;
using UnityEngine.UI;

public class IsSettingMyHomePopMediator : Mediator
{
    public new const string NAME = "IsSettingMyHomePopMediator";
    public const string ISETTINGMYHOMEPOP_OKBTN_CLICK = "issettingmyhomepop_okbtn_click";
    public const string ISETTINGMYHOMEPOP_NOBTN_CLICK = "issettingmyhomepop_nobtn_click";
    public IsSettingMyHomePopMediator(string mediatorName = null, object viewComponent = null) : base(mediatorName, viewComponent)
    {
    }
    public override IList<string> ListNotificationInterests()
    {
        return new List<string>
        {
            ISETTINGMYHOMEPOP_OKBTN_CLICK,
            ISETTINGMYHOMEPOP_NOBTN_CLICK,
            "view_enter_event"
        };
    }
    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case ISETTINGMYHOMEPOP_NOBTN_CLICK:
                SendNotification("ui_remove_view", IsSettingMyHomePopPage.NAME, "LayerPopup");
                break;
            case ISETTINGMYHOMEPOP_OKBTN_CLICK:
                SendNotification("ui_remove_view", IsSettingMyHomePopPage.NAME, "LayerPopup");
                SendNotification("HouseTypeCollectionCommand", "1", "OKSETTINGMYHOME");
                break;
            // PureMVC delivers view_enter_event to every registered mediator that lists it, so any
            // sender's non-null body goes through ToString; an int 3 becomes the title "3". A null
            // body leaves the title as it was.
            case "view_enter_event":
                if (notification.Body != null)
                {
                    this.view.Title.text = notification.Body.ToString();
                }
            break;
        }
    }
    public IsSettingMyHomePopPage view
    {
        get
        {
            return ViewComponent as IsSettingMyHomePopPage;
        }
    }
}
