/*
 * Carries out actions from the manus selection page. Tab clicks reset the query's page and shared
 * filter. Search and delete set the title and send the query through AppProxy.Send_FourD. A page
 * update moves to the next page and sends again. A selection adds the record to the proxy's list,
 * and a data change is forwarded to "QFourDMediator". The mediator and both proxies are looked up
 * lazily, and Execute returns early unless the mediator and AppProxy are found.
 */
using SelectManus;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;
using RALNOZA.Core.Manager;

/// <summary>
/// 切换大管家
/// </summary>
public class SelectManusCommand : SimpleCommand
{

    public const string NAME = "SelectManusCommand";

    #region 缓存

    private SelectManusMediator _mediator;
    public SelectManusMediator mediator
    {
        get
        {
            if (_mediator == null)
            {
                _mediator = Facade.RetrieveMediator(SelectManusMediator.NAME) as SelectManusMediator;
            }
            return _mediator;
        }
    }

    private AppProxy _proxy;
    public AppProxy proxy
    {
        get
        {
            if (_proxy == null) _proxy = Facade.RetrieveProxy("AppProxy") as AppProxy;
            return _proxy;
        }
    }

    private SelectManusProxy _selfproxy;
    /// <summary>
    /// PureMVC makes a new command object for each notification it handles, so this static field is
    /// what remembers which proxy instance has already been initialized.
    /// </summary>
    private static SelectManusProxy _initedProxy;
    public SelectManusProxy selfproxy
    {
        get
        {
            if (_selfproxy == null)
            {
                _selfproxy = Facade.RetrieveProxy(SelectManusProxy.NAME) as SelectManusProxy;
                // InitData runs the first time a given proxy instance is fetched, setting the
                // query back to page 1, size 10, all tabs and an empty title, with an empty
                // selection list.
                if (_selfproxy != _initedProxy)
                {
                    _initedProxy = _selfproxy;
                    _selfproxy.InitData();
                }
            }
            return _selfproxy;
        }
    }
    #endregion
    #region 命令监听
    public override void Execute(INotification notification)
    {
        if (null == mediator) return;
        if (null == proxy) return;

        switch (notification.Type)
        {
            // The tab cases only reset the query and send nothing themselves.
            case SelectManusMediator.ALL_CLICK:
                selfproxy.ReshTabData(QFourDTab.All);
                break;
            case SelectManusMediator.SENDOUT_CLICK:
                selfproxy.ReshTabData(QFourDTab.SendOut);
                break;
            case SelectManusMediator.UNSEND_CLICK:
                selfproxy.ReshTabData(QFourDTab.UnSend);
                break;
            case SelectManusMediator.BACK_CLICK:
                SendNotification("ui_back_last_page");
                break;
            case SelectManusMediator.DELETE_CLICK:
                //删除查询框
                selfproxy.SetTitle(notification.Body == null ? string.Empty : notification.Body.ToString());
                proxy.Send_FourD(selfproxy.vo);
                break;
            case SelectManusMediator.SEARCH_CLICK:
                //搜索
                selfproxy.SetTitle(notification.Body.ToString());
                proxy.Send_FourD(selfproxy.vo);
                break;
            case SelectManusMediator.UPDATEPAGE:
                //刷新加一页
                selfproxy.SetPageNo();
                proxy.Send_FourD(selfproxy.vo);
                break;
            case SelectManusMediator.SELECTQC_CLCIK:
                DebugConsole.Log("选中此页面");
                // An as cast, so a body of any other type adds null to the list.
                selfproxy.AddData(notification.Body as QFourData);
                break;
            case SelectManusMediator.ENTER_CLICK:
                DebugConsole.Log("确定");
                break;
            case SelectManusMediator.DATA_CHANGE:
                // Sent with type "QFourDMediator" so the receiving mediator can recognize it.
                SendNotification("QFourDMediatordata_change", notification.Body, "QFourDMediator");
                break;
        }
    }
    #endregion
}
