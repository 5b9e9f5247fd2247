/*
 * Handles the set-payment-password screen. It validates the two input fields, sends the new
 * password through AppProxy, and on success opens the order page. Events arrive under this
 * command's name with the original event name in Type, and the view is reached through
 * PaySetPasswordMediator.
 */
using System;
using PureMVC.Interfaces;
using UnityEngine;
using UnityEngine.UI;

public class PaySetPasswordCommand:PureMVC.Patterns.SimpleCommand
{

    public new const string NAME = "PaySetPasswordCommand";
    PaySetPasswordMediator _mediator;
    public PaySetPasswordMediator mediator
    {
        get
        {
            if (_mediator == null)
            {
                // Cached after the first Facade lookup; it stays null while the mediator is
                // unregistered, and in that case Execute returns early.
                _mediator = Facade.RetrieveMediator(PaySetPasswordMediator.NAME) as PaySetPasswordMediator;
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
    public override void Execute(INotification notification)
    {
        // If either dependency is missing, the notification is ignored without a prompt.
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
            case PaySetPasswordMediator.PAYSETPASSWORD_BACKBTN_CLICK:
                SendNotification(UIMediator.UI_BACK_LAST_PAGE);
                break;
            case PaySetPasswordMediator.PAYSETPASSWORD_OKBTN_CLICK:
                // The first field must pass PayUtil's Determinepassword check before the two
                // fields are compared; on failure the prompt asks for a six-digit numeric
                // password.
                if (PayUtil.Instance.Determinepassword(mediator.view.PayPassword.text))
                {
                    // The fields are compared with plain string equality, so a difference in any
                    // character, including whitespace, fails the match.
                    if (mediator.view.PayPassword.text == mediator.view.PayAgainPassword.text)
                    {
                        SendPaySetPasswordVO send = new SendPaySetPasswordVO();
                        send.PayPassword = mediator.view.PayPassword.text;
                        send.PayAgainPassword = mediator.view.PayAgainPassword.text;
                        // Both fields are sent, although by this point they are equal.
                        proxy.Send_PaySetPasswordCode(send);
                    }
                    else
                    {
                        SendNotification(GlobalPromptMediator.NAME, "两次输入密码不一致,请重新输入");
                    }
                }
                else
                {
                    SendNotification(GlobalPromptMediator.NAME, "请填写六位数字密码");
                }

                break;
            // After success, three notifications go out in order: a prompt, showing PayOrderPage
            // on the "LayerPopup" layer, and "BackInit" to PayOrderCommand.
            case "SetSuccess":
                SendNotification(GlobalPromptMediator.NAME, "设置支付密码成功");
                SendNotification(UIMediator.UI_SHOW_VIEW, PayOrderPage.NAME, "LayerPopup");
                SendNotification(PayOrderCommand.NAME, null, "BackInit");
                break;
            case "view_enter_event":
                // Stores the body handed over on page entry as the view's PayForDistinguish; a
                // body of another type leaves payFor null.
                mediator.view.payFor = notification.Body as PayForDistinguish;
                break;
        }
    }
}
