/*
 * Runs the search screen's actions, picking the branch by notification.Type. It stops at once
 * unless both the search mediator and AppProxy can be retrieved. The data work goes through
 * ShareToSelectFriendProxy: the SearchQiFriend result is sent back as DATA_CHANGE, and after a
 * friend is picked that proxy's data becomes the SharePopPage popup's body. The mediator and the
 * proxies are looked up lazily through the facade and cached in fields.
 */
using System;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using RALNOZA.Core.Manager;
using RALNOZA.Core.Manager.Resource;
// 分享给好友的Search页面;
public class ShareToSelectSearchCommand : SimpleCommand
{
    public new const string NAME = "ShareToSelectSearchCommand";  //命令名称;
    ShareToSelectSearchMediator _mediator;  //MVC mediator实例;
    AppProxy _proxy;    //MVC Proxy实例;
    ShareToSelectFriendProxy _selfproxy;    //更换为QiFriend数据处理代理

    public override void Execute(INotification notification)
    {
     	//如果mediator为空,不执行下面代码;
        if (mediator == null)
        {
            return;
        }
        //执行代理都为空，则返回;
        if (proxy == null)
        {
            return;
        }
        // The click or input constant arrives as the type.
        switch (notification.Type)
        {
            case ShareToSelectSearchMediator.CANCLE_CLICK:
                SendNotification(UIMediator.UI_REMOVE_VIEW,
                        ShareToSelectSearchPage.NAME,
                            UIType.LAYER_POPUP);
                break;
            case ShareToSelectSearchMediator.SEARCH_INPUT:
                // The body is the query text, and the ranked matches are sent back as the
                // DATA_CHANGE body.
                var temp = selfproxy.SearchQiFriend(notification.Body as string);
                DebugConsole.Log(temp);
                SendNotification(ShareToSelectSearchMediator.DATA_CHANGE, temp, ShareToSelectSearchMediator.NAME);
                break;
            case ShareToSelectSearchMediator.DATA_CHANGE:
                // Resends DATA_CHANGE with a null body.
                SendNotification(ShareToSelectSearchMediator.DATA_CHANGE, null, ShareToSelectSearchMediator.NAME);
                break;
            case ShareToSelectSearchMediator.SELECTFRIEND_CLICK:
                // SetID must run first, because the popup shown below gets selfproxy.data with its
                // receiver filled in; the search popup is removed before SharePopPage is shown.
                selfproxy.SetID(notification.Body.ToString());
                SendNotification(
               UIMediator.UI_REMOVE_VIEW,
                       ShareToSelectSearchPage.NAME,
                           UIType.LAYER_POPUP);
                SendNotification(UIMediator.UI_SHOW_VIEW_DATA, new UIViewVO(
                      SharePopPage.NAME,
                      UIType.LAYER_POPUP,
                      selfproxy.data));

                break;
            case ShareToSelectFriendMediator.INITDATA:
                // INITDATA is the friend mediator's constant; its body must be a
                // HouseAndReciveData to seed the share payload.
                selfproxy.GetOverPageData(notification.Body as HouseAndReciveData);
                break;
        }
    }
    /// <summary>
    ///     获取MVC Mediator
    /// </summary>
    public ShareToSelectSearchMediator mediator
    {
        get
        {
            // Each getter caches the facade lookup; while it returns null, the next access tries
            // again.
            if (_mediator == null)
            {
                _mediator = Facade.RetrieveMediator(ShareToSelectSearchMediator.NAME) as ShareToSelectSearchMediator;
            }
            return _mediator;
        }
    }
    /// <summary>
    ///     获取MVC Proxy，继承自AppProxy.cs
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
    ///     获取MVC Proxy，ShareToSelectFriendProxy.cs
    /// </summary>
    ShareToSelectFriendProxy selfproxy
    {
        get
        {
            if ( _selfproxy==null)
            {
                 _selfproxy = Facade.RetrieveProxy(ShareToSelectFriendProxy.NAME) as ShareToSelectFriendProxy;
            }
            return _selfproxy;
        }
    }
}
