/*
 * Carries out every action from the "My Plan" page, branching on notification.Type. The selected
 * HouseData is shared through MyPlanProxy.data. The download, pay and upload actions store it
 * first, and the later asynchronous results read it back. Those results are the download failing,
 * in progress or finished, the camera image, and the upload finishing, so each applies to the most
 * recently selected order. Status changes are written to that record, and failed and finished
 * downloads are also saved in PlayerPrefsManager under the orderId. Each change goes back out
 * under the event's name with type "MyPlanMediator". Paging uses MyPlanProxy.vo: view entry resets
 * it, and each page-update request advances it before sending it through AppProxy.
 */
using DG.Tweening;
using EnhancedUI.EnhancedScroller;
using PureMVC.Interfaces;
using RALNOZA;
using RALNOZA.Core.Main;
using RALNOZA.Core.Manager.Resource;
using System.Collections.Generic;

/// <summary>
/// 个人中心中我的计划命令类
/// </summary>
public class MyPlanCommand : PureMVC.Patterns.SimpleCommand
{
    /// <summary>
    /// 名称
    /// </summary>
    public new const string NAME = "MyPlanCommand";

    /// <summary>
    /// Cached mediator, looked up on first use by its class name.
    /// </summary>
    private MyPlanMediator _mediator;

    public MyPlanMediator mediator
    {
        get
        {
            if (_mediator == null)
            {
                _mediator = Facade.RetrieveMediator(typeof(MyPlanMediator).Name) as MyPlanMediator;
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
                // The shared proxy that sends the download and order-list requests.
                _proxy = Facade.RetrieveProxy("AppProxy") as AppProxy;
            }

            return _proxy;
        }
    }

    private MyPlanProxy _selfproxy;

    public MyPlanProxy selfproxy
    {
        get
        {
            if (_selfproxy == null)
            {
                // MyPlanProxy must be registered as "MyPlanProxy". Execute does not check it, and
                // every case that uses it needs it.
                _selfproxy = Facade.RetrieveProxy("MyPlanProxy") as MyPlanProxy;
            }

            return _selfproxy;
        }
    }

    /// <summary>
    /// Cell heights keyed by cellIdentifier: "Floor" rows are 60 and "House" rows are 700, matching
    /// the item classes' comments.
    /// </summary>
    private static Dictionary<string, int> wh = new Dictionary<string, int>() { { "Floor", 60 }, { "House", 700 } };
    public override void Execute(INotification notification)
    {
        // Returns early when either lookup fails, so nothing below runs.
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
            case "MyPlanMediatorback":
                //返回
                if (mediator.view.flag == true)
                {
                    SendNotification("ui_back_last_page");
                }
                else
                {
                    SendNotification("ui_show_view", "My", "LayerUI");
                }
                break;
            case "MyPlanMediatordownload":
                //下载
                MyPlan.HouseData housedownloaddata = notification.Body as MyPlan.HouseData;
                // The record is stored before the request so that the later download status events
                // update this order.
                selfproxy.data = housedownloaddata;
                proxy.HouseDownload_myplan(housedownloaddata.orderId);
                break;
            case "MyPlanMediatorpay":
                //支付
                MyPlan.HouseData pay = notification.Body as MyPlan.HouseData;
                selfproxy.data = pay;
                SendNotification("ui_show_view", "PayOrder", "LayerPopup");
                // For example, an orderType of 1 sends "OrderStart"; 0 or any other value sends
                // "OrderStartDownload". Both carry the orderId.
                if (pay.orderType == 1)
                {
                    SendNotification("PayOrderCommand", pay.orderId, "OrderStart");
                }
                else
                {
                    SendNotification("PayOrderCommand", pay.orderId, "OrderStartDownload");
                }
                break;
            case "MyPlanMediatordownsuccess":
                BackDownHouseVO housedata = notification.Body as BackDownHouseVO;
                // Test, development and production all make the same GetJson call on the file
                // URL's path; any other environment loads nothing.
                if (QCConfig.currentEnvironment == RALNOZA.Core.Main.QCDefaults.ENVIRONMENT_TYPE.TEST ||
               QCConfig.currentEnvironment == RALNOZA.Core.Main.QCDefaults.ENVIRONMENT_TYPE.DEVELOPMENT)
                {
                    TMonoSingleton<QCResourceManager>.Instance.GetJson(ToolHelp.GetTextruePath(housedata.houseFileUrl));
                }
                else if (QCConfig.currentEnvironment == RALNOZA.Core.Main.QCDefaults.ENVIRONMENT_TYPE.PRODUCTION)
                {
                    TMonoSingleton<QCResourceManager>.Instance.GetJson(ToolHelp.GetTextruePath(housedata.houseFileUrl));
                }
                break;
            case "MyPlanMediatorselecthouse":
                MyPlan.HouseData datahouse = notification.Body as MyPlan.HouseData;
                DebugConsole.Log(datahouse.orderStatus);
                // Only raw statuses 3, 4, 5 or 6 open CommunityInfo for the houseId; any other
                // status ignores the click.
                if (datahouse.orderStatus == 3 || datahouse.orderStatus == 4 || datahouse.orderStatus == 5 || datahouse.orderStatus == 6)
                {
                    SendNotification("ui_show_view_data", new UIViewVO("CommunityInfo", "LayerUI", datahouse.houseId));
                }
                break;
            case "MyPlanMediatorupload":
                MyPlan.HouseData data = notification.Body as MyPlan.HouseData;
                selfproxy.data = data;
                // The camera result comes back as "MyPlanMediatoruploadimage", and that case reads
                // the record stored just above.
                TMonoSingleton<QC_SDK>.Instance.OpenCamera("MyPlanMediatoruploadimage");
                DebugConsole.Log("上传户型");
                break;
            case "MyPlanMediatordownfail":
                // Download events that arrive before any record has been selected are ignored.
                if (selfproxy.data == null)
                    return;
                selfproxy.data.orderStatus = (int)HouseOrderStatus.DownFail;
                // Saved so that HouseItem.SetData shows DownFail after rebinding. The Downing
                // status below is not saved.
                PlayerPrefsManager.SetInt(selfproxy.data.orderId, selfproxy.data.orderStatus);
                SendNotification("MyPlanMediatordownfail", selfproxy.data, "MyPlanMediator");
                break;
            case "MyPlanMediatordowning":
                if (selfproxy.data == null)
                    return;
                selfproxy.data.orderStatus = (int)HouseOrderStatus.Downing;
                SendNotification("MyPlanMediatordowning", selfproxy.data, "MyPlanMediator");
                break;

            case "MyPlanMediatordownover":
                if (selfproxy.data == null)
                    return;
                selfproxy.data.orderStatus = (int)HouseOrderStatus.DownOver;
                PlayerPrefsManager.SetInt(selfproxy.data.orderId, selfproxy.data.orderStatus);
                SendNotification("MyPlanMediatordownover", selfproxy.data, "MyPlanMediator");
                break;
            case "MyPlanMediatoruploadimage":
                BackPhotoAlbumImageVO image = notification.Body as BackPhotoAlbumImageVO;
                byte[] currentimagedata = image.ImageData;
                // The bytes are kept on the record so the upload-finished case can hand them to
                // AppProxy's upload VO.
                selfproxy.data.imgData = currentimagedata;
                UploadManager.instance.Add(new UploadVO(EResourcesModuleNameType.House, "testImage1", string.Empty, currentimagedata));
                break;
            case "MyPlanMediatorpaymentsuccess":
                SendNotification("ui_show_view_data", new UIViewVO("PayOrder", "LayerPopup", notification.Body));
                break;
            case "upload_finished_event":
                List<UploadResponseVO> urivo = (List<UploadResponseVO>)notification.Body;
                foreach (UploadResponseVO uri in urivo)
                {
                    // Keeps the part from the first "/house" to the end, so "x/house/a.png"
                    // becomes "/house/a.png". With several responses, the last one wins.
                    selfproxy.data.picUrl = uri.visitUrl.Substring(uri.visitUrl.IndexOf("/house"), uri.visitUrl.Length - uri.visitUrl.IndexOf("/house"));
                }
                // The shared upload VO is filled before the upload page is shown, so that page
                // opens with this image, name and URL.
                AppProxy.instance.uploadhousepicvo.userUploadUrl = selfproxy.data.picUrl;
                AppProxy.instance.uploadhousepicvo.name = selfproxy.data.villageName;
                AppProxy.instance.uploadhousepicvo.imgData = selfproxy.data.imgData;
                SendNotification("ui_show_view", "CommunityUploadHouseType");
                SendNotification("CommunityUploadHouseTypeCommand", selfproxy.data.houseId, "Reupload");
                // Set to Wait only in memory and not saved, unlike the download failure and finish
                // statuses.
                selfproxy.data.orderStatus = (int)HouseOrderStatus.Wait;
                SendNotification("MyPlanMediatoruploadsucess", selfproxy.data, "MyPlanMediator");
                break;
            case "MyPlanMediatorupdatepage":
                // The page number is advanced before the request is sent. Right after InitData the
                // first update sends page 2, which requires vo to have been created by
                // "view_enter_event".
                selfproxy.AddpageNo();
                proxy.Send_Orders(selfproxy.vo);
                break;
            case "MyPlanMediatordata_change":
                SendNotification("MyPlanMediatordata_change", notification.Body, "MyPlanMediator");
                break;
            case "view_enter_event":
                // Resets paging to page 1 with 9 rows each time the view is entered.
                selfproxy.InitData();
                break;
        }
    }
}
