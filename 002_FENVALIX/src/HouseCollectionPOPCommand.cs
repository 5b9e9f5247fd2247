/*
 * Carries out the house collection popup's actions after resolving HouseCollectionPOPMediator and
 * AppProxy. The download button fetches an owned house, opens MyPlan, or asks the proxy to build a
 * pre-download order. The order-build reply then routes to payment or, for a free order, requests
 * the download. The download reply starts loading the house JSON through the resource manager.
 */
using System;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class HouseCollectionPOPCommand : SimpleCommand
{
	public new const string NAME = "HouseCollectionPOPCommand";
	private HouseCollectionPOPMediator _mediator;
	private AppProxy _proxy;
	/// <summary>
	/// 真正执行该命令的方法体
	/// </summary>
	/// <param name="notification">由中心传递过来的参数</param>
	public override void Execute(INotification notification)
	{
		if(mediator == null)
			return;
		if(proxy == null)
			return;

		switch(notification.Type)
		{
			case HouseCollectionPOPMediator.HOUSECOLLECTIONPOP_CANCELBTN_CLICK:
				SendNotification("ui_remove_view", "HouseCollectionPOP", "LayerPopup");
			break;
			case HouseCollectionPOPMediator.HOUSECOLLECTIONPOP_OKDOWNLOADBTN_CLICK:
				// Status 1 takes the direct path: a non-empty homeHouseId is fetched with
				// HouseGet, and a null or empty one opens MyPlan. Any other status sends the
				// view's houseId for a pre-download order.
				if (mediator.view.hotel1.status == 1)
                {
                    DebugConsole.Log("去下载了");
                    if (!string.IsNullOrEmpty(mediator.view.hotel1.homeHouseId))
                    {
                        proxy.HouseGet(mediator.view.hotel1.homeHouseId);
                        
                    }
                    else
                    {
                        SendNotification("ui_show_view", "MyPlan");
                    }
                    
                }
                else
                {
                    SendPreHouseDownloadVO sendPreDownloadVO = new SendPreHouseDownloadVO();
                    sendPreDownloadVO.houseId = mediator.view.hotel1.houseId;
                    proxy.Send_PreHousedownload1(sendPreDownloadVO);
                }					
			break;
			case "net_api_succeedbuild/house/v1/order/build":
                BackPreHouseVO backPreHouse = (BackPreHouseVO)notification.Body;
                // With isFree 0, the popup is replaced by PayOrder on the popup layer and
                // PayOrderCommand receives the orderId. Any other value requests the download for
                // that order directly.
                if (backPreHouse.isFree == 0)
                {
                    SendNotification("ui_remove_view", "HouseCollectionPOP", "LayerPopup");
                    SendNotification("ui_show_view", "PayOrder", "LayerPopup");
                    SendNotification("PayOrderCommand", backPreHouse.orderId , "OrderStartDownload");
                }
                else
                {
                    proxy.HouseDownloadPop(backPreHouse.orderId);
                }				
            break;
            case "HouseDownloadPop":
                BackDownHouseVO backDownHouse = (BackDownHouseVO)notification.Body;
                //插入一个解析json的命令
                if (RALNOZA.Core.Main.QCConfig.currentEnvironment == RALNOZA.Core.Main.QCDefaults.ENVIRONMENT_TYPE.TEST ||
                    RALNOZA.Core.Main.QCConfig.currentEnvironment == RALNOZA.Core.Main.QCDefaults.ENVIRONMENT_TYPE.DEVELOPMENT)
                {

                    // Only the test, development and production environments request the file.
                    // Each asks for the path GetTextruePath builds from houseFileUrl, with a null
                    // callback.
                    TMonoSingleton<RALNOZA.Core.Manager.Resource.QCResourceManager>.Instance.GetJson(ToolHelp.GetTextruePath(backDownHouse.houseFileUrl), null);
                }
                else if (RALNOZA.Core.Main.QCConfig.currentEnvironment == RALNOZA.Core.Main.QCDefaults.ENVIRONMENT_TYPE.PRODUCTION)
                {

                    TMonoSingleton<RALNOZA.Core.Manager.Resource.QCResourceManager>.Instance.GetJson(ToolHelp.GetTextruePath(backDownHouse.houseFileUrl), null);
                }

                break;
		}
	}

	/// <summary>
	/// 作用：获取该模块的Mediator
	/// </summary>
    public HouseCollectionPOPMediator mediator { get { if (_mediator == null) { _mediator = Facade.RetrieveMediator(HouseCollectionPOPMediator.NAME) as HouseCollectionPOPMediator; } return _mediator; } }

	/// <summary>
	/// 作用：获取该模块对应的Proxy
	/// </summary>
    public AppProxy proxy { get { if (_proxy == null) { _proxy = Facade.RetrieveProxy("AppProxy") as AppProxy; } return _proxy; } }
}
