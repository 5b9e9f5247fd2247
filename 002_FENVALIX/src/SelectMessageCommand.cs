/*
 * Carries out the selection-page actions that SelectMessageMediator forwards, switching on the
 * notification type. Tab and paging actions change the request in SelectMessageProxy, then send it
 * through AppProxy.Send_MainMessage. Select and enter actions build the chosen list and hand it to
 * Share4DMessageCommand. Replies are accepted only when their MsgType matches the current request,
 * are filtered by the proxy, and go back to the mediator as data_change.
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using RALNOZA.Core.Manager;
using System;
using SelectMessage;

public class SelectMessageCommand : SimpleCommand
{
    public const string NAME = "SelectMessageCommand";

    private SelectMessageMediator _mediator;

    private AppProxy _proxy;

    private SelectMessageProxy _selfproxy;

    public override void Execute(INotification notification)
    {
        // Stops when either the mediator or AppProxy is not registered with the facade. selfproxy
        // is not checked here.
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
            // A tab click resets paging to page 1 and sets appId or type before the request is
            // sent. Reading vo also recomputes Msgtype from these values.
            case ("SelectMessageMediatorqmerchant_click"):
                selfproxy.ReshTabData(notification.Type, null);
                proxy.Send_MainMessage(selfproxy.vo);
                break;
            case ("SelectMessageMediatorqhome_click"):
                selfproxy.ReshTabData(notification.Type, null);
                proxy.Send_MainMessage(selfproxy.vo);
                break;
            case ("SelectMessageMediatorqfriend_click"):
                selfproxy.ReshTabData(notification.Type, null);
                proxy.Send_MainMessage(selfproxy.vo);
                break;
            case ("SelectMessageMediatorfour_click"):
                selfproxy.ReshTabData(null, notification.Type);
                proxy.Send_MainMessage(selfproxy.vo);
                break;
            case ("SelectMessageMediatortwod_click"):
                selfproxy.ReshTabData(null, notification.Type);
                proxy.Send_MainMessage(selfproxy.vo);
                break;
            // Opens another view and sends no request. ReshTabData is not called for this tab.
            case ("SelectMessageMediatorqfamily_click"):
                SendNotification("ui_show_view", "SeleQFamily");
                break;
            case ("SelectMessageMediatorselect_click"):
                SelectMessage.MainMessageData SelectData = notification.Body as SelectMessage.MainMessageData;
                selfproxy.AddMessage(notification.Body as MainMessageData);
                break;
            case ("SelectMessageMediatorupdatepage"):
                // pageNO is raised before sending, so the request asks for the next page with the
                // same app and type.
                selfproxy.SetPageNo();
                proxy.Send_MainMessage(selfproxy.vo);
                DebugConsole.Log("翻页面");
                break;
            case ("SelectMessageMediatorenter_click"):
                //点击完成按钮
                System.Collections.Generic.List<FourDCollection.FourDCollectionData> Message = selfproxy.SendList;
                // The chosen list is read first, then the page is closed and the list is passed to
                // Share4DMessageCommand.
                SendNotification("ui_back_last_page");
                SendNotification("Share4DMessageCommand", Message, "share4dmessage_back4dmessagebtn_click");
                break;
            case ("SelectMessageMediatorenable_init"):
                selfproxy.InitData();
                break;
            case ("SelectMessageMediatorback_clcik"):
                SendNotification("ui_back_last_page");
                break;
            //数据更新
            case ("SelectMessageMediatordata_change"):
                BackMainMessageVO realdata = notification.Body as BackMainMessageVO;
                // Drops replies for a tab the user has left. Example: a reply with MsgType "71"
                // arriving after a switch to QHome (appId 9, type 1, so Msgtype 91) is ignored.
                if (realdata.MsgType.Equals(selfproxy.vo.Msgtype.ToString()))
                { 
                             selfproxy.ReJect(ref realdata);
                    SendNotification("SelectMessageMediatordata_change", realdata, "SelectMessageMediator");
                }

             
                break;
            //保存当前数据列表
            case ("view_enter_event"):
                OrginalMessageData vo = notification.Body as OrginalMessageData;
                // Entries chosen earlier are appended to SendList, so they start out in the
                // outgoing list.
                selfproxy.SaveQFourDList(vo.messagelist);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Each lookup is cached after the first non-null result. A null result is looked up again on
    /// the next read.
    /// </summary>
    public SelectMessageMediator mediator
    {
        get
        {
            if (_mediator == null)
            {
                _mediator = Facade.RetrieveMediator("SelectMessageMediator") as SelectMessageMediator;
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

    public SelectMessageProxy selfproxy
    {
        get
        {
            if (_selfproxy == null)
            {
                _selfproxy = Facade.RetrieveProxy("SelectMessageProxy") as SelectMessageProxy;
            }
            return _selfproxy;
        }
    }

}
