/*
 * Carries out the actions of the phone password-recovery page, switching on the type its mediator
 * sets. Back sends UI_BACK_LAST_PAGE. Next step reads the code typed into the page's input,
 * rejects an empty code with a GlobalPromptMediator message, and otherwise sends it through
 * AppProxy.Send_PayPhoneChangePasswordCode. Get-code asks AppProxy to send a verification code and
 * starts the page's 60-second countdown.
 */
using System;
using PureMVC.Core;
using PureMVC.Patterns;
using PureMVC.Interfaces;
using RALNOZA.Core.Manager;
using UnityEngine;


public class PayPhoneFindPasswordCommand : SimpleCommand
{
    public new const string NAME = "PayPhoneFindPasswordCommand";

    PayPhoneFindPasswordMediator _mediator;
    /// <summary>
    /// Cached once non-null. The view reached through it is used for the code input, the number
    /// label and the countdown.
    /// </summary>
    public PayPhoneFindPasswordMediator mediator
    {
        get
        {
            if (_mediator == null)
            {
                _mediator = Facade.RetrieveMediator(PayPhoneFindPasswordMediator.NAME) as PayPhoneFindPasswordMediator;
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
    /// Returns early, doing nothing, if either the mediator or AppProxy is not registered.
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
            case PayPhoneFindPasswordMediator.PAYPHONEFINDPASSWORD_BACKBTN_CLICK:
                SendNotification(UIMediator.UI_BACK_LAST_PAGE);
                break;
            case PayPhoneFindPasswordMediator.PAYPHONEFINDPASSWORD_NEXTSTEPBTN_CLICK:                               
                // Only an exactly empty string is rejected, so a code of spaces is still sent. The
                // return also skips the break.
                if (mediator.view.VerificationCode.text == string.Empty)
                {
                    SendNotification(GlobalPromptMediator.NAME, "验证码错误");
                    return;
                }
                // The VO carries only the typed code. The reply, if any, arrives at the mediator
                // as a network notification.
                SendPayChangePasswordCodeVO vo = new SendPayChangePasswordCodeVO();
                vo.VerificationCode = mediator.view.VerificationCode.text;
                proxy.Send_PayPhoneChangePasswordCode(vo);
                break;
            case PayPhoneFindPasswordMediator.PAYPHONEFINDPASSWORD_GETVERIFICATIONCODEBTN_CLICK:
                // The countdown starts only after this send call returns.
                proxy.Send_PayPhoneVerificationCode();
                if (mediator.view.MobileNumber != null)
                {
                    mediator.view.StartCountDown();
                }
                break;
        }
    }
}
