/*
 * Handles the two choices of the bind-phone popup after its mediator forwards them, switching on
 * the notification's type. Both choices send UI_REMOVE_VIEW for this popup and for PayOrderPage on
 * the popup layer. The go-bind choice first sends UI_SHOW_VIEW for PayBindPhonePage on the UI
 * layer.
 */
using System;
using PureMVC.Core;
using PureMVC.Patterns;
using PureMVC.Interfaces;
using RALNOZA.Core.Manager;
using UnityEngine;


public class PayPOPBindPhoneCommand : SimpleCommand
{
    public new const string NAME = "PayPOPBindPhoneCommand";

    /// <summary>
    /// This field and the AppProxy field below are filled lazily from the facade and cached once
    /// found. The as-cast yields null when nothing, or a different type, is registered under the
    /// name, and a null result is looked up again on the next read.
    /// </summary>
    PayPOPBindPhoneMediator _mediator;
    public PayPOPBindPhoneMediator mediator
    {
        get
        {
            if (_mediator == null)
            {
                _mediator = Facade.RetrieveMediator(PayPOPBindPhoneMediator.NAME) as PayPOPBindPhoneMediator;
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
    /// Returns without acting if either lookup yields null, so neither choice closes anything until
    /// both the mediator and AppProxy are registered.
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
        // The type, not the name, selects the case: the mediator sends every click under this
        // command's NAME and puts the click constant in the type.
        switch (notification.Type)
        {
            case PayPOPBindPhoneMediator.PAYPOPBINDPHONE_GOBINDPHONEBTN_CLICK:
                SendNotification(UIMediator.UI_SHOW_VIEW, PayBindPhonePage.NAME, UIType.LAYER_UI);
                SendNotification(UIMediator.UI_REMOVE_VIEW, PayPOPBindPhonePage.NAME,UIType.LAYER_POPUP);
                SendNotification(UIMediator.UI_REMOVE_VIEW, PayOrderPage.NAME, UIType.LAYER_POPUP);
                break;
            case PayPOPBindPhoneMediator.PAYPOPBINDPHONE_ONCANCELBTN_CLICK:
                SendNotification(UIMediator.UI_REMOVE_VIEW, PayPOPBindPhonePage.NAME, UIType.LAYER_POPUP);
                SendNotification(UIMediator.UI_REMOVE_VIEW, PayOrderPage.NAME, UIType.LAYER_POPUP);
                break;
        }
    }
}
