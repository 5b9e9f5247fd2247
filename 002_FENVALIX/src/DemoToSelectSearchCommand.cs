/*
 * Runs the search popup's actions, dispatched by notification.Type as set by
 * DemoToSelectSearchMediator. Each input change is matched against DemoToSelectFriendProxy, and
 * the resulting list is sent back as DATA_CHANGE for the page to render. Choosing a result closes
 * the popup, opens DemoShare and hands the chosen QiFriend to DemoShareCommand. Nothing runs if
 * the mediator or AppProxy is not registered.
 */
using System.Collections.Generic;
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using DG.Tweening;
using UnityEngine.UI;

public class DemoToSelectSearchCommand : SimpleCommand
{
    /// <summary>
    /// 命令名
    /// </summary>
    public new const string NAME="DemoToSelectSearchCommand";

    private DemoToSelectSearchMediator _mediator;
    public DemoToSelectSearchMediator mediator
    {
        get
        {
            if (_mediator == null)
            {
                _mediator = Facade.RetrieveMediator(DemoToSelectSearchMediator.NAME) as DemoToSelectSearchMediator;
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
    private DemoToSelectFriendProxy _selfproxy;

    private DemoToSelectFriendProxy selfproxy
    {
        get
        {
            if (_selfproxy == null)
            {
                _selfproxy = Facade.RetrieveProxy(DemoToSelectFriendProxy.NAME) as DemoToSelectFriendProxy;
            }
            return _selfproxy;
        }
    }


    public override void Execute(INotification notification)
    {
        if (mediator == null) { return; }
        if (proxy == null) { return; }
        switch (notification.Type)
        {
            //返回
            case DemoToSelectSearchMediator.CANCLE_CLICK:
                SendNotification("ui_remove_view", "DemoToSelectSearch", "LayerPopup");
                break;
            //搜索
            case DemoToSelectSearchMediator.SEARCH_INPUT:
                    // The body is the current input text; a body that isn't a string reaches
                    // SearchQiFriend as null.
                    List<QiFriend> qi=selfproxy.SearchQiFriend(notification.Body as string);
                    DebugConsole.Log(qi);
                   SendNotification(DemoToSelectSearchMediator.DATA_CHANGE, qi, DemoToSelectSearchMediator.NAME);
                break;
            //数据刷新
            case DemoToSelectSearchMediator.DATA_CHANGE:
                // Resends DATA_CHANGE with a null body, which the page's SetData shows as an empty
                // result list.
                SendNotification(DemoToSelectSearchMediator.DATA_CHANGE, null, DemoToSelectSearchMediator.NAME);
                break;
            case DemoToSelectSearchMediator.SELECTFRIEND_CLICK:
                QiFriend newqiFriend=selfproxy.GetQiFriend(notification.Body.ToString());
                // The popup is removed before DemoShare is shown, and the friend is sent to
                // DemoShareCommand only after that view has been requested.
                SendNotification("ui_remove_view", "DemoToSelectSearch", "LayerPopup");
                SendNotification("ui_show_view", "DemoShare", "LayerPopup");
                SendNotification(DemoShareCommand.NAME, newqiFriend,DemoShareMediator.DATA_CHANGE);
                break;
            
            // Accepted but has no effect.
            case DemoToSelectFriendMediator.INITDATA:

                break;

        }
    }
}
