/*
 * Carries out the select-friend screen's actions by switching on the Type that
 * DemoToSelectFriendMediator forwards. For the four tab Types, DemoToSelectFriendProxy filters
 * AppProxy's shared friend list, and the result, wrapped in a QiFriendsVO, goes back as
 * DATA_CHANGE addressed to the mediator, which fills the page with it. The DATA_CHANGE Type
 * instead re-sorts the whole list through Init before sending it the same way. Selecting a friend
 * opens the share popup and hands the matching QiFriend to DemoShareCommand, while back and search
 * open other views.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using RALNOZA.Core.Manager.Resource;
using System.Collections.Generic;

/// <summary>
/// 选取好友业务
/// </summary>
public class DemoToSelectFriendCommand : SimpleCommand
{
    public const string NAME = "DemoToSelectFriendCommand";

    DemoToSelectFriendMediator _mediator;
    AppProxy _proxy;
    DemoToSelectFriendProxy _qifriendsproxy;


    public DemoToSelectFriendCommand()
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
            case DemoToSelectFriendMediator.BACK:
                // Back reopens the home page through UI_SHOW_VIEW_DATA with a UIViewVO whose third
                // argument is a fixed string.
                UIViewVO LVO = new UIViewVO(QCHomeUIPage.NAME, UIType.LAYER_UI, "NONONONO");
                SendNotification(UIMediator.UI_SHOW_VIEW_DATA, LVO);
                break;
            case DemoToSelectFriendMediator.SEARCH_CLICK:
                SendNotification(UIMediator.UI_SHOW_VIEW, DemoToSelectSearchPage.NAME, UIType.LAYER_POPUP);
                break;

            case DemoToSelectFriendMediator.ALL_CLICK:
                // For ALL_CLICK the proxy returns AppProxy's list object itself, so this VO wraps
                // the live shared list, not a copy.
                List<QiFriend> list = qifriendsproxy.ScreenQiFriend(DemoToSelectFriendMediator.ALL_CLICK);
                DebugConsole.Log(list.Count);
                QiFriendsVO listvo = new QiFriendsVO(list);
                // This is a new notification named DATA_CHANGE, which the mediator renders on the
                // page; it is separate from a DATA_CHANGE Type arriving at this command.
                SendNotification(DemoToSelectFriendMediator.DATA_CHANGE, listvo, DemoToSelectFriendMediator.NAME);
                break;

            case DemoToSelectFriendMediator.QCHOME_CLICK:
                List<QiFriend> list2 = qifriendsproxy.ScreenQiFriend(DemoToSelectFriendMediator.QCHOME_CLICK);
                QiFriendsVO listvo2 = new QiFriendsVO(list2);
                SendNotification(DemoToSelectFriendMediator.DATA_CHANGE, listvo2, DemoToSelectFriendMediator.NAME);
                break;
            case DemoToSelectFriendMediator.QFRIEND_CLICK:
                List<QiFriend> list3 = qifriendsproxy.ScreenQiFriend(DemoToSelectFriendMediator.QFRIEND_CLICK);
                QiFriendsVO listvo3 = new QiFriendsVO(list3);
                SendNotification(DemoToSelectFriendMediator.DATA_CHANGE, listvo3, DemoToSelectFriendMediator.NAME);
                break;
            case DemoToSelectFriendMediator.PASSENGERFLOW_CLICK:
                List<QiFriend> list4 = qifriendsproxy.ScreenQiFriend(DemoToSelectFriendMediator.PASSENGERFLOW_CLICK);
                QiFriendsVO listvo4 = new QiFriendsVO(list4);
                SendNotification(DemoToSelectFriendMediator.DATA_CHANGE, listvo4, DemoToSelectFriendMediator.NAME);
                break;

            case DemoToSelectFriendMediator.SELECTFRIEND_CLICK:

                DebugConsole.Log(notification.Body.ToString());
                // The body is turned into a string and matched against each friend's id; with no
                // match, null is handed to the share popup.
                QiFriend frined = qifriendsproxy.GetQiFriend(notification.Body.ToString());



                // Opens the popup first, then stores the friend through DemoShareCommand's
                // DATA_CHANGE case.
                SendNotification(UIMediator.UI_SHOW_VIEW, DemoSharePage.NAME, UIType.LAYER_POPUP);
                SendNotification(DemoShareCommand.NAME, frined, DemoShareMediator.DATA_CHANGE);
                break;

            case DemoToSelectFriendMediator.DATA_CHANGE:
                // Init sorts AppProxy's list in place and returns that same list.
                List<QiFriend> list5 = qifriendsproxy.Init();
                QiFriendsVO listvo5 = new QiFriendsVO(list5);
                SendNotification(DemoToSelectFriendMediator.DATA_CHANGE, listvo5, DemoToSelectFriendMediator.NAME);
                break;

            case DemoToSelectFriendMediator.INITDATA:

                break;
            default:
                break;
        }
    }


    /// <summary>
    /// 获取DemoToSelectFriendMediator
    /// </summary>
    public DemoToSelectFriendMediator mediator
    {
        get
        {
            if (_mediator == null)
            {
                _mediator = Facade.RetrieveMediator(DemoToSelectFriendMediator.NAME) as DemoToSelectFriendMediator;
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
    /// 获取DemoToSelectFriendProxy
    /// </summary>
    DemoToSelectFriendProxy qifriendsproxy
    {
        get
        {
            if (_qifriendsproxy == null)
            {
                _qifriendsproxy = Facade.RetrieveProxy(DemoToSelectFriendProxy.NAME) as DemoToSelectFriendProxy;
            }
            return _qifriendsproxy;
        }
    }
}
