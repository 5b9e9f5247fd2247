/*
 * Handles the family message page's notifications, choosing the action by notification type. Tab
 * clicks record the chosen tab in SeleQFamilyProxy, then ask for the SelectMessage view to be
 * shown with that proxy's vo. The page-update type advances the page number and sends familyvo
 * through AppProxy. The data-change type forwards the body back to the mediator. The mediator and
 * proxies are looked up through the facade on first use and cached.
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class SeleQFamilyCommand : SimpleCommand
{
    public new const string NAME = "SeleQFamilyCommand";

    private SeleQFamilyMediator _mediator;

    private AppProxy _proxy;

    private SeleQFamilyProxy _selfproxy;

    public SeleQFamilyCommand()
    {

    }

    public override void Execute(INotification notification)
    {
        // Nothing runs unless both the mediator and AppProxy are registered. SeleQFamilyProxy is
        // not checked, and its vo must already exist from InitData before any tab case runs.
        if (mediator == null) return;
        if (proxy == null) return;

        switch (notification.Type)
        {
            case "SeleQFamilyMediatorqmerchant_click":
                // The other argument is null, so ReshTabData also resets the type tab to None. The
                // two type-tab cases below reset the main tab in the same way.
                selfproxy.ReshTabData("SeleQFamilyMediatorqmerchant_click", null);
                SendNotification("ui_show_view_data", new UIViewVO("SelectMessage", "LayerUI", selfproxy.vo));
                break;
            case "SeleQFamilyMediatorqhome_click":
                selfproxy.ReshTabData("SeleQFamilyMediatorqhome_click", null);
                SendNotification("ui_show_view_data", new UIViewVO("SelectMessage", "LayerUI", selfproxy.vo));
                break;
            case "SeleQFamilyMediatorqfriend_click":
                selfproxy.ReshTabData("SeleQFamilyMediatorqfriend_click", null);
                SendNotification("ui_show_view_data", new UIViewVO("SelectMessage", "LayerUI", selfproxy.vo));
                break;
            case "SeleQFamilyMediatorfour_click":
                selfproxy.ReshTabData(null, "SeleQFamilyMediatorfour_click");
                SendNotification("ui_show_view_data", new UIViewVO("SelectMessage", "LayerUI", selfproxy.vo));
                break;
            case "SeleQFamilyMediatortwod_click":
                selfproxy.ReshTabData(null, "SeleQFamilyMediatortwod_click");
                SendNotification("ui_show_view_data", new UIViewVO("SelectMessage", "LayerUI", selfproxy.vo));
                break;
            case "SeleQFamilyMediatorupdatepage":
                // The page number is raised before the request, so the next page is asked for
                // rather than the current one.
                selfproxy.SetPageNo();
                proxy.Send_FamilyMessage(selfproxy.familyvo);
                break;
            case "SeleQFamilyMediatorback_click":
                SendNotification("ui_back_last_page");
                break;
            // Entering the page starts the tabs and paging over from page 1.
            case "SeleQFamilyMediatorenable_init":
                selfproxy.InitData();
                break;
            case "SeleQFamilyMediatordata_change":
                // Makes sure familyvo exists before later page updates use it, without resetting
                // an existing one.
                if (selfproxy.familyvo == null)
                {
                    selfproxy.InitData();
                }
                SendNotification("SeleQFamilyMediatordata_change", notification.Body, "SeleQFamilyMediator");
                break;
            default:
                break;
        }
    }

    public SeleQFamilyMediator mediator
    {
        get
        {
            // Looked up once and cached; the null check in Execute relies on this staying null
            // while no such mediator is registered.
            if (_mediator == null) _mediator = Facade.RetrieveMediator("SeleQFamilyMediator") as SeleQFamilyMediator;
            return _mediator;
        }
    }

    public AppProxy proxy
    {
        get
        {
            if (_proxy == null) _proxy = Facade.RetrieveProxy("AppProxy") as AppProxy;
            return _proxy;
        }
    }

    public SeleQFamilyProxy selfproxy
    {
        get
        {
            if (_selfproxy == null) _selfproxy = Facade.RetrieveProxy(SeleQFamilyProxy.NAME) as SeleQFamilyProxy;
            return _selfproxy;
        }
    }
}
