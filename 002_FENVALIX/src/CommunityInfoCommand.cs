/*
 * Runs the community detail page's actions, switching on the notification type rather than its
 * name. The view_enter_event case stores the incoming id on the view and requests details. The
 * house info reply then fills the view, which also saves coordinates in AppProxy for the map
 * button. Collection, download and FourD clicks send the view's id to AppProxy. The purchase and
 * download results start a download, open a payment popup, or change page. The mediator and
 * AppProxy are looked up lazily through the facade, and no case runs until both are found.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using RALNOZA.Core.Manager;
using RALNOZA.Core.Manager.Resource;
using UnityEngine;

public class CommunityInfoCommand : SimpleCommand
{
    public const string NAME = "CommunityInfoCommand";

    /// <summary>
    /// Cached after the first successful lookup; a null lookup is retried on the next access.
    /// </summary>
    private CommunityInfoMediator _mediator;
    public CommunityInfoMediator mediator
    {
        get
        {
            if (_mediator == null)
            {
                _mediator = Facade.RetrieveMediator(CommunityInfoMediator.NAME) as CommunityInfoMediator;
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
    /// Returns without acting when either lookup fails, so even the back click does nothing if the
    /// mediator by that name is not found.
    /// </summary>
    public override void Execute(INotification notification)
    {
        if (mediator == null) return;
        if (proxy == null) return;
        switch (notification.Type)
        {
            case CommunityInfoMediator.COMMUNITYINFO_BACK_CLICK:
                this.SendNotification("ui_back_last_page");
                break;
            // The toggle flips and the proxy gets the new state for the view's id: off becomes on
            // with 1, and on becomes off with 0.
            case CommunityInfoMediator.COMMUNITYINFO_COLLECTION_CLICK:
                if (mediator.view.CB.isOn == false)
                {
                    mediator.view.CB.isOn = true;
                    DebugConsole.Log("户型ID   收藏" + mediator.view.id);
                    proxy.Cancel_HouseCollection(mediator.view.id, 1);
                }
                else
                {
                    mediator.view.CB.isOn = false;
                    DebugConsole.Log("户型ID   取消收藏" + mediator.view.id);
                    proxy.Cancel_HouseCollection(mediator.view.id, 0);
                }
                break;
            case CommunityInfoMediator.COMMUNITYINFO_DOWNLOAD_CLICK:
                // Both download paths send only the house id; they differ just in which proxy
                // method receives it.
                SendPreHouseDownloadVO vo = new SendPreHouseDownloadVO();
                vo.houseId = mediator.view.id;
                proxy.Send_PreHousedownload(vo);      
                break;
            case CommunityInfoMediator.COMMUNITYINFO_FOURD_CLICK:
                SendPreHouseDownloadVO vo2 = new SendPreHouseDownloadVO();
                vo2.houseId = mediator.view.id;
                proxy.Send_PreHousedownload2(vo2);
                break;
            //地图搜索地址
            case CommunityInfoMediator.COMMUNITYINFO_MAPADRESS_CLICK:
                // Reads the coordinates SetData stored, so the house info reply must have arrived
                // first; longitude 120.1 and latitude 30.2 give the data string "120.1,30.2".
                this.SendNotification("ui_show_view_data", new UIViewVO("NavMap", "LayerUI", AppProxy.instance.savecommunityloglatvo.longitude + "," + AppProxy.instance.savecommunityloglatvo.latitude));
                break;

            case "view_enter_event":
                // A null body keeps the previous id and sends no request.
                if(notification.Body!=null)
                {
                    // The id kept here is what the collection, download and FourD cases later
                    // send.
                    mediator.view.id = notification.Body.ToString();
                    DebugConsole.Log("传过来户型ID" + mediator.view.id);
                    var vo3 = new SendCommunityInfoVO();
                    vo3.id = notification.Body.ToString();
                    proxy.Send_GetUnitDetails(vo3);
                }
                break;
            case "net_api_succeedbuild/house/v1/house/info":
                // SetData must run first, since Init reads the data object it stores.
                mediator.view.SetData(notification.Body);
                mediator.view.Init();
                break;
            //购买成功  发送下载接口
            case "PreHouse_Main":
                BackPreHouseVO backDownHouseVO = notification.Body as BackPreHouseVO;
                // isFree equal to 1 downloads at once by order id; any other value opens PayOrder
                // and hands the order id to PayOrderCommand with type OrderStartDownload.
                if (backDownHouseVO.isFree == 1)
                {
                    proxy.HouseDownload_info_main(backDownHouseVO.orderId);
                }
                else
                {
                    SendNotification("ui_show_view", "PayOrder", "LayerPopup");
                    this.SendNotification("PayOrderCommand", backDownHouseVO.orderId, "OrderStartDownload");
                }
                break;
            case "PreHouse_FourD":
                // Same free-or-pay rule as PreHouse_Main, but the free path calls the Fourd
                // download method.
                BackPreHouseVO backDownHouseVO2 = notification.Body as BackPreHouseVO;
                if (backDownHouseVO2.isFree == 1)
                {
                    proxy.HouseDownload_info_Fourd(backDownHouseVO2.orderId);
                }
                else
                {
                    SendNotification("ui_show_view", "PayOrder", "LayerPopup");
                    this.SendNotification("PayOrderCommand", backDownHouseVO2.orderId, "OrderStartDownload");
                }
                break;
            case "HouseDownSuccess_info_main":
                BackDownHouseVO b = notification.Body as BackDownHouseVO;
                // Loads the file at the path derived from houseFileUrl with no callback, then
                // shows a prompt and opens MyPlan.
                QCResourceManager.Instance.GetJson(ToolHelp.GetTextruePath(b.houseFileUrl), null);
                this.SendNotification("GlobalPromptMediator", "户型下载成功");
                this.SendNotification("ui_show_view", "MyPlan", "LayerUI");
                break;
            case "HouseDownSuccess_info_Fourd":
                BackDownHouseVO c = notification.Body as BackDownHouseVO;
                this.SendNotification("ui_show_view", "QCHomeUI", "LayerUI");
                // Asks for a change to the QCHomeUILook4DPage state for the downloaded
                // homeHouseId, passing the current page name and this view as Mono.
                TransitionVO vo4 = new TransitionVO()
                {
                    PageName = HouseModelController.instance.pageName,
                    StateID = StateID.QCHomeUILook4DPage,
                    Look4D = c.homeHouseId,
                    Mono = mediator.view
                };
                QCMessageManager.instance.Dispatch("QCHouseToolCommand", vo4, "QCHouseTool_ChangeState");
                break;
        }
    }
}
