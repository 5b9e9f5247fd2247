/*
 * Carries out the asset page's actions, which MyAssetsMediator routes here with the original event
 * name in the notification Type. Entering the page resets the view, requests the balance, clears
 * the cached bills and asks for page 1. Each bill-list reply then either replaces or extends the
 * view's list, depending on a static first-request flag. Back and recharge clicks become
 * navigation notifications.
 */
using UnityEngine;
using RALNOZA.Core.Manager;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class MyAssetsCommand : SimpleCommand
{
	public const string NAME = "MyAssetsCommand";

    private MyAssetsMediator _mediator;
    public MyAssetsMediator mediator
    {
        get
        {
            if (_mediator == null)
                _mediator = Facade.RetrieveMediator("MyAssetsMediator") as MyAssetsMediator;
            return _mediator;
        }
    }

    private AppProxy _proxy;
    public AppProxy proxy
    {
        get
        {
            if (this._proxy == null)
                this._proxy = Facade.RetrieveProxy("AppProxy") as AppProxy;
            return _proxy;
        }
    }

    /// <summary>
    /// Static so it survives between executions, since each notification may run on a fresh command
    /// instance. True means the next bill-list reply starts a new list instead of appending.
    /// </summary>
    private static bool _isInitRequst = true;

    public override void Execute(INotification notification)
    {
        // Both lookups must succeed. If the mediator or AppProxy is not registered, the
        // notification is dropped.
        if (mediator == null)
            return;
        if (proxy == null)
            return;

        switch (notification.Type)
        {
            case MyAssetsMediator.MYASSETS_BACKBTN_CLICK:
                SendNotification("ui_back_last_page");
                break;
            case MyAssetsMediator.MYASSETS_RECHARGEBTN_CLICK:
                SendNotification("ui_show_view", "PayRechrage");
                break;
            case "view_enter_event":
                mediator.view.Init();
                proxy.Send_CheckMyAssets();//请求资产
                ((MyAssetsProxy)Facade.RetrieveProxy(MyAssetsProxy.NAME)).ClearBillVO();//先清除账单
                _isInitRequst = true;
                RequestMessage(1);
                break;
            case "net_api_succeedasset/account/v1/balance/get":
                GetMyAssetsVO vo = (GetMyAssetsVO)notification.Body;
                mediator.view.RefrushAssets(vo.amount);
                break;
            case "net_api_succeedasset/account/v1/balance/bill/list":
                MyAssetsProxy assetsProxy = (MyAssetsProxy)Facade.RetrieveProxy(MyAssetsProxy.NAME);
                BackBillListVO reVo = assetsProxy.billVO;
                // The reply body is not read here; the accumulated list comes from MyAssetsProxy
                // instead.
                if (_isInitRequst)
                {
                    mediator.view.RefreshData(reVo);
                    _isInitRequst = false;
                }
                else
                {
                    mediator.view.RefreshLoadMore(reVo);
                }
                break;
            case MyAssetsMediator.MYASSETS_DRAG_LOADMORE:
                // The body carries the page number to fetch, as an int.
                RequestMessage((int)notification.Body);
                break;
        }
    }

    public void RequestMessage(int page)
    {
        SendGetBillListVO billListVo = new SendGetBillListVO();
        billListVo.pageNo = page;
        // Each request asks for 20 records per page.
        billListVo.pageSize = 20;
        proxy.GetBillList(billListVo);
    }
}
