/*
 * Handles the choice between phone and email password recovery, switching on the type set by its
 * mediator. Each choice checks the matching field of AppProxy.instance.getalluserinfoVO. If that
 * field is null or empty, a GlobalPromptMediator message is sent; otherwise UI_SHOW_VIEW is sent
 * for PayPhoneFindPasswordPage or PayEmailFindPasswordPage. Back sends UI_BACK_LAST_PAGE.
 */
using System;
using PureMVC.Core;
using PureMVC.Patterns;
using PureMVC.Interfaces;
using RALNOZA.Core.Manager;
using UnityEngine;


public class PayPhoneOrEmailFindPasswordCommand : SimpleCommand
{
    public new const string NAME = "PayPhoneOrEmailFindPasswordCommand";

    PayPhoneOrEmailFindPasswordMediator _mediator;
    /// <summary>
    /// Cached once non-null. A missing or differently typed registration gives null, which makes
    /// Execute return without acting.
    /// </summary>
    public PayPhoneOrEmailFindPasswordMediator mediator
    {
        get
        {
            if (_mediator == null)
            {
                _mediator = Facade.RetrieveMediator(PayPhoneOrEmailFindPasswordMediator.NAME) as PayPhoneOrEmailFindPasswordMediator;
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
    /// Both lookups must succeed even though each branch reads AppProxy.instance directly.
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
            case PayPhoneOrEmailFindPasswordMediator.PHONEOREMAILFINDPASSWORD_PHONEBTN_CLICK:
                DebugConsole.Log("手机号   " + AppProxy.instance.getalluserinfoVO.mobile);
                // Reads through the static AppProxy.instance, not the proxy property checked
                // above, and throws if getalluserinfoVO is null.
                if (string.IsNullOrEmpty(AppProxy.instance.getalluserinfoVO.mobile))
                {
                    SendNotification(GlobalPromptMediator.NAME, "您尚未绑定手机号");
                }
                else
                {
                    // Sends no layer argument, unlike the popup commands, which pass
                    // UIType.LAYER_UI for the pages they open.
                    SendNotification(UIMediator.UI_SHOW_VIEW, PayPhoneFindPasswordPage.NAME);
                }

                break;
            case PayPhoneOrEmailFindPasswordMediator.PHONEOREMAILFINDPASSWORD_EMAILBTN_CLICK:
                DebugConsole.Log("邮箱   " + AppProxy.instance.getalluserinfoVO.email);
                // Same check as the phone branch, applied to the email field.
                if (string.IsNullOrEmpty(AppProxy.instance.getalluserinfoVO.email))
                {
                    SendNotification(GlobalPromptMediator.NAME, "您尚未绑定邮箱");
                }
                else
                {
                    SendNotification(UIMediator.UI_SHOW_VIEW, PayEmailFindPasswordPage.NAME);
                }
                break;
            case PayPhoneOrEmailFindPasswordMediator.PHONEOREMAILFINDPASSWORD_ONBACKBTN_CLICK:
                SendNotification(UIMediator.UI_BACK_LAST_PAGE);
                break;
        }
    }
}
