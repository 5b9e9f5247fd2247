/*
 * Runs the map-based community picker. The page wires its buttons to QCMessageManager dispatches
 * and subscribes ReceiveLocation to the SDK location event. The mediator forwards each dispatched
 * name to CommunitySelectMapCommand, with that name as the type. Entering the view starts SDK
 * location; each location update is stored in AppProxy's OverallVO and triggers SHOW_MAP. The
 * command then builds a one-marker JSON list and shows the map sized below the top bar and select
 * box. Going back, picking a city or opening the list hides the map first, and a received City
 * only updates the city label.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using RALNOZA.Core.Manager.Resource;
using RALNOZA.Core.Manager;
using PureMVC.Interfaces;
using PureMVC.Patterns;
public class CommunitySelectMapMediator : Mediator
{

    public new const string NAME = "CommunitySelectMapMediator";

    public const string COMMUNITYSELECTMAP_BACK_CLICK = "communityselectmap_back_click";
    public const string COMMUNITYSELECTMAP_SELECTCITY_CLICK = "communityselectmap_selectcity_click";
    public const string COMMUNITYSELECTMAP_SELECT_CLICK = "communityselectmap_select_click";
    public const string COMMUNITYSELECTMAP_RECEIVE = "communityselectmap_receive";
    public const string SHOW_MAP = "show_map";




    public CommunitySelectMapMediator( string mediatorName = null, object viewComponent = null ) : base(mediatorName, viewComponent)
    {

    }

    public override IList<string> ListNotificationInterests()
    {
        return new List<string>
        {
            COMMUNITYSELECTMAP_BACK_CLICK,
            COMMUNITYSELECTMAP_SELECTCITY_CLICK,
            COMMUNITYSELECTMAP_SELECT_CLICK,
            "view_enter_event",
            COMMUNITYSELECTMAP_RECEIVE,
            SHOW_MAP,
        };
    }


    /// <summary>
    /// Only COMMUNITYSELECTMAP_RECEIVE keeps its body. Every other case sends null, so the command
    /// reads anything else it needs from the view or from AppProxy.
    /// </summary>
    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case COMMUNITYSELECTMAP_BACK_CLICK:
                SendNotification(CommunitySelectMapCommand.NAME, null, COMMUNITYSELECTMAP_BACK_CLICK);
                break;
            case COMMUNITYSELECTMAP_SELECTCITY_CLICK:
                SendNotification(CommunitySelectMapCommand.NAME, null, COMMUNITYSELECTMAP_SELECTCITY_CLICK);
                break;
            case COMMUNITYSELECTMAP_SELECT_CLICK:
                SendNotification(CommunitySelectMapCommand.NAME, null, COMMUNITYSELECTMAP_SELECT_CLICK);
                break;
            case "view_enter_event":
                SendNotification(CommunitySelectMapCommand.NAME, null, "view_enter_event");
                break;
            case COMMUNITYSELECTMAP_RECEIVE:
                SendNotification(CommunitySelectMapCommand.NAME, notification.Body, COMMUNITYSELECTMAP_RECEIVE);
                break;
            case SHOW_MAP:
                SendNotification(CommunitySelectMapCommand.NAME, null, SHOW_MAP);
                break;

        }
    }

    public CommunitySelectMapPage view
    {
        get
        {
            return ViewComponent as CommunitySelectMapPage;
        }
    }

}
/// <summary>
/// Its fields cache the mediator and AppProxy lookups and hold the last received City.
/// </summary>
public class CommunitySelectMapCommand : SimpleCommand
{

    public new const string NAME = "CommunitySelectMapCommand";

    private City _receiveCityData;

    private CommunitySelectMapMediator _mediator;

    private AppProxy _proxy;

    public CommunitySelectMapCommand()
    {



    }
    /// <summary>
    /// Does nothing unless both the mediator and the AppProxy are registered. It switches on the
    /// type, which the mediator sets to the incoming notification name.
    /// </summary>
    public override void Execute(INotification notification)
    {
        if (mediator == null)
            return;
        if (proxy == null)
            return;
        switch (notification.Type)
        {
            case CommunitySelectMapMediator.COMMUNITYSELECTMAP_BACK_CLICK:
                // The map is hidden with this all-false call before each navigation away; the same
                // call with true is what shows it in the SHOW_MAP case.
                TMonoSingleton<SDKManager>.Instance.IsShowGaoDeMap(false, null, null, null, false);
                SendNotification("ui_back_last_page");
                break;
            case CommunitySelectMapMediator.COMMUNITYSELECTMAP_SELECTCITY_CLICK:
                TMonoSingleton<SDKManager>.Instance.IsShowGaoDeMap(false, null, null, null, false);
                SendNotification("ui_show_view", "SelectCity");
                break;
            case CommunitySelectMapMediator.COMMUNITYSELECTMAP_SELECT_CLICK:
                TMonoSingleton<SDKManager>.Instance.IsShowGaoDeMap(false, null, null, null, false);
                // The current city label text is handed to CommunitySelectListPage as its view
                // data, on the LayerUI layer.
                UIViewVO laycommunitylist = new UIViewVO(CommunitySelectListPage.NAME, "LayerUI", mediator.view.CityName.text);
                SendNotification("ui_show_view_data", laycommunitylist);
                break;
            case "view_enter_event":
                // Starting location leads, through ReceiveLocation, to SHOW_MAP, so the map only
                // appears after a location update arrives.
                TMonoSingleton<SDKManager>.Instance.InitGaoDeLocation();
                break;
            case CommunitySelectMapMediator.COMMUNITYSELECTMAP_RECEIVE:
                // The direct cast throws InvalidCastException for a body of another type. A null
                // body passes the cast and is skipped.
                _receiveCityData = (City)notification.Body;
                if (_receiveCityData != null)
                {
                    mediator.view.SetSelectCity(_receiveCityData);
                }
                break;
            case CommunitySelectMapMediator.SHOW_MAP:
                // Builds a single marker from the stored latitude and longitude plus fixed label,
                // count and id strings, then wraps it in a list and JSON-encodes it with MiniJSON.
                Hashtable HashList = new Hashtable();
                HashList.Add("lat", AppProxy.instance.overallvo.latitude);
                HashList.Add("lon", AppProxy.instance.overallvo.longitude);
                HashList.Add("msg", "当前位置");
                HashList.Add("allcount", "100");
                HashList.Add("id", "99999");
                HashList.Add("remaincount", "99");

                ArrayList mapList = new ArrayList();
                mapList.Add(HashList);

                string data = MiniJSON.jsonEncode(mapList);
               
                // The second argument is Screen.height minus 1.44 times the summed top bar and
                // select box heights, and the third is that scaled sum; both are truncated to int.
                // For example, heights 100 and 150 on a 1920 screen give 250 × 1.44 = 360, so
                // "1560" and "360".
                TMonoSingleton<SDKManager>.Instance.IsShowGaoDeMap(true, ((int)(Screen.height - mediator.view.TopHeight.rect.height * 1.44 - mediator.view.selectboxHeight.rect.height * 1.44)).ToString(), ((int)(mediator.view.TopHeight.rect.height * 1.44 + mediator.view.selectboxHeight.rect.height * 1.44)).ToString(), data, false);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Looked up from the facade and cached once found. It stays null, and is retried on the next
    /// access, while no mediator of that name is registered.
    /// </summary>
    public CommunitySelectMapMediator mediator
    {
        get
        {
            if (_mediator == null)
            {
                _mediator = Facade.RetrieveMediator(CommunitySelectMapMediator.NAME) as CommunitySelectMapMediator;
            }
            return _mediator;
        }
    }

    /// <summary>
    /// The same lazy, cached lookup, for the proxy registered as AppProxy.
    /// </summary>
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


/// <summary>
/// Holds only the name and optional data passed to the base Proxy.
/// </summary>
public class CommunitySelectMapProxy : Proxy
{
    public new const string NAME = "CommunitySelectMapProxy";

    public CommunitySelectMapProxy(string NAME = "", object data = null) : base(NAME, data)
    {

    }
}


/// <summary>
/// Location state shared through AppProxy; citycode starts at a default that the first located
/// adcode replaces; a picked city is kept.
/// </summary>
public class OverallVO
{
    /// <summary>
    /// Written on every location update by ReceiveLocation and read back by the SHOW_MAP case to
    /// place the marker.
    /// </summary>
    public double longitude;
    public double latitude;
    public string city;
    public string citycode = "110000";
    /// <summary>True once a located adcode or a picked city has replaced the default citycode.</summary>
    public bool citycodeSet;

    public OverallVO()
    {
    }
}

/// <summary>
/// TopHeight and selectboxHeight are public because the command reads their rect heights to size
/// the map.
/// </summary>
public class CommunitySelectMapPage : UIViewBase
{

    public new const string NAME = "CommunitySelectMap";

    public Button BackBtn;

    public Button SelectCityBtn;

    public Text CityName;

    public Button SelectBtn;

    public RawImage Map;

    public RectTransform TopHeight;

    public RectTransform selectboxHeight;

    public CommunitySelectMapPage()
    {

    }



    /// <summary>
    /// Subscribes ReceiveLocation to the SDK's location event, then finds children by fixed paths.
    /// A missing child makes Find return null and the chained GetComponent throw.
    /// </summary>
    public void Awake()
    {
        TMonoSingleton<SDKManager>.Instance.backCurrentLocationInfo += ReceiveLocation;

        BackBtn = transform.Find("Top/BackBtn").GetComponent<Button>();
        if (BackBtn != null)
        {
            BackBtn.onClick.AddListener(OnBackBtn);
        }

        SelectCityBtn = transform.Find("SelectBox/SelectCityBtn").GetComponent<Button>();
        if (SelectCityBtn != null)
        {
            SelectCityBtn.onClick.AddListener(OnSelectCityBtn);
        }

        SelectBtn = transform.Find("SelectBox/SelectBtn").GetComponent<Button>();
        if (SelectBtn != null)
        {
            SelectBtn.onClick.AddListener(OnSelectBtn);
        }

        CityName = transform.Find("SelectBox/SelectCityBtn/Image/CityName").GetComponent<Text>();

        TopHeight = transform.Find("Top").GetComponent<RectTransform>();
        selectboxHeight = transform.Find("SelectBox").GetComponent<RectTransform>();
    }

    private void OnSelectBtn()
    {
        QCMessageManager.instance.Dispatch(CommunitySelectMapMediator.COMMUNITYSELECTMAP_SELECT_CLICK, null, string.Empty);
    }

    private void OnSelectCityBtn()
    {
        QCMessageManager.instance.Dispatch(CommunitySelectMapMediator.COMMUNITYSELECTMAP_SELECTCITY_CLICK, null, string.Empty);
    }

    private void OnBackBtn()
    {
        QCMessageManager.instance.Dispatch(CommunitySelectMapMediator.COMMUNITYSELECTMAP_BACK_CLICK, null, string.Empty);
    }

    /// <summary>
    /// Shows City.GetName() on the label. COMMUNITYSELECTMAP_SELECT_CLICK later passes this same
    /// text on to the list page.
    /// </summary>
    public void SetSelectCity(City rData)
    {
        CityName.text = rData.GetName();
    }

    /// <summary>
    /// Coordinates are always overwritten; the city only when the fix names one, and the code only
    /// until it is located or picked.
    /// </summary>
    public void ReceiveLocation(Location location)
    {
        AppProxy.instance.overallvo.longitude = location.longitude;
        AppProxy.instance.overallvo.latitude = location.latitude;
        if (!string.IsNullOrEmpty(location.city))
        {
            AppProxy.instance.overallvo.city = location.city;
        }
        if (!AppProxy.instance.overallvo.citycodeSet && !string.IsNullOrEmpty(location.adcode))
        {
            AppProxy.instance.overallvo.citycode = location.adcode;
            AppProxy.instance.overallvo.citycodeSet = true;
        }


        // Dispatched only after the values are stored, so the SHOW_MAP handler reads this update's
        // coordinates.
        QCMessageManager.instance.Dispatch(CommunitySelectMapMediator.SHOW_MAP, null, string.Empty);
    }

    public void Start()
    {

    }

    public override void Init()
    {

    }

    public override void SetData(object data)
    {

    }
}
