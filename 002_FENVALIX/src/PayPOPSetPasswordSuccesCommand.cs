/*
 * Handles the confirm choice of the set-password-success popup. It removes that popup, sends
 * UI_SHOW_VIEW for PayOrderPage on the popup layer, then sends PayOrderCommand.NAME with the type
 * BackInit and no body. It needs the mediator and AppProxy registered first, and it ignores any
 * other type.
 */
using System;
using PureMVC.Core;
using PureMVC.Patterns;
using PureMVC.Interfaces;
using RALNOZA.Core.Manager;
using UnityEngine;


public class PayPOPSetPasswordSuccesCommand : SimpleCommand
{
    public new const string NAME = "PayPOPSetPasswordSuccesCommand";

    PayPOPSetPasswordSuccesMediator _mediator;
    /// <summary>
    /// Cached once a lookup succeeds. A null result, from no registration or a type mismatch, is
    /// looked up again on the next read.
    /// </summary>
    public PayPOPSetPasswordSuccesMediator mediator
    {
        get
        {
            if (_mediator == null)
            {
                _mediator = Facade.RetrieveMediator(PayPOPSetPasswordSuccesMediator.NAME) as PayPOPSetPasswordSuccesMediator;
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
    /// Returns early, doing nothing, if either lookup yields null.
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
            case PayPOPSetPasswordSuccesMediator.PAYPOPSETPASSWORDSUCCES_CONFIRM_CLICK:
                SendNotification(UIMediator.UI_REMOVE_VIEW, PayPOPSetPasswordSuccesPage.NAME, UIType.LAYER_POPUP);
                SendNotification(UIMediator.UI_SHOW_VIEW, PayOrderPage.NAME,UIType.LAYER_POPUP);
                // Sent last, after the show request, with BackInit as a plain string literal for
                // the type.
                SendNotification(PayOrderCommand.NAME, null, "BackInit");
                break;
        }
    }
}
