/*
 * Carries out the community-created screen's actions. It receives events from the mediator under
 * this command's name, with the event kind in the notification type. After resolving and caching
 * the mediator and AppProxy, it handles back navigation, the navigation map at the community's
 * coordinates, opening the camera, and filling the view on entry. A chosen photo shows a loading
 * popup and queues an upload with UploadManager. When the upload finished event returns, it copies
 * the last URL and the view's CreatSuccesVO details into the shared upload record, removes the
 * popup and shows the house type screen.
 */
using RALNOZA.Core.Manager;
using System.Collections.Generic;
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class CommunityCreatSuccessCommand:SimpleCommand
{
    public const string NAME = "CommunityCreatSuccessCommand";
    /// <summary>
    /// Held on the command instance and set from the upload results in the finished-event case.
    /// </summary>
    string picUrl;

    private CommunityCreatSuccessMediator _mediator;

    public CommunityCreatSuccessMediator mediator
    {
        get
        {
            if (_mediator == null)
            {
                _mediator = Facade.RetrieveMediator(CommunityCreatSuccessMediator.NAME) as CommunityCreatSuccessMediator;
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

        // Switches on Type because the mediator puts the original event name there.
        switch(notification.Type)
        {
            case CommunityCreatSuccessMediator.COMMUNITYCREATSUCCESS_AREA_CLICK:
                break;
            case CommunityCreatSuccessMediator.COMMUNITYCREATSUCCESS_BACK_CLICK:
                SendNotification("ui_back_last_page");
                break;
            case CommunityCreatSuccessMediator.COMMUNITYCREATSUCCESS_HOUSEWEAR_CLICK:
                break;

            case CommunityCreatSuccessMediator.COMMUNITYCREATSUCCESS_MAPADRESS_CLICK:
                // Payload text is "longitude,latitude" taken from the view's CreatSuccesVO: 120.15
                // and 30.28 give "120.15,30.28".
                SendNotification("ui_show_view_data", new UIViewVO("NavMap", "LayerUI", mediator.view.creatSuccesVO.longitude + "," + mediator.view.creatSuccesVO.latitude)); ;
                break;

            case CommunityCreatSuccessMediator.COMMUNITYCREATSUCCESS_UPLOAD_CLICK:
                // The SDK is given the uploadimage event name, and the mediator listens for that
                // same name to receive the chosen photo.
                QC_SDK.Instance.OpenCamera(CommunityCreatSuccessMediator.COMMUNITYCREATSUCCESS_UPLOADIMAGE);
                break;
            case "view_enter_event":
                // SetData runs only when the enter event carries a body.
                if (notification.Body != null)
                    mediator.view.SetData(notification.Body);
                break;

            case CommunityCreatSuccessMediator.COMMUNITYCREATSUCCESS_UPLOADIMAGE:
                SendNotification("ui_show_view", "Loading", "LayerPopup");
                // The body is read as a BackPhotoAlbumImageVO to get the raw image bytes.
                byte[] imageData = (notification.Body as BackPhotoAlbumImageVO).ImageData;
                // The bytes are kept in the shared upload record as well as queued for upload.
                proxy.uploadhousepicvo.imgData = imageData;
                // The loading popup opened above stays up until the upload finished event removes
                // it.
                UploadManager.instance.Add(new UploadVO(EResourcesModuleNameType.House, "testImage1", string.Empty, imageData));
                break;

            case "upload_finished_event":
                List<UploadResponseVO> uploadResult = (List<UploadResponseVO>)notification.Body;

                // Each item overwrites picUrl, so with two results the second item's visitUrl is
                // the one kept.
                foreach (var item in uploadResult)
                {
                    picUrl = item.visitUrl;
                }
                DebugConsole.Log("地址  " + picUrl);
                proxy.uploadhousepicvo.userUploadUrl = picUrl;
                // Community details come from the view's CreatSuccesVO, so SetData must have run
                // on entry before the upload finishes.
                proxy.uploadhousepicvo.villageId = mediator.view.creatSuccesVO.villageId;
                proxy.uploadhousepicvo.name = mediator.view.creatSuccesVO.name;
                proxy.uploadhousepicvo.longitude = mediator.view.creatSuccesVO.longitude;
                proxy.uploadhousepicvo.latitude = mediator.view.creatSuccesVO.latitude;
                proxy.uploadhousepicvo.adress = mediator.view.creatSuccesVO.addr;
                SendNotification("ui_remove_view", "Loading", "LayerPopup");
                // The house type screen opens only after the record has been filled and the popup
                // removed.
                SendNotification("ui_show_view", "CommunityUploadHouseType");
                break;
        }
    }
}
