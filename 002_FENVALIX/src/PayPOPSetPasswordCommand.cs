/*
 * Acts on the set-password popup's choices as its mediator relays them, switching on the
 * notification type. The set-password type sends UI_SHOW_VIEW for PaySetPasswordPage on the UI
 * layer, then removes this popup and PayOrderPage. Cancel removes the same two popups in the
 * opposite order. The view-enter type is accepted but does nothing.
 */
using System;
using PureMVC.Core;
using PureMVC.Patterns;
using PureMVC.Interfaces;
using RALNOZA.Core.Manager;
using UnityEngine;


public class PayPOPSetPasswordCommand : SimpleCommand
{
    public new const string NAME = "PayPOPSetPasswordCommand";

    PayPOPSetPasswordMediator _mediator;
    /// <summary>
    /// Filled lazily from the facade and cached once non-null. A missing or differently typed
    /// registration gives null, and the lookup is repeated on the next read.
    /// </summary>
    public PayPOPSetPasswordMediator mediator
    {
        get
        {
            if (_mediator == null)
            {
                _mediator = Facade.RetrieveMediator(PayPOPSetPasswordMediator.NAME) as PayPOPSetPasswordMediator;
            }
            return _mediator;
        }
    }
    AppProxy _proxy;
    public AppProxy proxy
    {
        get
        {
            if (_proxy == null)
            {
                _proxy = Facade.RetrieveProxy(AppProxy.NAME) as AppProxy;
            }
            return _proxy;
        }
    }

    /// <summary>
    /// Returns early, doing nothing, if either the mediator or AppProxy lookup yields null.
    /// </summary>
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
        switch (notification.Type)
        {
            
            case PayPOPSetPasswordMediator.PAYPOPSETPASSWORD_ONSETPASSWORDBTN_CLICK:
                SendNotification(UIMediator.UI_SHOW_VIEW,PaySetPasswordPage.NAME,UIType.LAYER_UI);
                SendNotification(UIMediator.UI_REMOVE_VIEW, PayPOPSetPasswordPage.NAME, UIType.LAYER_POPUP);
                SendNotification(UIMediator.UI_REMOVE_VIEW, PayOrderPage.NAME, UIType.LAYER_POPUP);
                break;
            // Reached when the mediator relays EVENT_VIEW_ENTER together with the original body;
            // that body is not read here.
            case UIViewBase.EVENT_VIEW_ENTER:
                
                break;
            case PayPOPSetPasswordMediator.PAYPOPSETPASSWORD_ONCANCELBTN_CLICK:
                SendNotification(UIMediator.UI_REMOVE_VIEW, PayOrderPage.NAME, UIType.LAYER_POPUP);
                SendNotification(UIMediator.UI_REMOVE_VIEW, PayPOPSetPasswordPage.NAME, UIType.LAYER_POPUP);
                break;
        }
    }
}
