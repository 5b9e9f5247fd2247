/*
 * Mediator for the create-community form. It listens for the form's five click events, the
 * view-enter event and a missing-address event. Each click is re-sent as a notification named
 * CommunityCreatCommunityCommand, with the click name as its type, so the form logic runs in that
 * command. View entry is handled here: the page is reset and then given the entry data. A
 * missing-address event just raises a prompt.
 */
using UnityEngine;
using System.Collections;
using RALNOZA;
using RALNOZA.Core.Manager;
using PureMVC.Patterns;
using PureMVC.Interfaces;
using System.Collections.Generic;

/// <summary>
/// FileName: CommunityCreatCommunityMediator.cs
/// </summary>
public class CommunityCreatCommunityMediator : Mediator
{

    public new const string NAME = "CommunityCreatCommunityMediator";
    public CommunityCreatCommunityMediator(string mediatorName = null, object viewComponent = null) : base(mediatorName, viewComponent)
    {
    }


    public const string COMMUNITYCREATCOMMUNITY_BACK_CLICK = "communitycreatcommunity_back_click";
    public const string COMMUNITYCREATCOMMUNITY_HOUSEWEAR_CLICK = "communitycreatcommunity_housewear_click";
    public const string COMMUNITYCREATCOMMUNITY_AREA_CLICK = "communitycreatcommunity_area_click";
    public const string COMMUNITYCREATCOMMUNITY_MAPICON_CLICK = "communitycreatcommunity_mapicon_click";
    public const string COMMUNITYCREATCOMMUNITY_SUBMIT_CLICK = "communitycreatcommunity_submit_click";
    public const string COMMUNITYCREATCOMMUNITY_NOADDRESS = "communitycreatcommunity_noaddress";

    /// <summary>
    /// The command reads the form through this accessor; the as-cast yields null if the view
    /// component is not a CommunityCreatCommunityPage.
    /// </summary>
    public CommunityCreatCommunityPage view { get { return this.ViewComponent as CommunityCreatCommunityPage; } }

    public override IList<string> ListNotificationInterests()
    {
        return new List<string> { COMMUNITYCREATCOMMUNITY_BACK_CLICK, COMMUNITYCREATCOMMUNITY_HOUSEWEAR_CLICK, COMMUNITYCREATCOMMUNITY_AREA_CLICK, COMMUNITYCREATCOMMUNITY_MAPICON_CLICK, COMMUNITYCREATCOMMUNITY_SUBMIT_CLICK, "view_enter_event",COMMUNITYCREATCOMMUNITY_NOADDRESS };
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case COMMUNITYCREATCOMMUNITY_BACK_CLICK:
                SendNotification(CommunityCreatCommunityCommand.NAME, null, CommunityCreatCommunityMediator.COMMUNITYCREATCOMMUNITY_BACK_CLICK);
                break;
            case COMMUNITYCREATCOMMUNITY_HOUSEWEAR_CLICK:
                SendNotification(CommunityCreatCommunityCommand.NAME, null, CommunityCreatCommunityMediator.COMMUNITYCREATCOMMUNITY_HOUSEWEAR_CLICK);
                break;
            case COMMUNITYCREATCOMMUNITY_AREA_CLICK:
                SendNotification(CommunityCreatCommunityCommand.NAME, null, CommunityCreatCommunityMediator.COMMUNITYCREATCOMMUNITY_AREA_CLICK);
                break;
            case COMMUNITYCREATCOMMUNITY_MAPICON_CLICK:
                SendNotification(CommunityCreatCommunityCommand.NAME, null, CommunityCreatCommunityMediator.COMMUNITYCREATCOMMUNITY_MAPICON_CLICK);
                break;
            case COMMUNITYCREATCOMMUNITY_SUBMIT_CLICK:
                SendNotification(CommunityCreatCommunityCommand.NAME, null, CommunityCreatCommunityMediator.COMMUNITYCREATCOMMUNITY_SUBMIT_CLICK);
                break;
            case "view_enter_event":
                // Init runs before SetData, so the entry data lands on a freshly reset form and is
                // not cleared by the reset.
                view.Init();
                view.SetData(notification.Body);
                break;
            case COMMUNITYCREATCOMMUNITY_NOADDRESS:
                // Handled here without going through the command; the prompt text is the body of a
                // notification to GlobalPromptMediator.
                SendNotification("GlobalPromptMediator", "请填写详细地址");
                break;

        }
    }
}
