/*
 * Listens for the forget-password page's three button events and forwards each one to
 * ForgetPasswordCommand. Each forward has a null body and the event name as its notification type,
 * so all navigation choices are made in the command. It holds no state of its own and reaches its
 * page only through the view property.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using RALNOZA.Core.Manager;

public class ForgetPasswordMediator : Mediator
{
    public new const string NAME = "ForgetPasswordMediator";
    //点击返回按钮
    public const string FORGETPASSWORD_ONBACKBTN_CLICK = "forgetpassword_onbackbtn_click";
    //切换手机验证
    public const string FORGETPASSWORD_ONTELBACKBTN_CLICK = "forgetpassword_ontelbackbtn_click";
    //切换邮箱验证
    public const string FORGETPASSWORD_ONEMAILBACKBTN_CLICK = "forgetpassword_onemailbackbtn_click";
    public ForgetPasswordMediator(string mediatorName = null, object viewComponent = null) : base(mediatorName, viewComponent)
    {
    }



    public override IList<string> ListNotificationInterests()
    {
        // Each name listed here has a matching case below; a new page event needs an entry here, a
        // case below and a case in ForgetPasswordCommand.
        return new List<string> { FORGETPASSWORD_ONBACKBTN_CLICK, FORGETPASSWORD_ONTELBACKBTN_CLICK, FORGETPASSWORD_ONEMAILBACKBTN_CLICK };
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case FORGETPASSWORD_ONBACKBTN_CLICK:
                SendNotification(ForgetPasswordCommand.NAME, null, FORGETPASSWORD_ONBACKBTN_CLICK);
                break;
            case FORGETPASSWORD_ONTELBACKBTN_CLICK:
                SendNotification(ForgetPasswordCommand.NAME, null, FORGETPASSWORD_ONTELBACKBTN_CLICK);
                break;
            case FORGETPASSWORD_ONEMAILBACKBTN_CLICK:
                SendNotification(ForgetPasswordCommand.NAME, null, FORGETPASSWORD_ONEMAILBACKBTN_CLICK);
                break;

        }
    }

    public ForgetPasswordPage view
    {
        get { return ViewComponent as ForgetPasswordPage; }
    }
}
