/*
 * Forwards the no-community page's click names to CommunityNoCommunityCommand, using the click
 * name as the type the command switches on and sending no body. view_enter_event is the exception:
 * the mediator handles it itself by passing the event body to the view's SetData, so the command
 * does not receive it from here.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using System.Collections.Generic;

public class CommunityNoCommunityMediator : Mediator
{
    /// <summary>
    /// The command retrieves this mediator by this name.
    /// </summary>
    public new const string NAME = "CommunityNoCommunityMediator";
    public const string COMMUNITYNOCOMMUNITY_BACK_CLICK = "communitynocommunity_back_click";
    public const string COMMUNITYNOCOMMUNITY_HOUSEWEAR_CLICK = "communitynocommunity_housewear_click";
    public const string COMMUNITYNOCOMMUNITY_AREA_CLICK = "communitynocommunity_area_click";
    public const string COMMUNITYNOCOMMUNITY_CREATCOMMUNITY_CLICK = "communitynocommunity_creatcommunity_click";
    public const string COMMUNITYNOCOMMUNITY_HOUSETOGGLESELECT_CLICK = "communitynocommunity_housetoggleselect_click";
    public const string COMMUNITYNOCOMMUNITY_AREATOGGLESELECT_CLICK = "communitynocommunity_areatoggleselect_click";
    public CommunityNoCommunityMediator(string mediatorName = null, object viewComponent = null) : base(mediatorName, viewComponent)
    {
    }

    /// <summary>
    /// Null if the view component is missing or is not a CommunityNoCommunityPage.
    /// </summary>
    public CommunityNoCommunityPage view
    {
        get
        {
            return ViewComponent as CommunityNoCommunityPage;
        }
    }

    /// <summary>
    /// Names absent from this list are never received here, so a new click name needs an entry both
    /// here and in HandleNotification.
    /// </summary>
    public override IList<string> ListNotificationInterests()
    {
        return new List<string>() {
            COMMUNITYNOCOMMUNITY_BACK_CLICK,
            COMMUNITYNOCOMMUNITY_HOUSEWEAR_CLICK,
            COMMUNITYNOCOMMUNITY_AREA_CLICK,
            COMMUNITYNOCOMMUNITY_CREATCOMMUNITY_CLICK,
            "view_enter_event",
            COMMUNITYNOCOMMUNITY_HOUSETOGGLESELECT_CLICK,
            COMMUNITYNOCOMMUNITY_AREATOGGLESELECT_CLICK
        };
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case COMMUNITYNOCOMMUNITY_BACK_CLICK:
                SendNotification("CommunityNoCommunityCommand", null, COMMUNITYNOCOMMUNITY_BACK_CLICK);
                break;
            case COMMUNITYNOCOMMUNITY_HOUSEWEAR_CLICK:
                SendNotification("CommunityNoCommunityCommand", null, COMMUNITYNOCOMMUNITY_HOUSEWEAR_CLICK);
                break;
            case COMMUNITYNOCOMMUNITY_AREA_CLICK:
                SendNotification("CommunityNoCommunityCommand", null, COMMUNITYNOCOMMUNITY_AREA_CLICK);
                break;
            case COMMUNITYNOCOMMUNITY_CREATCOMMUNITY_CLICK:
                SendNotification("CommunityNoCommunityCommand", null, COMMUNITYNOCOMMUNITY_CREATCOMMUNITY_CLICK);
                break;
            case "view_enter_event":
                // The body goes to the view as it is, null included.
                view.SetData(notification.Body);
                break;
            case COMMUNITYNOCOMMUNITY_HOUSETOGGLESELECT_CLICK:
                // Selection clicks carry no body; the command reads toggle state from the view.
                SendNotification("CommunityNoCommunityCommand", null, COMMUNITYNOCOMMUNITY_HOUSETOGGLESELECT_CLICK);
                break;
            case COMMUNITYNOCOMMUNITY_AREATOGGLESELECT_CLICK:
                SendNotification("CommunityNoCommunityCommand", null, COMMUNITYNOCOMMUNITY_AREATOGGLESELECT_CLICK);
                break;
        }
    }
}
