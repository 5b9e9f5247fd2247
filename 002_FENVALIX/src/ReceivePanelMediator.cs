/*
 * Relays the receive popup's button messages to ReceivePanelCommand. Each is sent as a
 * "ReceivePanelCommand" notification whose type is the original message name, so the command can
 * switch on it. When the popup is entered, the mediator also prepares the view, calling Init
 * before SetData.
 */
using UnityEngine;
using System.Collections;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using System.Collections.Generic;
using FENVALIX;
using System;
using FENVALIX.House;

public class ReceivePanelMediator : Mediator
{
    /// <summary>
    /// 用于注册ID使用
    /// </summary>
    public new const string NAME = "ReceivePanelMediator";
    /// <summary>
    /// The five click names double as the notification types that ReceivePanelCommand switches on.
    /// </summary>
    public const string Receive_Confirm_CLICK = "Receive_Confirm_CLICK";
    public const string Receive_Cencel_CLICK = "Receive_Cencel_CLICK";
    public const string Receive_CencelOKUI_CLICK = "Receive_CencelOKUI_CLICK";
    public const string Receive_ConfirmOkUI_CLICK = "Receive_ConfirmOkUI_CLICK";
    public const string Receive_CloseSocket_CLICK = "Receive_CloseSocket_CLICK";

    #region Constructors

    public ReceivePanelMediator(string mediatorName = null, object viewComponent = null) : base(mediatorName, viewComponent)
    {

    }
    #endregion

    #region IMediator Members

    override public IList<string> ListNotificationInterests()
    {
        return new List<string>()
        {
           Receive_Confirm_CLICK,
           Receive_Cencel_CLICK,
           Receive_CencelOKUI_CLICK,
           Receive_ConfirmOkUI_CLICK,
           Receive_CloseSocket_CLICK,
           UIViewBase.EVENT_VIEW_ENTER,
        };
    }

    override public void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {

            case Receive_Confirm_CLICK:
                // Only the confirm click carries a body, the requesting friend, which the command
                // passes on when it opens the house tool page.
                SendNotification("ReceivePanelCommand", notification.Body, Receive_Confirm_CLICK);
                break;
            case Receive_Cencel_CLICK:
                SendNotification("ReceivePanelCommand", null, Receive_Cencel_CLICK);
                break;
            case Receive_CencelOKUI_CLICK:
                SendNotification("ReceivePanelCommand", null, Receive_CencelOKUI_CLICK);
                break;
            case Receive_CloseSocket_CLICK:
                SendNotification("ReceivePanelCommand", null, Receive_CloseSocket_CLICK);
                break;
            case UIViewBase.EVENT_VIEW_ENTER:
                // Only view-enter notifications typed with this mediator's name are handled. Init
                // runs first, so the slide-in tween and button listeners exist before the data is
                // shown.
                if (notification.Type == NAME)
                {
                    view.Init();
                    view.SetData(notification.Body);
                }
                break;
            case Receive_ConfirmOkUI_CLICK:
                SendNotification("ReceivePanelCommand", null, Receive_ConfirmOkUI_CLICK);
                break;
            
        }
    }
    #endregion
    #region Services
    #endregion
    #region Handlers
    #endregion
    #region Local

    public ReceivePanelPage view
    {
        get
        {
            // Null if the mediator was registered without a ReceivePanelPage as its view
            // component.
            return ViewComponent as ReceivePanelPage;
        }
    }
    #endregion
}
