/*
 * PureMVC command that handles SelectQFourDMediator events by notification type. Tab, search and
 * paging events first update the query held by SelectQFourDProxy and then send it through
 * AppProxy.Send_FourD. Selection, init and view-entry events only update SelectQFourDProxy. Enter
 * passes the selected list on to the ShareMessage view, and data_change forwards only responses
 * whose MsgType matches the proxy's query.
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using System.Collections.Generic;
using RALNOZA.Core.Manager;

public class SelectQFourDCommand : SimpleCommand
{
    public new const string NAME = "SelectQFourDCommand";

    private SelectQFourDMediator _mediator;
    /// <summary>
    /// Looked up on first access and cached; a null result is not cached, so the lookup runs again
    /// next time. The two proxy properties work the same way.
    /// </summary>
    public SelectQFourDMediator mediator { get { if (_mediator == null) { _mediator = Facade.RetrieveMediator("SelectQFourDMediator") as SelectQFourDMediator; } return _mediator; } }
    private AppProxy _proxy;
    public AppProxy proxy { get { if (_proxy == null) { _proxy = Facade.RetrieveProxy("AppProxy") as AppProxy; } return _proxy; } }
    private SelectQFourDProxy _selfproxy;
    public SelectQFourDProxy selfproxy { get { if (_selfproxy == null) { _selfproxy = Facade.RetrieveProxy("SelectQFourDProxy") as SelectQFourDProxy; } return _selfproxy; } }


    public override void Execute(INotification notification)
    {
        // Nothing is handled unless both the mediator and AppProxy are registered; selfproxy is
        // not checked.
        if (mediator == null) { return; }
        if (proxy == null) { return; }
        switch (notification.Type)
        {
            case "SelectQFourDMediatorall_click":
                {
                    // ReshTabData runs before Send_FourD because the request sends selfproxy.vo,
                    // which must already hold the new tab.
                    selfproxy.ReshTabData(QFourDTab.All);
                    proxy.Send_FourD(selfproxy.vo);
                    break;
                }
            case "SelectQFourDMediatorsendout_clcik":
                {
                    selfproxy.ReshTabData(QFourDTab.SendOut);
                    proxy.Send_FourD(selfproxy.vo);
                    break;
                }
            case "SelectQFourDMediatorunsend_click":
                {
                    selfproxy.ReshTabData(QFourDTab.UnSend);
                    proxy.Send_FourD(selfproxy.vo);
                    break;
                }
            case "SelectQFourDMediatorback_click":
                {
                    SendNotification("ui_back_last_page");
                    break;
                }
            case "SelectQFourDMediatorsearch_click":
                {
                    // The notification body is turned into the search title and stored in the
                    // query before the request is sent.
                    selfproxy.SetTitle(notification.Body.ToString());
                    proxy.Send_FourD(selfproxy.vo);
                    break;
                }
            case "SelectQFourDMediatorupdatepage":
                {
                    // SetPageNo changes the query's page before the same request is sent again.
                    selfproxy.SetPageNo();
                    proxy.Send_FourD(selfproxy.vo);
                    break;
                }
            case "SelectQFourDMediatorselectqc_click":
                {
                    // Only the proxy's selection list changes here; no request is sent.
                    selfproxy.ChangeQFourDList(notification.Body as SelectQFourD.QFourData);
                    break;
                }
            case "SelectQFourDMediatorenter_click":
                {
                    List<QFourD.QFourData> list = selfproxy.SelectQFourlist;//把选择需要的数据拿出来

                    SendNotification("ui_show_view", "ShareMessage");//跳转

                    // The list is sent after the view is shown, with type
                    // sharemessage_backqc4dbtn_click.
                    SendNotification("ShareMessageCommand", list, "sharemessage_backqc4dbtn_click");//传数据过去
                    break;
                }
            case "SelectQFourDMediatorsearchdelete_click":
                {
                    selfproxy.SetTitle(string.Empty);
                    proxy.Send_FourD(selfproxy.vo);

                    break;
                }
            case "SelectQFourDMediatorenable_init":
                {
                    selfproxy. InitData();
                    break;
                }
            case "SelectQFourDMediatordata_change":
                {
                    // The response's MsgType is a string and is compared with the text of the
                    // proxy's MsgType; responses for other queries are dropped.
                    BackQFourDVO vo = notification.Body as BackQFourDVO;
                    //判断是由谁分发的，复合条件才进行
                    if (vo.MsgType.Equals(selfproxy.vo.MsgType.ToString()))
                    {
                        SendNotification("SelectQFourDMediatordata_change", notification.Body, "SelectQFourDMediator");
                    }
                    break;
                }
            case "view_enter_event":
                {
                    // Stores the list passed on entering the view in the proxy.
                    selfproxy.SaveQFourDList(notification.Body as List<QFourD.QFourData>);
                    break;
                }
        }
    }
}
