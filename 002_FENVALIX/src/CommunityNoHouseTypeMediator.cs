/*
 * Mediator for the no-house-type page. It subscribes to the five click names the page dispatches
 * plus "view_enter_event". For each one it sends a notification named
 * CommunityNoHouseTypeCommand.NAME, with the click name as its type and a null body. The command
 * then branches on that type, so these constants are the shared key between page, mediator and
 * command.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class CommunityNoHouseTypeMediator : Mediator
{
    /// <summary>
    /// new hides the base Mediator.NAME. The command looks this mediator up by this value, so it
    /// must match the name used when the mediator is registered.
    /// </summary>
    public new const string NAME = "CommunityNoHouseTypeMediator";

    /// <summary>
    /// These values equal the literal strings CommunityNoHouseTypePage dispatches, so changing only
    /// one side breaks the link.
    /// </summary>
    public const string COMMUNITYNOHOUSETYPE_BACK_CLICK = "communitynohousetype_back_click";
    public const string COMMUNITYNOHOUSETYPE_HOUSEWEAR_CLICK = "communitynohousetype_housewear_click";
    public const string COMMUNITYNOHOUSETYPE_AREA_CLICK = "communitynohousetype_area_click";
    public const string COMMUNITYNOHOUSETYPE_MAPADRESS_CLICK = "communitynohousetype_mapadress_click";
    public const string COMMUNITYNOHOUSETYPE_UPLOADPLANEMAP_CLICK = "communitynohousetype_uploadplanemap_click";

    public CommunityNoHouseTypeMediator(string mediatorName = null, object viewComponent = null) : base(mediatorName, viewComponent)
    {
    }
    /// <summary>
    /// PureMVC reads this list when the mediator is registered; only names listed here reach
    /// HandleNotification.
    /// </summary>
    public override IList<string> ListNotificationInterests()
    {
        return new List<string>
        {
            COMMUNITYNOHOUSETYPE_BACK_CLICK,
            COMMUNITYNOHOUSETYPE_HOUSEWEAR_CLICK,
            COMMUNITYNOHOUSETYPE_AREA_CLICK,
            COMMUNITYNOHOUSETYPE_MAPADRESS_CLICK,
            COMMUNITYNOHOUSETYPE_UPLOADPLANEMAP_CLICK,
            "view_enter_event"
        };
    }
    /// <summary>
    /// The incoming body is dropped and each forwarded notification carries null, so the command
    /// can read only the type.
    /// </summary>
    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case COMMUNITYNOHOUSETYPE_BACK_CLICK:
                this.SendNotification(CommunityNoHouseTypeCommand.NAME, null, COMMUNITYNOHOUSETYPE_BACK_CLICK);

                break;

            case COMMUNITYNOHOUSETYPE_HOUSEWEAR_CLICK:
                this.SendNotification(CommunityNoHouseTypeCommand.NAME, null, COMMUNITYNOHOUSETYPE_HOUSEWEAR_CLICK);

                break;
            case COMMUNITYNOHOUSETYPE_AREA_CLICK:
                this.SendNotification(CommunityNoHouseTypeCommand.NAME, null, COMMUNITYNOHOUSETYPE_AREA_CLICK);

                break;
            case COMMUNITYNOHOUSETYPE_MAPADRESS_CLICK:
                this.SendNotification(CommunityNoHouseTypeCommand.NAME, null, COMMUNITYNOHOUSETYPE_MAPADRESS_CLICK);

                break;
            case COMMUNITYNOHOUSETYPE_UPLOADPLANEMAP_CLICK:
                this.SendNotification(CommunityNoHouseTypeCommand.NAME, null, COMMUNITYNOHOUSETYPE_UPLOADPLANEMAP_CLICK);

                break;
            case "view_enter_event":
                this.SendNotification(CommunityNoHouseTypeCommand.NAME, null, "view_enter_event");

                break;
        }

    }
    /// <summary>
    /// Null when the view component is missing or is not a CommunityNoHouseTypePage.
    /// </summary>
    public CommunityNoHouseTypePage view
    {
        get { return ViewComponent as CommunityNoHouseTypePage; }
    }
}
