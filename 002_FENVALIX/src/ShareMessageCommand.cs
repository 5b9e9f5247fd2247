/*
 * Carries out share-message actions, choosing each by the notification's Type string. It reads and
 * edits the draft held by ShareMessageProxy, reads form widgets and refreshes lists through the
 * mediator's view, and hands a finished message to AppProxy for sending. The proxy, mediator and
 * app proxy are fetched from the facade on first use and cached in fields. If the mediator or app
 * proxy is missing, every action is skipped.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using RALNOZA.Core;
using LitJson;
using DG.Tweening;
using QFourD;

public class ShareMessageCommand : SimpleCommand
{
    public const string NAME = "ShareMessageCommand";

    #region 操作方法
    private ShareMessageProxy _shareproxy;
    private ShareMessageMediator _mediator;
    private AppProxy _proxy;
    #endregion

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
        
        // The mediator forwards each event under this command's name with the original event as
        // Type, so the switch is on Type.
        switch (notification.Type)
        {
            case ShareMessageMediator.SHAREMESSAGE_ADDFRIENDBTN_CLICK:
                // Asks for the friend-selection view on the UI layer, with the string
                // "ShareMessage" as its data.
                UIViewVO vo = new UIViewVO("DToSelectFriend", "LayerUI", "ShareMessage");
                SendNotification("ui_show_view_data", vo);
                break;
            case ShareMessageMediator.SHAREMESSAGE_BACKBTN_CLICK:
                SendNotification("ui_back_last_page", "LayerUI");
                break;
            case ShareMessageMediator.SHAREMESSAGE_SENDBTN_CLICK:
                // Sending needs a draft with at least one receiver; each failing check shows the
                // same prompt instead.
                if (shareproxy.Four4DMessageVO != null)
                {
                    if (shareproxy.Four4DMessageVO.receiverList != null)
                    {
                        if (shareproxy.Four4DMessageVO.receiverList.Count > 0)
                        {
                            Send4DMessageVO signleVO = new Send4DMessageVO();
                            // The new message points at the draft's own list objects rather than
                            // copies, and takes its title from the input field.
                            signleVO.houseShareList = shareproxy.Four4DMessageVO.houseShareList;
                            signleVO.receiverList = shareproxy.Four4DMessageVO.receiverList;
                            signleVO.title = mediator.view.InputField.text;
                            // The type comes from the share caption: one caption gives 2, the
                            // other 1, and any other text leaves the new object's default.
                            if(mediator.view.ShareText.text == "分享")
                            {
                                signleVO.type = 2;
                            }
                            else if(mediator.view.ShareText.text == "独享")
                            {
                                signleVO.type = 1;
                            }
                            // Example: a caption of "7天" gives 7 days; any unlisted caption gives
                            // 0.
                            signleVO.periodDays = StringToDay(mediator.view.TimeDrop.captionText.text);
                           
                            proxy.ShareMessageSend(signleVO);
                        }
                        else
                        {
                            SendNotification("GlobalPromptMediator", "请选择好友");
                        }
                    }
                    else
                    {
                        SendNotification("GlobalPromptMediator", "请选择好友");
                    }
                }
                else
                {
                    SendNotification("GlobalPromptMediator", "请选择好友");
                }
                break;
            case ShareMessageMediator.SHAREMESSAGE_SHAREBTN_CLICK:
                mediator.view.OpenShare();
                break;
            case ShareMessageMediator.SHAREMESSAGE_ADDQC4DBTN_CLICK:
                UIViewVO OpenQFourD = new UIViewVO("SelectQFourD", "LayerUI", shareproxy.Four4DMessageVO.houseShareList);
                SendNotification("ui_show_view_data", OpenQFourD);
                break;
            case ShareMessageMediator.SHAREMESSAGE_BACKADDFRIENDBTN_CLICK:
                // The body is cast to User; a null body changes nothing, and SaveReceiveList
                // applies the five-receiver cap and skips duplicates.
                User backbtn = (User)notification.Body;
                if(backbtn != null)
                {
                    shareproxy.SaveReceiveList(backbtn);
                    mediator.view.RefreshFriend(shareproxy.Four4DMessageVO);
                }
                break;
            case ShareMessageMediator.SHAREMESSAGE_BACKQC4DBTN_CLICK:
                // The body is the picker's whole selection, so the house list is dropped and
                // rebuilt from it, skipping duplicate ids.
                List<QFourData> List = (List<QFourData>)notification.Body;
                shareproxy.ClearHouseShareList();
                for (int i = 0; i < List.Count; i++)
                {
                    shareproxy.SaveHouseShareList(List[i]);
                }
                DebugConsole.Log(shareproxy.Four4DMessageVO.houseShareList.Count);
                mediator.view.RefreshManuscript(shareproxy.Four4DMessageVO);
                break;
            case "view_enter_event":
                // Entering the page starts a new draft: the old one is cleared, so SaveMoreHotelVo
                // adopts the new object holding only the entered item.
                shareproxy.Clear4DMessageVO();
                QFourData shareinto = (QFourData)notification.Body;
                Send4DMessageVO intovo = new Send4DMessageVO();
                List<QFourData> look = new List<QFourData>();
                look.Add(shareinto);
                intovo.houseShareList = look;
                shareproxy.SaveMoreHotelVo(intovo);
                mediator.view.RefreshData(shareproxy.Four4DMessageVO);
                intovo = null;
                break;
            // After a successful add request it shows a success prompt and opens the QFourD view.
            case "net_api_succeedresource/shareRecord/v1/msg/add":
                SendNotification("GlobalPromptMediator", "消息分享成功");
                SendNotification("ui_show_view", "QFourD");
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// 字符串转换为数字
    /// </summary>
    /// <param name="str"></param>
    /// <returns></returns>
    public int StringToDay(string str)
    {
        int StringToDay = 0;
        switch (str)
        {
            case "1天":
                StringToDay = 1;
                break;
            case "3天":
                StringToDay = 3;
                break;
            case "5天":
                StringToDay = 5;
                break;
            case "7天":
                StringToDay = 7;
                break;
            case "10天":
                StringToDay = 10;
                break;
            case "15天":
                StringToDay = 15;
                break;
            default:
                StringToDay = 0;
                break;
        }
        return StringToDay;
    }
    /// <summary>
    /// Each getter caches the first non-null lookup; a null result is looked up again on the next
    /// access.
    /// </summary>
    public ShareMessageProxy shareproxy
    {
        get
        {
            if (_shareproxy == null)
            {
                _shareproxy = Facade.RetrieveProxy(ShareMessageProxy.NAME) as ShareMessageProxy;
            }
            return _shareproxy;
        }
    }
    public ShareMessageMediator mediator
    {
        get
        {
            if (_mediator == null)
            {
                _mediator = Facade.RetrieveMediator(ShareMessageMediator.NAME) as ShareMessageMediator;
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
