/*
 * Command for the community search list, branching on the notification type. Entering the view
 * fills the city label from the body, refreshes the list and focuses the search field. A search
 * click sends the typed name and the stored city code through AppProxy, and the matching
 * "net_api_succeedresource/village/v1/search" response goes to the view's SetData. Picking a
 * community stores its coordinates and opens CommunityYesHouseType, while the not-found row opens
 * CommunityNoCommunityPage.
 */
using System;
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;
using EnhancedUI.EnhancedScroller;
using RALNOZA.Core.Manager;
using UnityEngine.Networking;

public class CommunitySelectListCommand : SimpleCommand
{
    public const string NAME = "CommunitySelectListCommand";
    private CommunitySelectListMediator _mediator;
    private AppProxy _proxy;
    static Dictionary<string, int> rl;
    public CommunitySelectListCommand() : base()
    {
    }

    public override void Execute(INotification notification)
    {
        if (mediator == null) return;
        if (proxy == null) return;
        
        string typeName = notification.Type;
        switch (typeName)
        {
            case "communityselectlist_back_click":
                SendNotification("ui_back_last_page");
                break;
            case "view_enter_event":
                // The body must be non-null here; its ToString becomes the city name.
                mediator.view.CityName.text = notification.Body.ToString();
                mediator.view.Refesh();
                mediator.view.Search_InputF.ActivateInputField();
                break;
            case "communityselectlist_selectcity_click":

                SendNotification("ui_show_view", "SelectCity");
                break;
            case "communityselectlist_serach_click":

                // The name comes from the body's ToString and the adcode from
                // AppProxy.instance.overallvo.citycode, so the search uses whatever city code is
                // stored there.
                SendCommunitySelectListVO data = new SendCommunitySelectListVO();
                data.name = notification.Body.ToString();
                data.adcode = AppProxy.instance. overallvo.citycode;
                proxy.Send_CommunitySearch(data);
                break;
            case "net_api_succeedresource/village/v1/search":
                mediator.view.SetData(notification.Body);
                break;
            case "communityselectlist_select_house":
                // The body must be a CommunityListData. Its coordinates are saved on
                // AppProxy.instance.savecommunityloglatvo before the next view is requested, so
                // they are already stored when it opens.
                AppProxy.instance.savecommunityloglatvo.longitude = (notification.Body as CommunityListData).longitude;
                AppProxy.instance.savecommunityloglatvo.latitude = (notification.Body as CommunityListData).latitude;
                DebugConsole.Log("当前小区经纬度  " + (notification.Body as CommunityListData).longitude + "/" + (notification.Body as CommunityListData).latitude);
                // The whole record goes on as the view data for CommunityYesHouseType on LayerUI.
                UIViewVO vo = new UIViewVO("CommunityYesHouseType", "LayerUI", notification.Body);
                SendNotification("ui_show_view_data", vo);
                DebugConsole.Log("进入了----》" + notification.Body.ToString());

                break;
            case "communityselectlist_nofind_house":
                // CommunityNoCommunityPage.SetData shows a title only when it is handed a string,
                // so a body of any other type gives no title text.
                UIViewVO vovo = new UIViewVO(CommunityNoCommunityPage.NAME, "LayerUI", notification.Body);
                SendNotification("ui_show_view_data", vovo);

                break;

        }

    }

    public CommunitySelectListMediator mediator
    {
        get
        {
            if (_mediator == null)
            {
                // The lookup uses a literal name here rather than a NAME constant.
                _mediator = Facade.RetrieveMediator("CommunitySelectListMediator") as CommunitySelectListMediator;
            }
            return _mediator;
        }
    }
    public AppProxy proxy
    {
        get
        {
            if (_proxy == null)
            {
                _proxy = Facade.RetrieveProxy("AppProxy") as AppProxy;
            }
            return _proxy;
        }
    }

}
