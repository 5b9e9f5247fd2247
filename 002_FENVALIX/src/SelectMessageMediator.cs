/*
 * Connects the message selection page to the PureMVC notification system. Clicks on tabs first
 * update the page's tab display, then are sent to SelectMessageCommand with the notification type
 * set to the same name, which the command switches on. Select, paging, enter, back and enable-init
 * events go to the command without touching the view. data_change is the reverse path: the command
 * sends filtered replies here, and they are passed to the page's SetData. view_enter_event
 * initialises the page and, when it carries a list, hands the list to the command to save.
 */
using UnityEngine;
using System.Collections;
using PureMVC.Interfaces;
using RALNOZA.Core.Manager;
using PureMVC.Patterns;
using System.Collections.Generic;


public class SelectMessageMediator : Mediator
{
	/// <summary>通告类消息的NAME	</summary>
    public new const string NAME = "SelectMessageMediator";

    public const string QMERCHANT_CLICK = "SelectMessageMediatorqmerchant_click";

    public const string QHOME_CLICK = "SelectMessageMediatorqhome_click";

    public const string QFRIEND_CLICK = "SelectMessageMediatorqfriend_click";

    public const string FOURD_CLICK = "SelectMessageMediatorfour_click";

    public const string TWOD_CLICK = "SelectMessageMediatortwod_click";

    public const string QFAMILY_CLICK = "SelectMessageMediatorqfamily_click";

    public const string SELECT_CLICK = "SelectMessageMediatorselect_click";

    public const string BACK_CLICK = "SelectMessageMediatorback_clcik";

    public const string UPDATEPAGE = "SelectMessageMediatorupdatepage";

    public const string ENTER_CLCIK = "SelectMessageMediatorenter_click";

    public const string ENABLE_INIT = "SelectMessageMediatorenable_init";

    public const string DATA_CHANGE = "SelectMessageMediatordata_change";

    public SelectMessageMediator(string mediatorName = null, object viewComponent = null) : base(mediatorName, viewComponent)
	{
	}

    /// <summary>
    /// 返回事件
    /// </summary>
    /// <returns>The notification interests.</returns>
    public override IList<string> ListNotificationInterests()
    {
        // Only names listed here reach HandleNotification, so any new case below needs its name
        // added here too.
        return new List<string>{ 
            QMERCHANT_CLICK,QHOME_CLICK,QFRIEND_CLICK,FOURD_CLICK,TWOD_CLICK,QFAMILY_CLICK,
            SELECT_CLICK,DATA_CHANGE,UPDATEPAGE,ENTER_CLCIK,ENABLE_INIT,BACK_CLICK,"view_enter_event"
        };
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case QMERCHANT_CLICK:
                // The first ReshTab argument carries app tab names and the second carries type tab
                // names, the same split ReshTabData uses in the proxy.
                view.ReshTab(QMERCHANT_CLICK, null);
                SendNotification(SelectMessageCommand.NAME, null, QMERCHANT_CLICK);
                break;
            case QHOME_CLICK:
                view.ReshTab(QHOME_CLICK, null);
                SendNotification(SelectMessageCommand.NAME, null, QHOME_CLICK);
                break;
            case QFRIEND_CLICK:
                view.ReshTab(QFRIEND_CLICK, null);
                SendNotification(SelectMessageCommand.NAME, null, QFRIEND_CLICK);
                break;
            case FOURD_CLICK:
                view.ReshTab(null, FOURD_CLICK);
                SendNotification(SelectMessageCommand.NAME, null, FOURD_CLICK);
                break;
            case TWOD_CLICK:
                view.ReshTab(null, TWOD_CLICK);
                SendNotification(SelectMessageCommand.NAME, null, TWOD_CLICK);
                break;
            case QFAMILY_CLICK:
                // Highlighted as a type tab, but the command opens the SeleQFamily view instead of
                // sending a request.
                view.ReshTab(null, QFAMILY_CLICK);
                SendNotification(SelectMessageCommand.NAME, null, QFAMILY_CLICK);
                break;
            case SELECT_CLICK:
                SendNotification(SelectMessageCommand.NAME, notification.Body, SELECT_CLICK);
                break;
            case DATA_CHANGE:
                // Reaches the page only after SelectMessageCommand has matched the reply to the
                // current tab and filtered it.
                view.SetData(notification.Body);
                break;
            case UPDATEPAGE:
                SendNotification(SelectMessageCommand.NAME, null, UPDATEPAGE);
                break;
            case ENTER_CLCIK:
                SendNotification(SelectMessageCommand.NAME, null, "SelectMessageMediatorenter_click");
                break;
            case ENABLE_INIT:
                // Highlights QMerchant and 4D, which match the defaults InitData sets in the proxy
                // (appId 7, type 1).
                view.ReshTab(QMERCHANT_CLICK, FOURD_CLICK);
                SendNotification(SelectMessageCommand.NAME, null, ENABLE_INIT);
                break;
            case BACK_CLICK:
                SendNotification(SelectMessageCommand.NAME, null, BACK_CLICK);
                break;
            case "view_enter_event":
                //初始化数据
                if (notification.Type == NAME)
                {
                    view.Init(notification.Body);
                }

                if (notification.Type == NAME && notification.Body != null)
                {
                    SendNotification(SelectMessageCommand.NAME, notification.Body, "view_enter_event");
                }
                break;
            default:
                break;
        }
    }

    public SelectMessagePage view
    {
        get
        {
            // This is null when the view component is not a SelectMessagePage.
            return ViewComponent as SelectMessagePage;
        }
    }
}
