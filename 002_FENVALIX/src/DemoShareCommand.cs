/*
 * Runs the share popup's actions for the friend picked on the select-friend screen. DATA_CHANGE
 * stores the chosen QiFriend in DemoShareProxy. Confirm shows the home page, hands that friend to
 * QCHomeUICommand with QCHomeUI_StartDome and then closes the popup, while cancel only closes it.
 * The mediator and proxies are looked up from the facade once and cached.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using RALNOZA.Core.Manager.Resource;
using DemoToSelectFriend;

/// <summary>
/// 选取好友业务
/// </summary>
public class DemoShareCommand : SimpleCommand
{
    public const string NAME = "DemoShareCommand";

    DemoShareMediator _mediator;
    AppProxy _proxy;
    DemoShareProxy _selfproxy;


    public DemoShareCommand()
    {

    }
    public override void Execute(INotification notification)
    {
        if (mediator == null)
            return;
        if (proxy == null)
            return;

        // The notification name only routes here; the Type selects the action.
        string nTpey = notification.Type;
        switch (nTpey)
        {
            case DemoShareMediator.CANCLE_CLICK:
                SendNotification(UIMediator.UI_REMOVE_VIEW, DemoSharePage.NAME, UIType.LAYER_POPUP);
              
                break;
            case DemoShareMediator.DEMO_CLICK:

                SendNotification(UIMediator.UI_SHOW_VIEW, QCHomeUIPage.NAME);

                // Sends whichever friend the last DATA_CHANGE stored; before any DATA_CHANGE this
                // is the empty QiFriend the proxy starts with.
                SendNotification(QCHomeUICommand.NAME, selfproxy.ferind, QCHomeUIMediator.QCHomeUI_StartDome);
                SendNotification(UIMediator.UI_REMOVE_VIEW, DemoSharePage.NAME, UIType.LAYER_POPUP);


                break;


            case DemoShareMediator.DATA_CHANGE:
                // DemoToSelectFriendCommand sends this right after opening the popup, passing the
                // friend it found by id.
                selfproxy.ferind = notification.Body as QiFriend;
                DebugConsole.Log(selfproxy.ferind.id);
                break;
            default:
                break;
        }
    }


    /// <summary>
    /// 获取DemoShareMediator
    /// </summary>
    public DemoShareMediator mediator
    {
        get
        {
            if (_mediator == null)
            {
                _mediator = Facade.RetrieveMediator(DemoShareMediator.NAME) as DemoShareMediator;
            }
            return _mediator;
        }
    }
    /// <summary>
    /// 获取AppProxy
    /// </summary>
    public AppProxy proxy
    {
        get
        {
            if (_proxy == null)
            {
                _proxy = Facade.RetrieveProxy(AppProxy.NAME) as AppProxy;
            }
            return _proxy;
        }
    }
    /// <summary>
    /// 获取DemoShareProxy
    /// </summary>
    public DemoShareProxy selfproxy
    {
        get
        {
            if (_selfproxy == null)
            {
                _selfproxy = Facade.RetrieveProxy(DemoShareProxy.NAME) as DemoShareProxy;
            }
            return _selfproxy;
        }
    }
}
