/*
 * Acts on the password-error popup's two choices, switching on the type its mediator sets. The
 * reinput type sends UI_SHOW_VIEW for PayPhoneOrEmailFindPasswordPage on the UI layer, then
 * removes both the error popup and PayOrderPage. The retrieve-password type only removes the error
 * popup, so the order page stays.
 */
using System;
using PureMVC.Core;
using PureMVC.Patterns;
using PureMVC.Interfaces;
using RALNOZA.Core.Manager;
using UnityEngine;


public class PayPOPPasswordErrorCommand : SimpleCommand
{
    public new const string NAME = "PayPOPPasswordErrorCommand";

    PayPOPPasswordErrorMediator _mediator;
    /// <summary>
    /// Cached after the first successful lookup. A null result, from no registration or from a type
    /// mismatch, is retried on the next read.
    /// </summary>
    public PayPOPPasswordErrorMediator mediator
    {
        get
        {
            if (_mediator == null)
            {
                _mediator = Facade.RetrieveMediator(PayPOPPasswordErrorMediator.NAME) as PayPOPPasswordErrorMediator;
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
    /// Returns early without doing anything if either the mediator or AppProxy is not registered.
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
            case PayPOPPasswordErrorMediator.PAYPOPPASSWORDERROR_ONREINPUTBTN_CLICK:
                // The new page is requested before the two popups are removed.
                SendNotification(UIMediator.UI_SHOW_VIEW, PayPhoneOrEmailFindPasswordPage.NAME, UIType.LAYER_UI);
                SendNotification(UIMediator.UI_REMOVE_VIEW, PayPOPPasswordErrorPage.NAME, UIType.LAYER_POPUP);
                SendNotification(UIMediator.UI_REMOVE_VIEW, PayOrderPage.NAME, UIType.LAYER_POPUP);
                break;
            case PayPOPPasswordErrorMediator.PAYPOPPASSWORDERROR_ONRETRIEVEPASSWORDBTN_CLICK:
                SendNotification(UIMediator.UI_REMOVE_VIEW, PayPOPPasswordErrorPage.NAME, UIType.LAYER_POPUP);
                break;
        }
    }
}
