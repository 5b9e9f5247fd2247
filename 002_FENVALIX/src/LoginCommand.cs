/*
 * Carries out login page actions, chosen by the notification type that LoginMediator attaches. It
 * stops unless a proxy named "AppProxy" of type AppProxy is found. Otherwise it opens the Home
 * view, goes back a page, opens the "PayPhoneOrEmailFindPassword" view, or builds a SendLoginVO
 * from the page's input fields.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using RALNOZA.Core.Manager;
using System;
public class LoginCommand : SimpleCommand
{
    public new const string NAME = "LoginCommand";

    private LoginMediator _mediator;
    private AppProxy _proxy;

    public LoginCommand()
    {
    }
    public override void Execute(INotification notification)
    {
        if (null == proxy)
        {
            return;
        }
        switch (notification.Type)
        {
            case LoginMediator.LOGIN_ONJUMPBTN_CLICK:
                SendNotification("ui_show_view", "Home");
                break;
            case LoginMediator.LOGIN_ONBACKBTN_CLICK:
                SendNotification("ui_back_last_page");
                break;
            case LoginMediator.LOGIN_ONSENDBTN_CLICK:
                SendLoginVO vo = new SendLoginVO();
                vo.account = mediator.view.AccountTxt.text;
                vo.password = mediator.view.PasswordTxt.text;
                break;
            case LoginMediator.LOGIN_ONPOPUPBTN_CLICK:
                
                break;
            case LoginMediator.LOGIN_PAY_CLICK:
                SendNotification("ui_show_view", "PayPhoneOrEmailFindPassword");
                break;
        }
    }

    public LoginMediator mediator
    {
        // ?? caches only a non-null result, so the lookup is tried again on each read until a
        // LoginMediator is found.
        get { return _mediator ?? (_mediator = Facade.RetrieveMediator(LoginMediator.NAME) as LoginMediator); }
    }

    public AppProxy proxy
    {
        get { return _proxy ?? (_proxy = Facade.RetrieveProxy("AppProxy") as AppProxy); }
    }
}
