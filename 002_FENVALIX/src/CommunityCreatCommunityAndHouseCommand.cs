/*
 * Handles the community-and-house screen's button events. They arrive as notifications named after
 * this command, with the click kind carried in the notification type. Execute looks up the
 * screen's mediator and the shared AppProxy, caching each one, and returns early if either is not
 * registered. It then navigates back, opens the map picker, opens the navigation map at the
 * pending upload's coordinates, or fills the view when the screen is entered.
 */
using RALNOZA.Core.Manager;
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class CommunityCreatCommunityAndHouseCommand:SimpleCommand
{
    public const string NAME = "CommunityCreatCommunityAndHouseCommand";

    private CommunityCreatCommunityAndHouseMediator _mediator;

    public CommunityCreatCommunityAndHouseMediator mediator
    {
        get
        {
            if (_mediator == null)
            {
                // Looked up by the mediator's registered name and cached on this command instance;
                // it stays null if no such mediator is registered, so the next access tries again.
                _mediator = Facade.RetrieveMediator(CommunityCreatCommunityAndHouseMediator.NAME) as CommunityCreatCommunityAndHouseMediator;
            }

            return _mediator;
        }
    }

    private AppProxy _proxy;


    public AppProxy proxy
    {
        get
        {
            if (_proxy == null)
            {
                // Same lazy lookup as the mediator, keyed by the literal name "AppProxy".
                _proxy = Facade.RetrieveProxy("AppProxy") as AppProxy;
            }

            return _proxy;
        }
    }

    public override void Execute(INotification notification)
    {
        // Both guards run before the switch, so nothing happens, not even back navigation, while
        // either the mediator or the proxy is unregistered.
        if (mediator == null)
        {
            return;
        }

        if (proxy == null)
        {
            return;
        }

        // The switch is on Type, not Name, because the mediator sends every event under this
        // command's name and puts the original event name in the type.
        switch(notification.Type)
        {
            case CommunityCreatCommunityAndHouseMediator.COMMUNITYCREATCOMMUNITYANDHOUSE_BACK_CLICK:
                SendNotification("ui_back_last_page");
                break;

            // Housewear and area clicks are accepted here but trigger nothing.
            case CommunityCreatCommunityAndHouseMediator.COMMUNITYCREATCOMMUNITYANDHOUSE_HOUSEWEAR_CLICK:
                break;

            case CommunityCreatCommunityAndHouseMediator.COMMUNITYCREATCOMMUNITYANDHOUSE_AREA_CLICK:
                break;

            case CommunityCreatCommunityAndHouseMediator.COMMUNITYCREATCOMMUNITYANDHOUSE_SELECTOTHER_CLICK:
                SendNotification("ui_show_view", "CommunitySelectMap");
                break;

            case CommunityCreatCommunityAndHouseMediator.COMMUNITYCREATCOMMUNITYANDHOUSE_MAPADRESS_CLICK:
                // Builds the NavMap payload as "longitude,latitude": 120.1 and 30.2 give
                // "120.1,30.2". It reads the static AppProxy.instance, not the cached proxy.
                SendNotification("ui_show_view_data", new UIViewVO("NavMap", "LayerUI", AppProxy.instance.uploadhousepicvo.longitude+","+
                    AppProxy.instance.uploadhousepicvo.latitude));
                break;
            case "view_enter_event":
                // Fills the page from the pending upload record, so that record must be set before
                // the screen is entered.
                mediator.view.Init();
                break;
        }
    }
}
