/*
 * Handles city-page actions. Back returns to the previous page. A selected city opens the
 * "CommunitySelectMap" view and then sends the City to that map through
 * "communityselectmap_receive". The mediator and AppProxy are looked up lazily and cached, and
 * Execute does nothing unless both are found.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;

/// <summary>
/// 切换城市
/// </summary>
public class SelectCityCommand : SimpleCommand {

    public const string NAME = "SelectCityCommand";

    #region 缓存

    private SelectCityMediator _mediator;
    public SelectCityMediator mediator
    {
        get
        {
            // Looks up the mediator only on first use and reuses it for the rest of this command
            // instance's life.
            if (_mediator == null)
            {
                _mediator = Facade.RetrieveMediator(SelectCityMediator.NAME) as SelectCityMediator;
            }
            return _mediator;
        }
    }

    private AppProxy _proxy;
    public AppProxy proxy
    {
        get
        {
            if (_proxy == null) _proxy = Facade.RetrieveProxy("AppProxy") as AppProxy;
            return _proxy;
        }
    }

    #endregion

    public override void Execute(INotification notification)
    {
        if (null == mediator) return;
        if (null == proxy) return;

        // Branches on the notification type, which SelectCityMediator sets to its own event name.
        switch (notification.Type)
        {
            case SelectCityMediator.SELECTCITY_CLICK_BACKBTN:
                SendNotification("ui_back_last_page");
                break;
            case SelectCityMediator.SELECTCITY_CLICK_SELECTED:
                // A direct cast, so a body that is not a City throws here.
                City currentCity = (City)notification.Body;
                SendNotification("ui_show_view", "CommunitySelectMap");
                DebugConsole.Log("当前城市 " + currentCity.GetName());
                // Dispatched after the show request, so the map view is asked to open before it
                // receives the city.
                RALNOZA.Core.Manager.QCMessageManager.instance.Dispatch("communityselectmap_receive", currentCity);
                break;
            // Start-location is accepted but does nothing here.
            case SelectCityMediator.SELECTCITY_START_LOCATION:
                break;
            default:
                break;
        }
    }
}
