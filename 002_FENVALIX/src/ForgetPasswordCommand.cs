/*
 * Turns ForgetPasswordMediator's click events, carried in the notification type, into page
 * navigation. Back returns to the previous page, and the two choice buttons open the email or the
 * phone password-reset page. Nothing happens unless ForgetPasswordMediator and AppProxy are both
 * registered.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using System;
using UnityEngine;
public class ForgetPasswordCommand : SimpleCommand
{
    public new const string NAME = "ForgetPasswordCommand";

    private ForgetPasswordMediator _mediator;
    private AppProxy _proxy;

    public ForgetPasswordCommand()
    {

    }
    public override void Execute(INotification notification)
    {

        if (mediator == null)
            return;

        if (proxy == null)
            return;

        switch (notification.Type)
        {
            case ForgetPasswordMediator.FORGETPASSWORD_ONBACKBTN_CLICK:
                SendNotification(UIMediator.UI_BACK_LAST_PAGE);
                break;
            case ForgetPasswordMediator.FORGETPASSWORD_ONEMAILBACKBTN_CLICK:
                // The email-choice event opens EmailFixPasswordPage, and the phone-choice event
                // below opens TelFixPasswordPage.
                SendNotification(UIMediator.UI_SHOW_VIEW, EmailFixPasswordPage.NAME);
                break;
            case ForgetPasswordMediator.FORGETPASSWORD_ONTELBACKBTN_CLICK:
                SendNotification(UIMediator.UI_SHOW_VIEW, TelFixPasswordPage.NAME);
                break;
        }
    }
    public ForgetPasswordMediator mediator
    {
        get
        {
            // A null lookup is not cached, so it is retried on each access.
            if (_mediator == null)
            {
                _mediator = Facade.RetrieveMediator(ForgetPasswordMediator.NAME) as ForgetPasswordMediator;
            }
            return _mediator;
        }
    }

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
}
