/*
 * Carries out the select-friend page's actions by switching on the notification type: going back
 * to the home page, opening the search popup, filtering the friend list, and choosing a friend,
 * which opens the share popup. Filtering and the first load both ask ShareToSelectFriendProxy for
 * a List<QiFriend>, wrap it in a QiFriendsVO and post it as
 * "ShareToSelectFriendMediatordata_change" with the mediator's name as type. The mediator and both
 * proxies are fetched from the facade on first use and cached, and nothing runs unless the
 * mediator and AppProxy are registered.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using RALNOZA;
using ShareToSelectFriend;

/// <summary>
/// 选择好友界面的命令:返回、搜索、筛选好友、选择好友
/// </summary>
public class ShareToSelectFriendCommand : SimpleCommand
{
    private static Dictionary<string, int> adv;

    #region 命名

    /// <summary>
    /// 命名
    /// </summary>
    public const string NAME = "ShareToSelectFriendCommand";

    #endregion

    #region 控制层方法

    private ShareToSelectFriendMediator _mediator;
    /// <summary>
    /// 获取 控制层
    /// </summary>
    public ShareToSelectFriendMediator mediator
    {
        get
        {
            if (_mediator == null)
            {
                _mediator = Facade.RetrieveMediator(ShareToSelectFriendMediator.NAME) as ShareToSelectFriendMediator;
            }
            return _mediator;
        }
    }

    #endregion

    #region 模型层方法

    private AppProxy _proxy;

    /// <summary>
    /// 获取 数据层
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

    #endregion

    private ShareToSelectFriendProxy _selfproxy;

    private ShareToSelectFriendProxy selfproxy
    {
        get
        {
            if (_selfproxy == null)
            {
                _selfproxy = Facade.RetrieveProxy(ShareToSelectFriendProxy.NAME) as ShareToSelectFriendProxy;
            }

            return _selfproxy;
        }
    }

    #region 重写


    public override void Execute(INotification notification)
    {

        if (mediator == null) return;
        if (proxy == null) return;
        switch (notification.Type)
        {

            case ShareToSelectFriendMediator.BACK:
                // The third argument is passed as the home page's view data.
                UIViewVO vov = new UIViewVO(QCHomeUIPage.NAME, UIType.LAYER_UI, "NONONO");
                SendNotification(UIMediator.UI_SHOW_VIEW_DATA, vov);
                break;
            case ShareToSelectFriendMediator.SEARCH_CLICK:
                SendNotification("ui_show_view", ShareToSelectSearchPage.NAME, UIType.LAYER_POPUP);
                break;
            case ShareToSelectFriendMediator.ALL_CLICK:
                // The filter key is the click's own constant; the four filter cases differ only in
                // that key.
                List<QiFriend> all = selfproxy.ScreenQiFriend(ShareToSelectFriendMediator.ALL_CLICK);
                DebugConsole.Log(all.Count);
                QiFriendsVO allvo = new QiFriendsVO(all);
                SendNotification("ShareToSelectFriendMediatordata_change", allvo, ShareToSelectFriendMediator.NAME);
                break;
            case ShareToSelectFriendMediator.QCHOME_CLICK:
                List<QiFriend> qchome = selfproxy.ScreenQiFriend(ShareToSelectFriendMediator.QCHOME_CLICK);
                QiFriendsVO qchomevo = new QiFriendsVO(qchome);
                SendNotification("ShareToSelectFriendMediatordata_change", qchomevo, ShareToSelectFriendMediator.NAME);
                break;
            case ShareToSelectFriendMediator.QFRIEND_CLICK:
                List<QiFriend> qfriend = selfproxy.ScreenQiFriend(ShareToSelectFriendMediator.QFRIEND_CLICK);
                QiFriendsVO qfriendvo = new QiFriendsVO(qfriend);
                SendNotification("ShareToSelectFriendMediatordata_change", qfriendvo, ShareToSelectFriendMediator.NAME);
                break;
            case ShareToSelectFriendMediator.PASSENGERFLOW_CLICK:
                List<QiFriend> peopleflow = selfproxy.ScreenQiFriend(ShareToSelectFriendMediator.PASSENGERFLOW_CLICK);
                QiFriendsVO peopleflowvo = new QiFriendsVO(peopleflow);
                SendNotification("ShareToSelectFriendMediatordata_change", peopleflowvo, ShareToSelectFriendMediator.NAME);
                break;
            case ShareToSelectFriendMediator.SELECTFRIEND_CLICK:
                // SetID runs first, so the ID is already stored when selfproxy.data is handed to
                // the share popup, whose command reads an entry body as HouseAndReciveData.
                selfproxy.SetID(notification.Body.ToString());
                SendNotification("ui_show_view_data", new UIViewVO(SharePopPage.NAME, UIType.LAYER_POPUP, selfproxy.data));
                break;
            case ShareToSelectFriendMediator.DATA_CHANGE:
                // The initial load returns the proxy's full list and posts it in the same way as
                // the filters.
                List<QiFriend> initdata = selfproxy.Init();
                QiFriendsVO datavo = new QiFriendsVO(initdata);
                SendNotification("ShareToSelectFriendMediatordata_change", datavo, ShareToSelectFriendMediator.NAME);
                break;
            case ShareToSelectFriendMediator.INITDATA:
                // A body of any other type becomes null here.
                selfproxy.GetOverPageData(notification.Body as HouseAndReciveData);
                break;
            default:
                break;
        }
    }

    #endregion
}
