/*
 * Routes events from the manus selection page. Most events are forwarded to "SelectManusCommand"
 * with the event name as the notification type. Tab events update the tab highlight first, and
 * delete clears the search field first, before forwarding. Page entry initializes the view only
 * when the type names this mediator, and DATA_CHANGE passes its body straight to the view.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using SelectManus;
using UnityEngine.Events;
using UnityEngine;

public class SelectManusMediator : Mediator
{
    public new const string NAME = "SelectManusMediator";
    public const string BACK_CLICK = "SelectManusMediatorback_click";                   //返回
    public const string DELETE_CLICK = "SelectManusMediatordelete_click";               //清除
    public const string ALL_CLICK = "SelectManusMediatorall_click";                     //全部
    public const string SENDOUT_CLICK = "SelectManusMediatorsendout_clcik";             //已分享
    public const string UNSEND_CLICK = "SelectManusMediatorunsend_click";               //未分享
    public const string SELECTQC_CLCIK = "SelectManusMediatorselectqc_click";           //获取qc信息
    public const string SEARCH_CLICK = "SelectManusMediatorsearch_click";               //搜寻
    public const string UPDATEPAGE = "SelectManusMediatorupdatepage";                   //刷新
    public const string ENTER_CLICK = "SelectManusMediatorenter_click";                 // 确认
    public const string DATA_CHANGE = "SelectManusMediatordata_change";

    public SelectManusMediator(string mediatorName = null, object viewComponent = null) : base(mediatorName, viewComponent) { }

    public SelectManusPage view
    {
        get { return ViewComponent as SelectManusPage; }
    }

    #region 命令
    public override IList<string> ListNotificationInterests()
    {
        return new List<string>
        {
            BACK_CLICK,
            DELETE_CLICK,
            ALL_CLICK,
            SENDOUT_CLICK,
            UNSEND_CLICK,
            SELECTQC_CLCIK,
            SEARCH_CLICK,
            UPDATEPAGE,
            ENTER_CLICK,
            "view_enter_event",
            DATA_CHANGE
        };
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case BACK_CLICK:
                SendNotification("SelectManusCommand", null, BACK_CLICK);
                break;
            case DELETE_CLICK:
                // The field is cleared on screen before the command resets the query title.
                view.EmptySearch();
                SendNotification("SelectManusCommand", null, DELETE_CLICK);
                break;
            case ALL_CLICK:
                // The tab highlight changes at once, before the command resets the query.
                view.ReshTab(ALL_CLICK);
                SendNotification("SelectManusCommand", null, ALL_CLICK);
                break;
            case SENDOUT_CLICK:
                view.ReshTab(SENDOUT_CLICK);
                SendNotification("SelectManusCommand", null, SENDOUT_CLICK);
                break;
            case UNSEND_CLICK:
                view.ReshTab(UNSEND_CLICK);
                SendNotification("SelectManusCommand", null, UNSEND_CLICK);
                break;
            case SELECTQC_CLCIK:
                SendNotification("SelectManusCommand", notification.Body, SELECTQC_CLCIK);
                break;
            case SEARCH_CLICK:
                SendNotification("SelectManusCommand", notification.Body, SEARCH_CLICK);
                break;
            case UPDATEPAGE:
                SendNotification("SelectManusCommand", null, UPDATEPAGE);
                break;
            case ENTER_CLICK:
                SendNotification("SelectManusCommand", null, ENTER_CLICK);
                break;
            case "view_enter_event":
                // Other pages send the same event name, so the type tells whether this page is the
                // one being entered.
                if (notification.Type == NAME)
                {
                    view.Init();
                }
                break;
            case DATA_CHANGE:
                // SelectManusPage.SetData casts this body to a List<QFourData>.
                view.SetData(notification.Body);
                break;
        }
    }
    #endregion
}
