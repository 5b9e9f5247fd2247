/*
 * Handles the new-friend page's actions, chosen by notification type: going back, accepting a
 * request, filtering the request list, opening search and reloading the list. The mediator and
 * proxies are fetched from the facade on first use and then cached. If the mediator or AppProxy is
 * missing, every action is skipped. The filter and reload cases all end by sending the resulting
 * list, wrapped in AddNewQiFriendsVO, as "NewQiFriendMediatordata_change" with type
 * "NewQiFriendMediator".
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using System.Collections.Generic;
using RALNOZA.Core.Manager;
using System;

public class NewQiFriendCommand : SimpleCommand
{
    public new const string NAME = "NewQiFriendCommand";
    private NewQiFriendMediator _mediator;
    public NewQiFriendMediator mediator
    {
        get
        {
            if (_mediator == null)
            {
                _mediator = Facade.RetrieveMediator("NewQiFriendMediator") as NewQiFriendMediator;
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
                _proxy = Facade.RetrieveProxy("AppProxy") as AppProxy;
            }
            return _proxy;
        }
    }

    NewQiFriendProxy _addnewqifriendproxy;
    NewQiFriendProxy addqifriendsproxy
    {
        get
        {
            if (_addnewqifriendproxy == null)
            {
                _addnewqifriendproxy = Facade.RetrieveProxy("NewQiFriendProxy") as NewQiFriendProxy;
            }
            return _addnewqifriendproxy;
        }
    }

    #region 定义数据
    static Dictionary<string, int> ww;
    #endregion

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
            //处理返回按钮事件
            case "NewQiFriendMediatorback_click":
                SendNotification("ui_back_last_page");
                break;
            case "NewQiFriendMediatorqifriendimage_click":
                //把字符串转大整数类型
                SendReciveFriendVO vo = new SendReciveFriendVO();
                // The body is the request's table id as a string; for example, "1024" becomes
                // 1024L. A non-numeric string makes Convert throw FormatException before anything
                // is sent.
                long tableid = Convert.ToInt64(notification.Body as string);
                vo.status = 1;
                vo.id = tableid;
                proxy.Send_Recive(vo);

                // The id must be present in the proxy's cache. The cached entry is updated in
                // place, so lists built later from it show this request as accepted.
                QiFriend qifriend = addqifriendsproxy.GetQiFriend(notification.Body as string);
                qifriend.StateofAdd = "1";

                break;

            //点击筛选按钮
            case "NewQiFriendMediatorall_click":
                // The notification type itself is passed as the filter key, so these case labels
                // must match the keys that ScreenQiFriend checks for.
                List<QiFriend> cachelist_all = addqifriendsproxy.ScreenQiFriend("NewQiFriendMediatorall_click");
                AddNewQiFriendsVO addVO_all = new AddNewQiFriendsVO(cachelist_all);
                SendNotification("NewQiFriendMediatordata_change", addVO_all, "NewQiFriendMediator");
                break;
            case "NewQiFriendMediatorqchome_click":
                List<QiFriend> cachelist_qifriendred = addqifriendsproxy.ScreenQiFriend("NewQiFriendMediatorqchome_click");
                AddNewQiFriendsVO addVO_qifriendred = new AddNewQiFriendsVO(cachelist_qifriendred);
                SendNotification("NewQiFriendMediatordata_change", addVO_qifriendred, "NewQiFriendMediator");
                break;
            case "NewQiFriendMediatorqfriend_click":
                List<QiFriend> cachelist_qifriend = addqifriendsproxy.ScreenQiFriend("NewQiFriendMediatorqfriend_click");
                AddNewQiFriendsVO addVO_qifriend = new AddNewQiFriendsVO(cachelist_qifriend);
                SendNotification("NewQiFriendMediatordata_change", addVO_qifriend, "NewQiFriendMediator");
                break;
            case "NewQiFriendMediatorpassengerflow_click":
                List<QiFriend> cachelist_passengerflow = addqifriendsproxy.ScreenQiFriend("NewQiFriendMediatorpassengerflow_click");
                AddNewQiFriendsVO addVO_passengerflow = new AddNewQiFriendsVO(cachelist_passengerflow);
                SendNotification("NewQiFriendMediatordata_change", addVO_passengerflow, "NewQiFriendMediator");
                break;
            case "NewQiFriendMediatorsearch_click":
                // Opens the "NewFriendSearch" view on the "LayerPopup" layer instead of changing
                // this list.
                SendNotification("ui_show_view", "NewFriendSearch", "LayerPopup");
                break;

            case "NewQiFriendMediatordata_change":
                // Rebuilds the whole list from the proxy's Init and ignores the notification body.
                List<QiFriend> cachelist_init = addqifriendsproxy.Init();

                AddNewQiFriendsVO addVO_init = new AddNewQiFriendsVO(cachelist_init);
                SendNotification("NewQiFriendMediatordata_change", addVO_init, "NewQiFriendMediator");
                break;
            default:
                break;
        }
    }
}
