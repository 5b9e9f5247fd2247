/*
 * Relays the detail page's click names and view_enter_event to CommunityInfoCommand, keeping the
 * original name as the notification type the command switches on. Clicks go with a null body;
 * view_enter_event keeps its body, which the command reads as the house id.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using System.Collections.Generic;

public class CommunityInfoMediator : Mediator
{
    /// <summary>
    /// The command retrieves this mediator by this name.
    /// </summary>
    public new const string NAME = "CommunityInfoMediator";
    public const string COMMUNITYINFO_BACK_CLICK = "communityinfo_back_click";
    public const string COMMUNITYINFO_DOWNLOAD_CLICK = "communityinfo_download_click";
    public const string COMMUNITYINFO_COLLECTION_CLICK = "communityinfo_collection_click";
    public const string COMMUNITYINFO_FOURD_CLICK = "communityinfo_fourd_click";
    public const string COMMUNITYINFO_MAPADRESS_CLICK = "communityinfo_mapadress_click";
    public CommunityInfoMediator(string mediatorName = null, object viewComponent = null) : base(mediatorName, viewComponent)
    {
    }

    /// <summary>
    /// Null when the view component is missing or is not a CommunityInfoPage.
    /// </summary>
    public CommunityInfoPage view
    {
        get
        {
            return ViewComponent as CommunityInfoPage;
        }
    }
   
    /// <summary>
    /// Each name here has a matching case in HandleNotification; a name added to only one of them
    /// is either never received or never forwarded.
    /// </summary>
    public override IList<string> ListNotificationInterests()
    {
        return new List<string>() {
             COMMUNITYINFO_BACK_CLICK,
            COMMUNITYINFO_DOWNLOAD_CLICK,
            COMMUNITYINFO_COLLECTION_CLICK,
            COMMUNITYINFO_FOURD_CLICK,
            COMMUNITYINFO_MAPADRESS_CLICK,
             "view_enter_event"
        };
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            
            case COMMUNITYINFO_BACK_CLICK:
                SendNotification("CommunityInfoCommand",null, COMMUNITYINFO_BACK_CLICK);
                break;
            case COMMUNITYINFO_DOWNLOAD_CLICK:
                SendNotification("CommunityInfoCommand", null, COMMUNITYINFO_DOWNLOAD_CLICK);
                break;
            case COMMUNITYINFO_COLLECTION_CLICK:
                SendNotification("CommunityInfoCommand", null, COMMUNITYINFO_COLLECTION_CLICK);
                break;
            case COMMUNITYINFO_FOURD_CLICK:
                SendNotification("CommunityInfoCommand", null, COMMUNITYINFO_FOURD_CLICK);
                break;
            case COMMUNITYINFO_MAPADRESS_CLICK:
                SendNotification("CommunityInfoCommand", null, COMMUNITYINFO_MAPADRESS_CLICK);
                break;
            case "view_enter_event":
                // Only this case passes the body through, so the id reaches the command.
                SendNotification("CommunityInfoCommand", notification.Body, "view_enter_event");
                break;
           
        }
    }
}
