/*
 * Relays the community-and-house screen's events to its command. The mediator subscribes to five
 * click events and the view-enter event. It forwards each one as a notification named after the
 * command, with no body and the original event name as the type, and the command's switch on Type
 * chooses the action. The view property casts the attached view component to the page type so the
 * command can reach the page.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CommunityCreatCommunityAndHouseMediator : Mediator
{
    /// <summary>
    /// Registration key the command uses to find this mediator.
    /// </summary>
    public const string NAME = "CommunityCreatCommunityAndHouseMediator";

    /// <summary>
    /// These click names match the strings the page dispatches from its buttons, so renaming one
    /// side alone breaks the link.
    /// </summary>
    public const string COMMUNITYCREATCOMMUNITYANDHOUSE_BACK_CLICK = "communitycreatcommunityandhouse_back_click";
    public const string COMMUNITYCREATCOMMUNITYANDHOUSE_HOUSEWEAR_CLICK = "communitycreatcommunityandhouse_housewear_click";
    public const string COMMUNITYCREATCOMMUNITYANDHOUSE_AREA_CLICK = "communitycreatcommunityandhouse_area_click";
    public const string COMMUNITYCREATCOMMUNITYANDHOUSE_SELECTOTHER_CLICK = "communitycreatcommunityandhouse_selectother_click";
    public const string COMMUNITYCREATCOMMUNITYANDHOUSE_MAPADRESS_CLICK = "communitycreatcommunityandhouse_mapadress_click";

    public CommunityCreatCommunityAndHouseMediator(string mediatorName = null, object viewComponent = null)
        : base(mediatorName, viewComponent)
    {

    }

    /// <summary>
    /// Only names in this list reach HandleNotification, so a new event must be added both here and
    /// to the switch below.
    /// </summary>
    public override IList<string> ListNotificationInterests()
    {
        return new List<string>() { COMMUNITYCREATCOMMUNITYANDHOUSE_BACK_CLICK,COMMUNITYCREATCOMMUNITYANDHOUSE_HOUSEWEAR_CLICK,COMMUNITYCREATCOMMUNITYANDHOUSE_AREA_CLICK ,COMMUNITYCREATCOMMUNITYANDHOUSE_SELECTOTHER_CLICK, COMMUNITYCREATCOMMUNITYANDHOUSE_MAPADRESS_CLICK ,"view_enter_event"};
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case COMMUNITYCREATCOMMUNITYANDHOUSE_MAPADRESS_CLICK:
                // Every relay in this switch sends a null body, so the command receives only the
                // event kind.
                SendNotification("CommunityCreatCommunityAndHouseCommand", null, COMMUNITYCREATCOMMUNITYANDHOUSE_MAPADRESS_CLICK);
                break;

            case COMMUNITYCREATCOMMUNITYANDHOUSE_BACK_CLICK:
                SendNotification("CommunityCreatCommunityAndHouseCommand", null, COMMUNITYCREATCOMMUNITYANDHOUSE_BACK_CLICK);
                break;

            case COMMUNITYCREATCOMMUNITYANDHOUSE_HOUSEWEAR_CLICK:
                SendNotification("CommunityCreatCommunityAndHouseCommand", null, COMMUNITYCREATCOMMUNITYANDHOUSE_HOUSEWEAR_CLICK);
                break;

            case COMMUNITYCREATCOMMUNITYANDHOUSE_SELECTOTHER_CLICK:
                SendNotification("CommunityCreatCommunityAndHouseCommand", null, COMMUNITYCREATCOMMUNITYANDHOUSE_SELECTOTHER_CLICK);
                break;

            case COMMUNITYCREATCOMMUNITYANDHOUSE_AREA_CLICK:
                SendNotification("CommunityCreatCommunityAndHouseCommand", null, COMMUNITYCREATCOMMUNITYANDHOUSE_AREA_CLICK);
                break;

            case "view_enter_event":
                SendNotification("CommunityCreatCommunityAndHouseCommand", null, "view_enter_event");
                break;
        }
    }

    /// <summary>
    /// Null when no view component is set or when it is not a CommunityCreatCommunityAndHousePage.
    /// </summary>
    public CommunityCreatCommunityAndHousePage view { get { return ViewComponent as CommunityCreatCommunityAndHousePage; } }
}
