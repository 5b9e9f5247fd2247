/*
 * Runs the logic behind the create-community form. The mediator forwards each form event with its
 * name as the notification type, and Execute reads the form's fields straight from the mediator's
 * view. It does nothing unless both the mediator and AppProxy are registered. The map icon opens a
 * GdLocation view centred on either the device position or a picked address. Submit checks the
 * form and sends a SendCommunityCreatCommunityVO through AppProxy. A CreatSucces result opens the
 * success view, and BackAdress fills the form from a picked address.
 */
using UnityEngine;
using RALNOZA.Core.Manager;
using PureMVC.Patterns;
using PureMVC.Interfaces;

/// <summary>
/// FileName: CommunityCreatCommunityCommand.cs
/// </summary>
public class CommunityCreatCommunityCommand : SimpleCommand
{

    public new const string NAME = "CommunityCreatCommunityCommand";
    //快捷链接
    private CommunityCreatCommunityMediator _mediator;
    public CommunityCreatCommunityMediator mediator
    {
        get
        {
            if (_mediator == null)
            {
                _mediator = Facade.RetrieveMediator(CommunityCreatCommunityMediator.NAME) as CommunityCreatCommunityMediator;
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
        if (this.mediator == null) { return; }
        if (this.proxy == null) { return; }
        switch (notification.Type)
        {
            case CommunityCreatCommunityMediator.COMMUNITYCREATCOMMUNITY_AREA_CLICK:

                // The area and housewear clicks are accepted here but cause no action.
                break;
            case CommunityCreatCommunityMediator.COMMUNITYCREATCOMMUNITY_BACK_CLICK:
                SendNotification("ui_back_last_page");
                break;
            case CommunityCreatCommunityMediator.COMMUNITYCREATCOMMUNITY_HOUSEWEAR_CLICK:

                break;
            case CommunityCreatCommunityMediator.COMMUNITYCREATCOMMUNITY_MAPICON_CLICK:

                DebugConsole.Log("经纬度" + AppProxy.instance.overallvo.longitude + "    " + AppProxy.instance.overallvo.latitude);
			
                if (mediator.view.flag == true)//如果为真，跳转到地图展示用户当前位置，为假的时候跳转到地图展示用户输入的位置
                {
                    DebugConsole.Log("用户当前位置");
                    // The view data is a single "longitude,latitude" string; for example, 116.4
                    // and 39.9 give "116.4,39.9".
                    SendNotification("ui_show_view_data", new UIViewVO("GdLocation", "LayerUI", (AppProxy.instance.overallvo.longitude + "," + AppProxy.instance.overallvo.latitude).ToString()));
                }
                else
                {
                    DebugConsole.Log("用户输入位置");
                    // LongAndLat is filled by the BackAdress case; this branch reads its first two
                    // entries.
                    SendNotification("ui_show_view_data", new UIViewVO("GdLocation", "LayerUI", (mediator.view.LongAndLat[0] + "," + mediator.view.LongAndLat[1]).ToString()));
                }
                break;
            case CommunityCreatCommunityMediator.COMMUNITYCREATCOMMUNITY_SUBMIT_CLICK:

                // The checks run in order: coordinates, then name, then address. The first check
                // that fails shows its prompt and returns, so a click gives at most one prompt and
                // sends nothing.
                if (string.IsNullOrEmpty(mediator.view.Localongti.ToString()) && string.IsNullOrEmpty(mediator.view.Localati.ToString()))
                {
                    SendNotification("GlobalPromptMediator", "未获取到经纬度,请点击定位图标定位您的地址");
                    return;
                }
                if (string.IsNullOrEmpty(mediator.view.CommunityNameInputField.text))
                {
                    SendNotification("GlobalPromptMediator", "请填写小区名称");
                    return;
                }
                if (string.IsNullOrEmpty(mediator.view.CommunityAdressInputField.text))
                {
                    SendNotification("GlobalPromptMediator", "请填写小区地址");
                    return;
                }
                SendCommunityCreatCommunityVO vo = new SendCommunityCreatCommunityVO();
                vo.name = mediator.view.CommunityNameInputField.text;
                // The country code is a fixed value. The province, city and county codes are read
                // from the view as they stand.
                vo.countryAdcode = "100000";
                vo.provinceAdcode = mediator.view.provinceAdcode;
                vo.cityAdcode = mediator.view.cityAdcode;
                vo.countyAdcode = mediator.view.countyAdcode;
                vo.addr = mediator.view.CommunityAdressInputField.text;
                vo.longitude = mediator.view.Localongti;
                vo.latitude = mediator.view.Localati;
                // Remarks are optional and are sent as typed, even when empty.
                vo.description = mediator.view.CommunityRemarksInputField.text;

                proxy.Send_CreatCommunity(vo);
                break;
            case "view_enter_event":
                mediator.view.Init();
                break;
            case "CreatSucces":
                // The success view is filled from the form's current values. The notification body
                // supplies only the community id, which is turned into text with ToString.
                CreatSuccesVO crevo = new CreatSuccesVO();
                crevo.name = mediator.view.CommunityNameInputField.text;
                crevo.addr = mediator.view.CommunityAdressInputField.text;
                crevo.longitude = mediator.view.Localongti;
                crevo.latitude = mediator.view.Localati;
                crevo.villageId = notification.Body.ToString();
                UIViewVO selfvo = new UIViewVO("CommunityCreatSuccess", "LayerUI", crevo);
                SendNotification("ui_show_view_data", selfvo);
                break;
            case "BackAdress":
                // Body must be a villageListData. Its location is split on ',' into longitude then
                // latitude. For example, "116.4,39.9" sets Localongti to 116.4 and Localati to
                // 39.9, which the map icon and submit then use.
                villageListData returndata = notification.Body as villageListData;
                DebugConsole.Log(returndata.name);
                DebugConsole.Log(returndata.adcode);
                DebugConsole.Log(returndata.address);
                DebugConsole.Log(returndata.location);
                mediator.view.CommunityNameInputField.text = returndata.name;
                mediator.view.CommunityAdressInputField.text = returndata.address;
                mediator.view.SetCode(returndata.adcode);
                mediator.view.Title.text = returndata.name;
                mediator.view.LongAndLat = returndata.location.Split(',');
                mediator.view.Localongti = double.Parse(mediator.view.LongAndLat[0]);
                mediator.view.Localati = double.Parse(mediator.view.LongAndLat[1]);
                break;
        }
    }
}
