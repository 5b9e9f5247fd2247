/*
 * Carries out the actions that the search popup's mediator forwards, chosen by the notification's
 * Type: closing the popup, running a search and returning the results as DATA_CHANGE, and acting
 * on a picked friend. The mediator and both proxies are fetched from the facade on first use and
 * cached. Execute does nothing unless the mediator and AppProxy are both registered.
 */
using System;
using System.Collections.Generic;
using RALNOZA.Core.Manager;
using UnityEngine;


public class DToSelectSearchCommand : PureMVC.Patterns.SimpleCommand
{
    public new const string NAME = "DToSelectSearchCommand";

    private DToSelectSearchMediator _mediator;
    private AppProxy _proxy;
    private DToSelectFriendProxy _selfproxy;
    
    public override void Execute(PureMVC.Interfaces.INotification notification)
    {
        if (mediator == null)
        {
            return;
        }
        if (proxy == null)
        {
            return;
        }
        // The action is carried in Type rather than Name, because the mediator sends every action
        // under this command's name.
        switch (notification.Type)
        {
            case DToSelectSearchMediator.CANCLE_CLICK:
                SendNotification(UIMediator.UI_REMOVE_VIEW, DToSelectSearchPage.NAME, UIType.LAYER_POPUP);
                break;
            case DToSelectSearchMediator.SEARCH_INPUT:
          
                // The body is the search text. The result list goes back to the mediator, which
                // hands it to the page's SetData.
                List<QiFriend> qiFrienddata = selfproxy.SearchQiFriend(notification.Body as string);//搜索结果
                SendNotification(DToSelectSearchMediator.DATA_CHANGE, qiFrienddata,DToSelectSearchMediator.NAME);
                break;
            case DToSelectSearchMediator.DATA_CHANGE:
                // Sends DATA_CHANGE with a null body, which makes the page empty its list.
                SendNotification(DToSelectSearchMediator.DATA_CHANGE, null, DToSelectSearchMediator.NAME);
                break;
            case DToSelectSearchMediator.SELECTFRIEND_CLICK:
                // The body is the clicked friend's id. Messagepage decides which sharing page to
                // return to; if it matches neither, nothing more happens.
                User user= selfproxy.GetUserMessage(notification.Body.ToString());//需要得到点击用户信息 好友信息 还是 好友申请信息
                //selfproxy.Messagepage 得到用户界面 类型 //做选中朋友跳转各大界面
               
                if (selfproxy.Messagepage.Equals(ShareMessagePage.NAME))
                {
                    // The popup is removed before the sharing page is shown, and the user is then
                    // sent to that page's command.
                    SendNotification(UIMediator.UI_REMOVE_VIEW, DToSelectSearchPage.NAME, UIType.LAYER_POPUP);
                    SendNotification(UIMediator.UI_SHOW_VIEW, ShareMessagePage.NAME);
                    SendNotification(ShareMessageCommand.NAME, user, ShareMessageMediator.SHAREMESSAGE_BACKADDFRIENDBTN_CLICK);
                }
                else if (selfproxy.Messagepage.Equals(Share4DMessagePage.NAME))
                {
                    SendNotification(UIMediator.UI_REMOVE_VIEW, DToSelectSearchPage.NAME, UIType.LAYER_POPUP);
                    SendNotification(UIMediator.UI_SHOW_VIEW, Share4DMessagePage.NAME);
                    SendNotification(Share4DMessageCommand.NAME, user, Share4DMessageMediator.SHARE4DMESSAGE_BACKADDFRIENDBTN_CLICK);
                }
                break;

            default:
                break;
        }
    }
    /// <summary>
    /// Looked up lazily and cached. While no mediator is registered under that name it stays null,
    /// and the lookup is retried on the next access.
    /// </summary>
    public DToSelectSearchMediator mediator
    {
        get
        {
            if (_mediator == null)
            {
                _mediator = Facade.RetrieveMediator(DToSelectSearchMediator.NAME) as DToSelectSearchMediator;
            }
            return _mediator;
        }
    }

    /// <summary>
    /// Cached after the first successful lookup; Execute stops early while this is null.
    /// </summary>
    public AppProxy proxy
    {
        get
        {
            if (_proxy == null)
            {
                _proxy =Facade.RetrieveProxy(AppProxy.NAME) as AppProxy;
            }
            return _proxy;
        }
    }
    /// <summary>
    /// Fetched lazily like the others. Execute does not check it, so it is used directly by the
    /// search and select cases.
    /// </summary>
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

   
}
