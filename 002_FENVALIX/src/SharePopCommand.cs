/*
 * Handles every share-popup notification that SharePopMediator forwards. The mediator reposts each
 * click or view entry under this command's name and uses the original notification name as the
 * type, and Execute switches on that type. Edits go to SharePopProxy, and sending hands its vo to
 * AppProxy before closing the popup.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using RALNOZA;
using UnityEngine;


/// <summary>
/// 分享弹窗的命令:关闭弹窗、发送分享、更新分享数据
/// </summary>
public class SharePopCommand : SimpleCommand
{
    private static Dictionary<string, int> adv;

    #region 命名

    /// <summary>
    /// 命名
    /// </summary>
    public const string NAME = "SharePopCommand";

    #endregion

    #region 控制层方法

    private SharePopMediator _mediator;
    /// <summary>
    /// 获取 控制层
    /// </summary>
    public SharePopMediator mediator
    {
        get
        {
            if (_mediator == null)
            {
                // Looked up once and cached; Execute stops early when this mediator or AppProxy is
                // not registered.
                _mediator = Facade.RetrieveMediator(SharePopMediator.NAME) as SharePopMediator;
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

    private SharePopProxy _selfproxy;

    public SharePopProxy selfproxy
    {
        get
        {
            if (_selfproxy == null)
            {
                _selfproxy = Facade.RetrieveProxy(SharePopProxy.NAME) as SharePopProxy;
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
            case SharePopMediator.CANCLE_CLICK:
                SendNotification("ui_remove_view",SharePopPage.NAME,UIType.LAYER_POPUP);
                break;
            case SharePopMediator.SEND_CLICK:
                // The vo goes out as built by the earlier view-entry, toggle, period and text
                // notifications, and then the popup is removed.
                proxy.ShareDemoMessage(selfproxy.vo);
                SendNotification("ui_remove_view",SharePopPage.NAME,UIType.LAYER_POPUP);
                break;
            case SharePopMediator.VALIDITY_DROP:
            // The body is the dropdown index, unboxed here; SharePopProxy maps it to a day count.
            selfproxy.UpdateTimedatas((int)notification.Body);
                break;
            case SharePopMediator.SHARE_CLICK:
                selfproxy.UpdateState();
                break;
            case SharePopMediator.DATA_CHANGE:
                break;
            case SharePopMediator.SATTOFRIEND:
                // The body is the whole current text of the input field.
                selfproxy.SetTofriend(notification.Body.ToString());
                break;
            case UIViewBase.EVENT_VIEW_ENTER:
                // A body of any other type becomes null here.
                selfproxy.InitData(notification.Body as HouseAndReciveData);
                break;
            default:
                break;
        }
    }

    #endregion
}
