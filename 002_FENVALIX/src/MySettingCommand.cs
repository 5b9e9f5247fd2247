/*
 * Carries out the settings screen's actions once MySettingMediator has forwarded them, choosing by
 * notification type rather than name. Most actions become navigation notifications that name a
 * view, and three show a fixed prompt through GlobalPromptMediator. Logout is split in two: one
 * case starts it through AppProxy, and another cleans up after the server confirms it.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class MySettingCommand : SimpleCommand
{
    //  Cannonical name of the Command
    public const string NAME = "MySettingCommand";

    /// <summary>
    /// Both references are looked up lazily through the facade by the properties at the end, then
    /// cached for the life of this command instance.
    /// </summary>
    private MySettingMediator _mediator;
    private AppProxy _proxy;


    public MySettingCommand()
    {
        
    }

    public override void Execute(PureMVC.Interfaces.INotification notification)
    {
        // Nothing runs unless both the MySettingMediator and the AppProxy are registered.
        if (this.mediator == null) return;
        if (this.proxy == null) return;
        switch (notification.Type)
        {
            case MySettingMediator.MYSETTING_ABOUTBTN_CLICK:
                this.SendNotification("ui_show_view", "About");
                break;
            case MySettingMediator.MYSETTING_BACKBTN_CLICK:
                this.SendNotification("ui_back_last_page");
                break;
            case MySettingMediator.MYSETTING_COMMONSETTING_CLICK:
                this.SendNotification("GlobalPromptMediator", "此功能暂未开放");
                break;
            case MySettingMediator.MYSETTING_MYHOMESETTING_CLICK:
                this.SendNotification("ui_show_view", "MyHomeSetting");
                break;
            case MySettingMediator.MYSETTING_PRIVACYSETTING_CLICK:
                this.SendNotification("GlobalPromptMediator", "此功能暂未开放");
                break;
            case MySettingMediator.MYSETTING_SYSTEMSETTING_CLICK:
                this.SendNotification("GlobalPromptMediator", "此功能暂未开放");
                break;
            case MySettingMediator.MYSETTING_USERSETTING_CLICK:
                this.SendNotification("ui_show_view", "IDSetting");
                break;

            case MySettingMediator.MYSETTING_EXITBTN:
                // The exit button only opens a confirmation popup on the popup layer; no logout
                // happens here.
                SendNotification("ui_show_view", "IsLogOutPoP", "LayerPopup");
                break;
            case "net_api_succeeduser/logout/v1/user/out":
                // After the logout call succeeds, the IM session is closed first. Then the view
                // history is cleared before the login view is shown.
                SendNotification("WyImHandle", null, "IM_LoginExit");
                SendNotification("ui_clear_layer_history");
                SendNotification("ui_show_view", "QCLogin");
                break;
            case "LOGOUT":
                // The heartbeat is stopped before AppProxy.LogOut is called.
                HeartBeat.instance.StopHeartBeat();
                proxy.LogOut();
                break;

        }
    }

    public MySettingMediator mediator
    {
        get
        {
            if (_mediator==null)
            {
                _mediator = this.Facade.RetrieveMediator(MySettingMediator.NAME) as MySettingMediator;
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
                _proxy = this.Facade.RetrieveProxy("AppProxy") as AppProxy;
            }
            return _proxy;
        }
    }
}
