/*
 * Carries out every action the community house-type list page's mediator forwards. Execute
 * branches on the notification type, because the mediator resends each event under this command's
 * name with the original event name as the type. The branches show and hide the room and area
 * picker panels and run the photo path: camera, upload, then the upload page filled with the
 * community's details. They also build house searches: the room and area filter codes live on
 * AppProxy's selectvo, while the search request and its page number live on
 * CommunityYesHouseTypeProxy. The mediator, AppProxy and the page proxy are looked up through the
 * facade on first use and cached.
 */
using EnhancedUI.EnhancedScroller;
using System.Collections.Generic;
using System;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using RALNOZA;
using RALNOZA.Core.Manager;
using UnityEngine;
using UnityEngine.UI;
using RALNOZA.Core.Manager.Resource;

public class CommunityYesHouseTypeCommand : SimpleCommand
{
    public const string NAME = "CommunityYesHouseTypeCommand";
    CommunityYesHouseTypeMediator _mediator;
    AppProxy _proxy;
    string picUrl;
    CommunityYesHouseTypeProxy _selfproxy;
    /// <summary>
    /// Fetched from the facade and cached; if no mediator of this type is registered under that
    /// name, it stays null and is looked up again on the next access.
    /// </summary>
    public CommunityYesHouseTypeMediator mediator
    {
        get
        {
            if (_mediator == null)
            {
                _mediator = Facade.RetrieveMediator(CommunityYesHouseTypeMediator.NAME) as CommunityYesHouseTypeMediator;
            }
            return _mediator;
        }
    }

    /// <summary>
    /// Same lazy lookup, under the name AppProxy.
    /// </summary>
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

    public CommunityYesHouseTypeProxy selfproxy
    {
        get
        {
            if (_selfproxy == null)
            {
                _selfproxy = Facade.RetrieveProxy(CommunityYesHouseTypeProxy.NAME) as CommunityYesHouseTypeProxy;
            }
            return _selfproxy;
        }
    }
    public override void Execute(INotification notification)
    {
        // Both lookups must succeed before any branch runs, because most branches touch the view
        // or the shared upload record.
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
            //返回UI键
            case CommunityYesHouseTypeMediator.COMMUNITYYESHOUSETYPE_BACK_CLICK:
                {
                    SendNotification("ui_back_last_page");
                }
                break;
            //弹出面积选择
            case CommunityYesHouseTypeMediator.COMMUNITYYESHOUSETYPE_AREA_CLICK:
                {
                    // A bottom inset of 0 with a height of 160 sets the area picker flush on the
                    // parent's bottom edge, where it is visible; the area select handler hides it
                    // again with an inset of -500.
                    mediator.view.AreaSelect.SetInsetAndSizeFromParentEdge(RectTransform.Edge.Bottom, 0, 160);
                }
                break;
            //创建户型按钮
            case CommunityYesHouseTypeMediator.COMMUNITYYESHOUSETYPE_CREATHOUSETYPE_CLICK:
                {
                    // The camera is given the upload-image event name, which the mediator also
                    // listens for and forwards to the branch below.
                    TMonoSingleton<QC_SDK>.Instance.OpenCamera(CommunityYesHouseTypeMediator.COMMUNITYYESHOUSETYPE_UPLOADIMAGE);
                }
                break;
            //相机图片上传
            case CommunityYesHouseTypeMediator.COMMUNITYYESHOUSETYPE_UPLOADIMAGE:
                {
                    // The Loading popup stays up until the upload-finished branch removes it.
                    SendNotification("ui_show_view", "Loading", "LayerPopup");

                    byte[] data = (notification.Body as BackPhotoAlbumImageVO).ImageData;

                    // The bytes are kept on the upload record because the upload page builds its
                    // photo from them in Init.
                    proxy.uploadhousepicvo.imgData = data;
                    UploadManager.instance.Add(new UploadVO(EResourcesModuleNameType.House, "testImage1", string.Empty, data));
                }
                break;
            //接收图片上传完成回调
            case "upload_finished_event":
                {

                    // Only the last response's visitUrl survives the loop; with an empty list,
                    // picUrl keeps whatever this command held before.
                    List<UploadResponseVO> list = (List<UploadResponseVO>)notification.Body;

                    foreach (UploadResponseVO item in list)
                    {

                        picUrl = item.visitUrl;

                    }
                    proxy.uploadhousepicvo.userUploadUrl = picUrl;
                    // The community details come from the list data set on view entry, so this
                    // branch relies on view_enter_event having run first.
                    proxy.uploadhousepicvo.villageId = mediator.view.communityListData.CommunityID;
                    proxy.uploadhousepicvo.name = mediator.view.communityListData.CommunityName;
                    proxy.uploadhousepicvo.longitude = mediator.view.communityListData.longitude;
                    proxy.uploadhousepicvo.latitude = mediator.view.communityListData.latitude;
                    proxy.uploadhousepicvo.adress = mediator.view.communityListData.addrFullInfo;
                    proxy.uploadhousepicvo.HouseNum = mediator.view.communityListData.CommunityNum;
                    SendNotification("ui_remove_view", "Loading", "LayerPopup");
                    // The upload page is shown only after the record is filled, because the page
                    // reads the record's name and image bytes.
                    SendNotification("ui_show_view", CommunityUploadHouseTypePage.NAME);
                }
                break;
            //选择房型按钮
            case CommunityYesHouseTypeMediator.COMMUNITYYESHOUSETYPE_HOUSEWEAR_CLICK:
                {
                    mediator.view.HouseSelect.SetInsetAndSizeFromParentEdge(RectTransform.Edge.Bottom, 0, 160);
                }
                break;
            case CommunityYesHouseTypeMediator.COMMUNITYYESHOUSETYPE_MAPADRESS_CLICK:
                {
                    if (AppProxy.instance.savecommunityloglatvo.longitude.ToString() != null && AppProxy.instance.savecommunityloglatvo.latitude.ToString() != null)
                    {
                        // The map view receives the coordinates as one string, longitude first:
                        // 121.5 and 31.2 give "121.5,31.2".
                        SendNotification("ui_show_view_data", new UIViewVO("NavMap", "LayerUI", AppProxy.instance.savecommunityloglatvo.longitude + "," + AppProxy.instance.savecommunityloglatvo.latitude));
                    }
                    else
                    {
                        SendNotification("GlobalPromptMediator", "当前小区经纬度异常");
                    }
                }
                break;
            case "view_enter_event":
                {
                    if (notification.Body != null)
                    {
                        mediator.view.communityListData = notification.Body as CommunityListData;
                        // The community ID goes into the page proxy before the view resets, so
                        // every later InitData builds search requests for this community.
                        selfproxy.setCommunityID(mediator.view.communityListData.CommunityID);
                        mediator.view.RestData();
                        mediator.view.Init();
                        mediator.view.ClearSort();
                    }
                }
                break;
            //选择居室页面，点击Toggle
            case CommunityYesHouseTypeMediator.COMMUNITYYESHOUSETYPE_HOUSETOGGLESELECT_CLICK:
                {
                    // OnselectHouse writes the chosen room code first. InitData then replaces the
                    // request with a fresh page-1, size-32 one, which is why both filters are
                    // copied in only after it.
                    OnselectHouse(true);
                    selfproxy.InitData();
                    selfproxy.vo.roomNum = AppProxy.instance.selectvo.roomnum;
                    selfproxy.vo.areaPeriod = AppProxy.instance.selectvo.area;
                    proxy.Send_HouseSearch(selfproxy.vo);
                }
                break;
            //选择面积页面，点击Toggle
            case CommunityYesHouseTypeMediator.COMMUNITYYESHOUSETYPE_AREATOGGLESELECT_CLICK:
                {
                    // Same order as the room branch, but here the area code is what changed; a new
                    // filter restarts the search at page 1.
                    OnselectArea(true);
                    selfproxy.InitData();
                    selfproxy.vo.roomNum = AppProxy.instance.selectvo.roomnum;
                    selfproxy.vo.areaPeriod = AppProxy.instance.selectvo.area;
                    AppProxy.instance.Send_HouseSearch(selfproxy.vo);
                }
                break;
            //初始化，恢复启用
            case CommunityYesHouseTypeMediator.COMMUNITYYESHOUSETYPE_ENABLE_INIT:
                {
                    // Discards any previous request and its page position.
                    selfproxy.InitData();

                }
                break;
            //二手房信息数据改变时更新UI视图传输过来的数据
            case CommunityYesHouseTypeMediator.COMMUNITYYESHOUSETYPE_DATA_CHANGE:
                {
                    BackCommunityYesHouseTypeVO eybd = notification.Body as BackCommunityYesHouseTypeVO;
                    mediator.view.SetData(notification.Body);

                }
                break;
            case CommunityYesHouseTypeMediator.COMMUNITYYESHOUSETYPE_UPDATEPAGE:
                {
                    // Loads the next page of the current search: the request is kept, its page
                    // number goes up by one (1 to 2 on the first call), and the current filters
                    // are reapplied. It needs a request that InitData built earlier.
                    selfproxy.SetPageNo();
                    selfproxy.seta(AppProxy.instance.selectvo.roomnum, AppProxy.instance.selectvo.area);

                    proxy.Send_HouseSearch(selfproxy.vo);
                }
                break;
            // 跳转房型详情
            case CommunityYesHouseTypeMediator.COMMUNITYYESHOUSETYPE_SELECTHOUSE:
                {
                    // The body, the item chosen in the list, becomes the data of the CommunityInfo
                    // view.
                    SendNotification("ui_show_view_data", new UIViewVO("CommunityInfo", "LayerUI", notification.Body));

                }
                break;
        }


    }
    /// <summary>
    /// Reads the picker state instead of using the argument. Each active toggle under the group
    /// that is on is matched by name to a room code, from 0 for unlimited to 5. Its label is copied
    /// to the view's room text and the picker slides away. Unlisted names are ignored, and if
    /// several toggles were on, the last one in hierarchy order would win.
    /// </summary>
    public void OnselectHouse(bool arg)
    {
        Toggle[] toggles = mediator.view.HouseGroup.GetComponentsInChildren<Toggle>();
        foreach (var item in toggles)
        {
            if (item.isOn)
            {
                switch (item.name)
                {
                    case "HouseUnlimited":
                        {

                            mediator.view.Housewear.text = item.transform.Find("Label").GetComponent<Text>().text;
                            AppProxy.instance.selectvo.roomnum = 0;
                            // An inset of -500 with a height of 100 places the panel 500 to 400
                            // units below the parent's bottom edge, out of view.
                            mediator.view.HouseSelect.SetInsetAndSizeFromParentEdge(RectTransform.Edge.Bottom, -500, 100);
                        }

                        break;
                    case "Oneresidence":
                        mediator.view.Housewear.text = item.transform.Find("Label").GetComponent<Text>().text;
                        AppProxy.instance.selectvo.roomnum = 1;
                        mediator.view.HouseSelect.SetInsetAndSizeFromParentEdge(RectTransform.Edge.Bottom, -500, 100);

                        break;
                    case "Tworesidence":
                        mediator.view.Housewear.text = item.transform.Find("Label").GetComponent<Text>().text;
                        AppProxy.instance.selectvo.roomnum = 2;
                        mediator.view.HouseSelect.SetInsetAndSizeFromParentEdge(RectTransform.Edge.Bottom, -500, 100);

                        break;
                    case "Threeresidence":
                        mediator.view.Housewear.text = item.transform.Find("Label").GetComponent<Text>().text;
                        AppProxy.instance.selectvo.roomnum = 3;
                        mediator.view.HouseSelect.SetInsetAndSizeFromParentEdge(RectTransform.Edge.Bottom, -500, 100);

                        break;
                    case "Fourresidence":
                        mediator.view.Housewear.text = item.transform.Find("Label").GetComponent<Text>().text;
                        AppProxy.instance.selectvo.roomnum = 4;
                        mediator.view.HouseSelect.SetInsetAndSizeFromParentEdge(RectTransform.Edge.Bottom, -500, 100);

                        break;
                    case "MorethanFiveresidence":
                        mediator.view.Housewear.text = item.transform.Find("Label").GetComponent<Text>().text;
                        AppProxy.instance.selectvo.roomnum = 5;
                        mediator.view.HouseSelect.SetInsetAndSizeFromParentEdge(RectTransform.Edge.Bottom, -500, 100);

                        break;
                    default:
                        break;
                }
            }
        }
    }
    /// <summary>
    /// Same scheme for the area picker: names map to area codes from 0 for unlimited through 8, so
    /// Area70to90 gives 3, and the chosen label replaces the area text.
    /// </summary>
    public void OnselectArea(bool arg)
    {
        Toggle[] toggles = mediator.view.AreaGroup.GetComponentsInChildren<Toggle>();
        foreach (var item in toggles)
        {
            if (item.isOn)
            {
                switch (item.name)
                {
                    case "AreaUnlimited":
                        mediator.view.Area.text = item.transform.Find("Label").GetComponent<Text>().text;
                        AppProxy.instance.selectvo.area = 0;
                        mediator.view.AreaSelect.SetInsetAndSizeFromParentEdge(RectTransform.Edge.Bottom, -500, 100);

                        break;
                    case "Area50below":
                        mediator.view.Area.text = item.transform.Find("Label").GetComponent<Text>().text;
                        AppProxy.instance.selectvo.area = 1;
                        mediator.view.AreaSelect.SetInsetAndSizeFromParentEdge(RectTransform.Edge.Bottom, -500, 100);

                        break;
                    case "Area50to70":
                        mediator.view.Area.text = item.transform.Find("Label").GetComponent<Text>().text;
                        AppProxy.instance.selectvo.area = 2;
                        mediator.view.AreaSelect.SetInsetAndSizeFromParentEdge(RectTransform.Edge.Bottom, -500, 100);

                        break;
                    case "Area70to90":
                        mediator.view.Area.text = item.transform.Find("Label").GetComponent<Text>().text;
                        AppProxy.instance.selectvo.area = 3;
                        mediator.view.AreaSelect.SetInsetAndSizeFromParentEdge(RectTransform.Edge.Bottom, -500, 100);

                        break;
                    case "Area90to110":
                        mediator.view.Area.text = item.transform.Find("Label").GetComponent<Text>().text;
                        AppProxy.instance.selectvo.area = 4;
                        mediator.view.AreaSelect.SetInsetAndSizeFromParentEdge(RectTransform.Edge.Bottom, -500, 100);

                        break;
                    case "Area110to130":
                        mediator.view.Area.text = item.transform.Find("Label").GetComponent<Text>().text;
                        AppProxy.instance.selectvo.area = 5;
                        mediator.view.AreaSelect.SetInsetAndSizeFromParentEdge(RectTransform.Edge.Bottom, -500, 100);

                        break;
                    case "Area130to150":
                        mediator.view.Area.text = item.transform.Find("Label").GetComponent<Text>().text;
                        AppProxy.instance.selectvo.area = 6;
                        mediator.view.AreaSelect.SetInsetAndSizeFromParentEdge(RectTransform.Edge.Bottom, -500, 100);

                        break;
                    case "Area150to200":
                        mediator.view.Area.text = item.transform.Find("Label").GetComponent<Text>().text;
                        AppProxy.instance.selectvo.area = 7;
                        mediator.view.AreaSelect.SetInsetAndSizeFromParentEdge(RectTransform.Edge.Bottom, -500, 100);

                        break;
                    case "Morethan200":
                        mediator.view.Area.text = item.transform.Find("Label").GetComponent<Text>().text;
                        AppProxy.instance.selectvo.area = 8;
                        mediator.view.AreaSelect.SetInsetAndSizeFromParentEdge(RectTransform.Edge.Bottom, -500, 100);
                        break;
                    default:
                        break;
                }
            }
        }
    }

}
