/*
 * Passes city-page events on to "SelectCityCommand", using the event name as the notification
 * type. It fills the page's city label itself when "view_enter_event" arrives. Back and
 * start-location carry no body, while a selection carries the chosen City.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using System.Collections.Generic;

/// <summary>
/// 切换城市
/// </summary>
public class SelectCityMediator : Mediator
{
    public new const string NAME = "SelectCityMediator";
    public const string SELECTCITY_CLICK_BACKBTN = "selectcity_click_backbtn";
    public const string SELECTCITY_START_LOCATION = "selectcity_start_location";
    public const string SELECTCITY_CLICK_SELECTED = "selectcity_click_seleted";

    public SelectCityMediator(string mediatorName = null, object viewComponent = null) : base(mediatorName, viewComponent) { }

    public SelectCityPage view
    {
        get { return ViewComponent as SelectCityPage; }
    }

    /// <summary>
    /// "view_enter_event" is a shared page-entry event and is listed next to the page's own event
    /// names.
    /// </summary>
    public override IList<string> ListNotificationInterests()
    {
        return new List<string>
        {
            SELECTCITY_CLICK_BACKBTN,
            SELECTCITY_START_LOCATION,
            SELECTCITY_CLICK_SELECTED,
            "view_enter_event"
        };
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case SELECTCITY_CLICK_BACKBTN:
                SendNotification("SelectCityCommand", null, SelectCityMediator.SELECTCITY_CLICK_BACKBTN);
                break;
            // Handled whatever the notification type is, unlike the SelectManus mediator, which
            // checks the type.
            case "view_enter_event":
                // A direct cast, so the body has to be a string city code or null.
                string selectedCityCode = (string)notification.Body;
                // Both calls write the same NowCity label, so the text set by SetCurrentCityName
                // is the one that stays.
                view.SetSelectCity(selectedCityCode);
                view.SetCurrentCityName(AppProxy.instance.overallvo.city);
                break;
            case SELECTCITY_START_LOCATION:
                SendNotification("SelectCityCommand", null, SelectCityMediator.SELECTCITY_START_LOCATION);
                break;
            case SELECTCITY_CLICK_SELECTED:
                // Forwards the City from the row click as the body.
                SendNotification("SelectCityCommand", notification.Body, SelectCityMediator.SELECTCITY_CLICK_SELECTED);
                break;
            default:
                break;
        }
    }
}
