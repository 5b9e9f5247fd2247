/*
 * Drives the page where a user submits a house layout for a community. The mediator forwards the
 * page's button events to CommunityUploadHouseTypeCommand, with the incoming name as the type. The
 * command also handles types the mediator never sends: IsFree, IsPay, Reupload and the house check
 * response. Submitting validates the room count and area text, then sends a
 * SendCommunityUploadHouseTypeVO through AppProxy, with ids from AppProxy's upload record or,
 * after Reupload, from the page's vo. OnselectHouse reads the room count from HouseGroup's toggles
 * and moves HouseSelect from a top inset of 830 back to -100.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using RALNOZA.Core.Manager.Resource; 
using RALNOZA.Core.Manager;
using PureMVC.Interfaces;
using PureMVC.Patterns;



public class CommunityUploadHouseTypeCommand : SimpleCommand
{
    public new const string NAME = "CommunityUploadHouseTypeCommand";

    private CommunityUploadHouseTypeMediator _mediator;

    private AppProxy _proxy;

    public CommunityUploadHouseTypeCommand()
    {


    }
    /// <summary>
    /// Returns early unless the mediator and the AppProxy are both registered, since every later
    /// case relies on mediator.view.
    /// </summary>
    public override void Execute(INotification notification)
    {
        if (mediator == null)
            return;
        if (proxy == null)
            return;
        switch (notification.Type)
        {
            case CommunityUploadHouseTypeMediator.COMMUNITYUPLOADHOUSETYPE_BACK_CLICK:

                SendNotification("ui_back_last_page");
                break;
            case CommunityUploadHouseTypeMediator.COMMUNITYUPLOADHOUSETYPE_FREEUPLOAD_CLICK:
                // flag decides where the ids come from. When true, the village id comes from
                // proxy.uploadhousepicvo and houseId is empty; when false (set by Reupload), both
                // ids come from the page's vo.
                if( mediator.view.flag)
                {
                    // Only the exact text "0" is rejected here; text such as "0.0" goes on to the
                    // next checks.
                    if(mediator.view.Area.text == "0")
                    {
                        SendNotification("GlobalPromptMediator", "面积不可为0");
                        return;
                    }
                    else if( mediator.view.roomNum == 0 || string.IsNullOrEmpty(mediator.view.Area.text))
                    {
                        // roomNum stays 0 until OnselectHouse records a toggle, so submitting with
                        // no layout chosen or with an empty area shows this required-fields
                        // prompt.
                        SendNotification("GlobalPromptMediator", "居室和户型面积为必填项");
                    }else
                    {
                        SendCommunityUploadHouseTypeVO _UploadHouseTypeData = new SendCommunityUploadHouseTypeVO();
                        // Keeps the URL from the first "/house" to its end, so "a/b/house/1.jpg"
                        // becomes "/house/1.jpg". If "/house" is absent, IndexOf returns -1 and
                        // Substring throws ArgumentOutOfRangeException.
                        _UploadHouseTypeData.userUploadUrl = proxy.uploadhousepicvo.userUploadUrl.Substring(proxy.uploadhousepicvo.userUploadUrl.IndexOf("/house"), proxy.uploadhousepicvo.userUploadUrl.Length - proxy.uploadhousepicvo.userUploadUrl.IndexOf("/house"));
                        _UploadHouseTypeData.roomNum = mediator.view.roomNum;
                        _UploadHouseTypeData.villageId = proxy.uploadhousepicvo.villageId;
                        _UploadHouseTypeData.area = Convert.ToDouble(mediator.view.Area.text);
                        _UploadHouseTypeData.houseId = string.Empty;
                        proxy.Send_UploadHousePic(_UploadHouseTypeData);
                    }
                }else
                {
                    if (mediator.view.Area.text == "0")
                    {
                        SendNotification("GlobalPromptMediator", "面积不可为0");
                        return;
                    }
                    else if (mediator.view.roomNum == 0 || string.IsNullOrEmpty(mediator.view.Area.text))
                    {
                        SendNotification("GlobalPromptMediator", "居室和户型面积为必填项");
                    }else
                    {
                        SendCommunityUploadHouseTypeVO _UploadHouseTypeData = new SendCommunityUploadHouseTypeVO();
                        _UploadHouseTypeData.userUploadUrl = proxy.uploadhousepicvo.userUploadUrl.Substring(proxy.uploadhousepicvo.userUploadUrl.IndexOf("/house"), proxy.uploadhousepicvo.userUploadUrl.Length - proxy.uploadhousepicvo.userUploadUrl.IndexOf("/house"));
                        _UploadHouseTypeData.roomNum = mediator.view.roomNum;
                        // In this branch the village and house ids are read from the page's vo
                        // instead of AppProxy.
                        _UploadHouseTypeData.villageId = mediator.view.vo.villageId;
                        _UploadHouseTypeData.area = Convert.ToDouble(mediator.view.Area.text);
                        DebugConsole.Log(mediator.view.vo.houseId);
                        _UploadHouseTypeData.houseId = mediator.view.vo.houseId;
                        proxy.Send_UploadHousePic(_UploadHouseTypeData);
                    }
                }                             
                break;
            case CommunityUploadHouseTypeMediator.COMMUNITYUPLOADHOUSETYPE_HOUSEWEAR_CLICK:
                // Places HouseSelect 830 units below its parent's top edge with a height of 100.
                // OnselectHouse later sets the inset to -100, which puts it just above that edge.
                mediator.view.HouseSelect.SetInsetAndSizeFromParentEdge(RectTransform.Edge.Top, 830, 100);
                break;

            case CommunityUploadHouseTypeMediator.COMMUNITYUPLOADHOUSETYPE_MAPADRESS_CLICK:
                // NavMap receives the upload record's coordinates as one "longitude,latitude"
                // string, for example "12.5,34.25".
                SendNotification("ui_show_view_data",
                        new UIViewVO("NavMap", "LayerUI",
                        AppProxy.instance.uploadhousepicvo.longitude + "," + AppProxy.instance.uploadhousepicvo.latitude));
                break;
            case "view_enter_event":
                //清空选择条再次重新选择
                mediator.view.HouseGroup.SetAllTogglesOff();
                mediator.view.Init();
                // First is called with "first" on entry and with "again" after the house check
                // response.
                mediator.view.First("first");
                break;
            case "IsFree":
                // The body must be a BackIsFreeVO. An isFree of 0 labels the button as a submit;
                // any other value labels it as free creation.
                int arg = (notification.Body as BackIsFreeVO).isFree;
                if (arg == 0)
                {
                    mediator.view.IsFreeUpload.text = "提交";
                }
                else
                {
                    mediator.view.IsFreeUpload.text = "免费创建";
                }
                break;
            case "IsPay":
                // An isFree of 0 opens the PayOrder popup and starts the order with the returned
                // orderId. Any other value goes straight to CommunityCreatCommunityAndHouse.
                BackUploadhousepicVO isPayData = notification.Body as BackUploadhousepicVO;

                if (isPayData.isFree == 0)
                {
                    SendNotification("ui_show_view", "PayOrder", "LayerPopup");
                    SendNotification("PayOrderCommand", isPayData.orderId, "OrderStart");
                }
                else
                {
                    SendNotification("ui_show_view", "CommunityCreatCommunityAndHouse");
                }                
                break;
            case CommunityUploadHouseTypeMediator.COMMUNITYUPLOADHOUSETYPE_HOUSETOGGLESELECT_CLICK:
                // Re-reads every toggle in the group, not only the one that was clicked.
                OnselectHouse(true);
                break;
            case "Reupload":
                // Clearing flag makes the next submit take both ids from the page's vo. The body
                // is turned into the house id with ToString.
                mediator.view.flag = false;
                SendReUploadVO ReUploadData = new SendReUploadVO();
                ReUploadData.houseId = notification.Body.ToString();
                proxy.Send_ReUpload(ReUploadData);
                break;
            case "net_api_succeedresource/house/v1/check/get":
                // The check response fills the page before First("again") runs.
                mediator.view.SetData(notification.Body);
                mediator.view.First("again");
                break;


        }
    }
    /// <summary>
    /// 每个户型上的点击事件
    /// </summary>
    /// <param name="arg"></param>
    public void OnselectHouse(bool arg)
    {
        // Scans every toggle under HouseGroup in hierarchy order. Each one that is on and named
        // Oneresidence to Fiveresidence sets roomNum from 1 to 5, copies its Label text into
        // Housewear and moves HouseSelect to inset -100. For example, Tworesidence gives roomNum
        // 2. With several on, the last one wins; with none on, or with other names, nothing
        // changes.
        Toggle[] tgs = mediator.view.HouseGroup.GetComponentsInChildren<Toggle>();

        foreach (Toggle toggle in tgs)
        {
            if (toggle.isOn)
            {
                switch (toggle.name)
                {
                    case "Oneresidence":
                        mediator.view.Housewear.text = toggle.transform.Find("Label").GetComponent<Text>().text;
                        mediator.view.roomNum = 1;
                        mediator.view.HouseSelect.SetInsetAndSizeFromParentEdge(RectTransform.Edge.Top, -100f, 100);
                        break;
                    case "Tworesidence":
                        mediator.view.Housewear.text = toggle.transform.Find("Label").GetComponent<Text>().text;
                        mediator.view.roomNum = 2;
                        mediator.view.HouseSelect.SetInsetAndSizeFromParentEdge(RectTransform.Edge.Top, -100f, 100);
                        break;
                    case "Threeresidence":
                        mediator.view.Housewear.text = toggle.transform.Find("Label").GetComponent<Text>().text;
                        mediator.view.roomNum = 3;
                        mediator.view.HouseSelect.SetInsetAndSizeFromParentEdge(RectTransform.Edge.Top, -100f, 100);
                        break;
                    case "Fourresidence":
                        mediator.view.Housewear.text = toggle.transform.Find("Label").GetComponent<Text>().text;
                        mediator.view.roomNum = 4;
                        mediator.view.HouseSelect.SetInsetAndSizeFromParentEdge(RectTransform.Edge.Top, -100f, 100);
                        break;
                    case "Fiveresidence":
                        mediator.view.Housewear.text = toggle.transform.Find("Label").GetComponent<Text>().text;
                        mediator.view.roomNum = 5;
                        mediator.view.HouseSelect.SetInsetAndSizeFromParentEdge(RectTransform.Edge.Top, -100f, 100);
                        break;
                }
            }
        }
    }



    /// <summary>
    /// Lazy facade lookup, cached once found. It stays null until the mediator is registered.
    /// </summary>
    public CommunityUploadHouseTypeMediator mediator
    {
        get
        {
            if (_mediator == null)
            {
                _mediator = Facade.RetrieveMediator(CommunityUploadHouseTypeMediator.NAME) as CommunityUploadHouseTypeMediator;
            }
            return _mediator;
        }
    }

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
}


public class CommunityUploadHouseTypeProxy : Proxy
{
    public new const string NAME = "CommunityUploadHouseTypeProxy";

    public CommunityUploadHouseTypeProxy(string NAME = "", object data = null) : base(NAME, data)
    {

    }
}


/// <summary>
/// Its interests cover only the page's button events and view entry; the command's other types
/// reach it without passing through this mediator.
/// </summary>
public class CommunityUploadHouseTypeMediator : Mediator
{

    public new const string NAME = "CommunityUploadHouseTypeMediator";


    public const string COMMUNITYUPLOADHOUSETYPE_BACK_CLICK = "communityuploadhousetype_back_click";
    public const string COMMUNITYUPLOADHOUSETYPE_FREEUPLOAD_CLICK = "communityuploadhousetype_freeupload_click";
    public const string COMMUNITYUPLOADHOUSETYPE_HOUSEWEAR_CLICK = "communityuploadhousetype_housewear_click";
    public const string COMMUNITYUPLOADHOUSETYPE_MAPADRESS_CLICK = "communityuploadhousetype_mapadress_click";
    public const string COMMUNITYUPLOADHOUSETYPE_HOUSETOGGLESELECT_CLICK = "communityuploadhousetype_housetoggleselect_click";




    public CommunityUploadHouseTypeMediator(string mediatorName = null, object viewComponent = null) : base(mediatorName, viewComponent)
    {

    }

    public override IList<string> ListNotificationInterests()
    {
        return new List<string>
        {
            COMMUNITYUPLOADHOUSETYPE_BACK_CLICK,
            COMMUNITYUPLOADHOUSETYPE_FREEUPLOAD_CLICK,
            COMMUNITYUPLOADHOUSETYPE_HOUSEWEAR_CLICK,
            COMMUNITYUPLOADHOUSETYPE_MAPADRESS_CLICK,
            "view_enter_event",
             COMMUNITYUPLOADHOUSETYPE_HOUSETOGGLESELECT_CLICK,
        };
    }

    /// <summary>
    /// Each case forwards with a null body, so the command reads all input from the page and
    /// AppProxy.
    /// </summary>
    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case COMMUNITYUPLOADHOUSETYPE_BACK_CLICK:
                SendNotification(CommunityUploadHouseTypeCommand.NAME, null, COMMUNITYUPLOADHOUSETYPE_BACK_CLICK);
                break;
            case COMMUNITYUPLOADHOUSETYPE_FREEUPLOAD_CLICK:
                SendNotification(CommunityUploadHouseTypeCommand.NAME, null, COMMUNITYUPLOADHOUSETYPE_FREEUPLOAD_CLICK);
                break;
            case COMMUNITYUPLOADHOUSETYPE_HOUSEWEAR_CLICK:
                SendNotification(CommunityUploadHouseTypeCommand.NAME, null, COMMUNITYUPLOADHOUSETYPE_HOUSEWEAR_CLICK);
                break;

            case COMMUNITYUPLOADHOUSETYPE_MAPADRESS_CLICK:
                SendNotification(CommunityUploadHouseTypeCommand.NAME, null, COMMUNITYUPLOADHOUSETYPE_MAPADRESS_CLICK);
                break;
            case "view_enter_event":
                SendNotification(CommunityUploadHouseTypeCommand.NAME, null, "view_enter_event");
                break;
            case COMMUNITYUPLOADHOUSETYPE_HOUSETOGGLESELECT_CLICK:
                SendNotification(CommunityUploadHouseTypeCommand.NAME, null, COMMUNITYUPLOADHOUSETYPE_HOUSETOGGLESELECT_CLICK);
                break;
        }
    }

    /// <summary>
    /// Null when the view component is not a CommunityUploadHouseTypePage.
    /// </summary>
    public CommunityUploadHouseTypePage view
    {
        get
        {
            return ViewComponent as CommunityUploadHouseTypePage;
        }
    }




}
