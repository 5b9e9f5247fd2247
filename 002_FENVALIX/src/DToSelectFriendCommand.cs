/*
 * Handles the friend-selection screen's commands and picks the action by notification.Type rather
 * than by name. The mediator and proxies are looked up from the Facade on first use and then
 * cached. If the mediator or AppProxy is not registered, Execute does nothing. Tab clicks ask
 * DToSelectFriendProxy to filter its friends by the tab constant, wrap the result in a QiFriendsVO
 * and send it back as DATA_CHANGE. The view_enter_event case stores the entering page name in the
 * proxy's Messagepage, and SELECTFRIEND_CLICK later reads it to pick the share page that receives
 * the chosen user.
 */
using System;
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class DToSelectFriendCommand : SimpleCommand
{
    /// <summary>
    /// 命令名
    /// </summary>
    public new const string NAME = "DToSelectFriendCommand";

    private static Dictionary<string, int> tf;

    private DToSelectFriendMediator _mediator;
    /// <summary>
    /// The lookup runs only while the field is null, so a result is kept once found and a null
    /// result is retried on the next access.
    /// </summary>
    public DToSelectFriendMediator mediator
    {
        get
        {
            if (_mediator == null)
            {
                _mediator = Facade.RetrieveMediator(DToSelectFriendMediator.NAME) as DToSelectFriendMediator;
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
                _proxy = Facade.RetrieveProxy(AppProxy.NAME) as AppProxy;
            }
            return _proxy;
        }
    }
    private DToSelectFriendProxy _selfproxy;

    private DToSelectFriendProxy selfproxy
    {
        get
        {
            if (_selfproxy == null)
            {
                _selfproxy = Facade.RetrieveProxy(DToSelectFriendProxy.NAME) as DToSelectFriendProxy;
            }
            return _selfproxy;
        }
    }

    public override void Execute(INotification notification)
    {
        // Both guards run before any case, so even BACK and SEARCH_CLICK are dropped while the
        // mediator or AppProxy is missing.
        if (mediator == null) { return; }
        if (proxy == null) { return; }
        switch (notification.Type)
        {
            case DToSelectFriendMediator.BACK:
                SendNotification("ui_back_last_page");
                break;
            case DToSelectFriendMediator.SEARCH_CLICK:
                SendNotification("ui_show_view", "DToSelectSearch", "LayerPopup");
                break;
            case DToSelectFriendMediator.ALL_CLICK:
                // The tab constant itself is the filter key passed to ScreenQiFriend; the four tab
                // cases differ only in that key.
                List<QiFriend> list = selfproxy.ScreenQiFriend(DToSelectFriendMediator.ALL_CLICK);
                DebugConsole.Log(list.Count);
                QiFriendsVO voa =new QiFriendsVO(list);
                SendNotification(DToSelectFriendMediator.DATA_CHANGE, voa, DToSelectFriendMediator.NAME);
                break;
            case DToSelectFriendMediator.QCHOME_CLICK:
                List<QiFriend> list1 = selfproxy.ScreenQiFriend(DToSelectFriendMediator.QCHOME_CLICK);
                QiFriendsVO vob = new QiFriendsVO(list1);
                SendNotification(DToSelectFriendMediator.DATA_CHANGE, vob, DToSelectFriendMediator.NAME);
                break;
            case DToSelectFriendMediator.QFRIEND_CLICK:
                List<QiFriend> list2 = selfproxy.ScreenQiFriend(DToSelectFriendMediator.QFRIEND_CLICK);
                QiFriendsVO vov = new QiFriendsVO(list2);
                SendNotification(DToSelectFriendMediator.DATA_CHANGE, vov, DToSelectFriendMediator.NAME);
                break;
            case DToSelectFriendMediator.PASSENGERFLOW_CLICK:
                List<QiFriend> list3 = selfproxy.ScreenQiFriend(DToSelectFriendMediator.PASSENGERFLOW_CLICK);
                QiFriendsVO vod = new QiFriendsVO(list3);
                SendNotification(DToSelectFriendMediator.DATA_CHANGE, vod, DToSelectFriendMediator.NAME);
                break;
            case DToSelectFriendMediator.SELECTFRIEND_CLICK:
                // The body is the clicked friend's id as text. Messagepage decides where the user
                // goes: "ShareMessage" or "Share4DMessage" opens that view and sends the user to
                // its command, and any other value only looks the user up.
                User user=selfproxy.GetUserMessage(notification.Body.ToString());
                if (selfproxy.Messagepage.Equals("ShareMessage"))
                {
                    SendNotification("ui_show_view", "ShareMessage");
                    SendNotification(ShareMessageCommand.NAME, user, "sharemessage_backaddfriendbtn_click");
                }
                if (selfproxy.Messagepage.Equals("Share4DMessage"))
                {
                    SendNotification("ui_show_view", "Share4DMessage");
                    SendNotification(Share4DMessageCommand.NAME, user, "share4dmessage_backaddfriendbtn_click");
                }
                    break;
            case DToSelectFriendMediator.DATA_CHANGE:
                // Rebuilds the unfiltered list from the proxy's Init and sends it as DATA_CHANGE,
                // in the same way a tab click does.
                List<QiFriend> qiList = selfproxy.Init();
                QiFriendsVO vos = new QiFriendsVO(qiList);
                SendNotification(DToSelectFriendMediator.DATA_CHANGE, vos, DToSelectFriendMediator.NAME);
                break;
            case "view_enter_event":
                    // A null body leaves the previous Messagepage in place.
                    if (notification.Body!=null)
                    {
                    selfproxy.Messagepage = notification.Body.ToString();
                    }
                break;

        }
    }
}
