/*
 * Carries out the friend search popup's actions by notification type. It closes the popup, or runs
 * a search through QiFriendsProxy and sends the result list back as DATA_CHANGE. For a tapped
 * friend, it closes the popup before opening either that friend's data page or a chat room.
 * Execute does nothing if SearchMediator or AppProxy is not registered.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using System.Collections.Generic;
using System;
using FENVALIX.House;
using Newtonsoft.Json.Linq;
using RALNOZA;
using FENVALIX;

public class SearchCommand : SimpleCommand
{
    /// <summary>
    /// 用于注册ID使用
    /// </summary>
    public new const string NAME = "SearchCommand";

    private SearchMediator _mediator;
    public SearchMediator mediator
    {
        get
        {
            if (_mediator == null)
            {
                _mediator = Facade.RetrieveMediator("SearchMediator") as SearchMediator;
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
    /// <summary>
    /// Resolved from the facade on first use and reused for every search and friend lookup.
    /// </summary>
    private QiFriendsProxy _selfproxy;

    private QiFriendsProxy selfproxy
    {
        get
        {
            if (_selfproxy == null)
            {
                _selfproxy = Facade.RetrieveProxy("QiFriendsProxy") as QiFriendsProxy;
            }
            return _selfproxy;
        }
    }

    #region Constructors

    public SearchCommand()
    {
    }
    #endregion

    #region Public Methods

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
            case SearchMediator.CANCLE_CLICK:
                SendNotification(UIMediator.UI_REMOVE_VIEW, SearchPage.NAME, UIType.LAYER_POPUP);
                break;
            case SearchMediator.SEARCH_INPUT:
                // The body is the search text; a non-string body reaches SearchQiFriend as null.
                List<QiFriend> listdata = selfproxy.SearchQiFriend(notification.Body as string);
                DebugConsole.Log(listdata.Count);
                // The list goes back typed with the mediator's name so the mediator can display
                // it.
                SendNotification(SearchMediator.DATA_CHANGE, listdata, SearchMediator.NAME);
                break;
            case SearchMediator.QIFRIENDIMAGE_CLICK:
                #region 好友头像,跳转到好友信息界面

                // In both friend cases the search popup is removed before the next page opens, and
                // the body is passed on as a string.
                SendNotification(UIMediator.UI_REMOVE_VIEW, SearchPage.NAME, UIType.LAYER_POPUP);
                SendNotification(UIMediator.UI_SHOW_VIEW_DATA,
                    new UIViewVO(QFriendDataPage.NAME, UIType.LAYER_UI, notification.Body.ToString()));
                #endregion
                break;
            case SearchMediator.QIFRIENDMESSAGE_CLICK:
                #region 好友消息,打开聊天界面

                SendNotification(UIMediator.UI_REMOVE_VIEW, SearchPage.NAME, UIType.LAYER_POPUP);
                var qiFriend = selfproxy.GetQiFriend(notification.Body.ToString());
                // Hands the friend found by that string to the IM handler with the open-chat-room
                // type.
                SendNotification("WyImHandle", qiFriend, IMNotificationType.IM_OPENCHATROOM);
                #endregion
                break;
            case SearchMediator.ROUNDANY_CLICK:
                DebugConsole.Log("串门");
                break;
            case SearchMediator.DATA_CHANGE:
                // Re-sends DATA_CHANGE with a null body.
                SendNotification(SearchMediator.DATA_CHANGE, null, SearchMediator.NAME);
                break;
        }
    }
    #endregion
    #region Private Methods
    #endregion
    #region Event Handlers
    #endregion
}
