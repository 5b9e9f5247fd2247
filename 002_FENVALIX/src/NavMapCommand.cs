/*
 * Drives the native map view for the map page. On the back notification it hides the map and
 * returns to the previous page. On the view-enter notification it shows the map at a coordinate
 * taken from the notification body, with one marker. It reads the page's top bar height through
 * the mediator, which is fetched on first use. It does nothing if the mediator or AppProxy is not
 * registered.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using RALNOZA.Core.Manager;
using System.Collections;
using System;
/// <summary>
/// 地图
/// </summary>
public class NavMapCommand : SimpleCommand
{
    public new const string NAME = "NavMapCommand";
    private string[] lontAndLats;
    NavMapMediator _mediator;
    public NavMapMediator mediator
    {
        get
        {
            if (_mediator == null)
            {
                _mediator = Facade.RetrieveMediator("NavMapMediator") as NavMapMediator;
            }
            return _mediator;
        }
    }
    AppProxy _proxy;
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
    public override void Execute(INotification notification)
    {
        if (mediator == null)
        {
            return;
        }
        if (proxy == null)
        {
            return;
        }
        switch (notification.Type)
        {

            case NavMapMediator.NAVMAP_BACKBTN:
                TMonoSingleton<SDKManager>.Instance.IsShowGaoDeMap(false, null, null,null, false);
                SendNotification("ui_back_last_page");
                break;
            case "view_enter_event":
                    // The body must be "lon,lat" with at least two comma-separated parts; for
                    // example, "116.4,39.9" puts "39.9" under lat and "116.4" under lon.
                    lontAndLats = notification.Body.ToString().Split(',');
                    Hashtable table = new Hashtable();
                    table.Add("lat", lontAndLats[1]);
                    table.Add("lon", lontAndLats[0]);
                    table.Add("msg", "当前位置");
                    table.Add("allcount", "100");
                    // Unity's integer Range excludes its maximum, so the id falls between 1 and
                    // 54.
                    table.Add("id", UnityEngine.Random.Range(1, 55));
                    table.Add("remaincount", "99");
                    ArrayList list = new ArrayList();
                    list.Add(table);
                // The top bar height is scaled by 1.44. With a 1920-pixel screen and a 100-unit
                // bar, the map gets "1776" as the first size value and "144" as the second.
                TMonoSingleton<SDKManager>.Instance.IsShowGaoDeMap(true, ((int)(UnityEngine.Screen.height - mediator.view.TopHeight.rect.height * 1.44)).ToString(),((int)(mediator.view.TopHeight.rect.height*1.44)).ToString(),MiniJSON.jsonEncode(list), false);
                break;
        }
    }
}
