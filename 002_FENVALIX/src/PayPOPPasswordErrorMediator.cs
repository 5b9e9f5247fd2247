/*
 * Forwards the password-error popup's click names to PayPOPPasswordErrorCommand as notifications
 * named by the command's NAME, with no body. Each incoming name is passed on as the other
 * constant, so the retrieve-password click reaches the command as the reinput type and the reinput
 * click as the retrieve-password type.
 */
using PureMVC.Interfaces;
using System.Collections.Generic;
using PureMVC.Patterns;

public class PayPOPPasswordErrorMediator : Mediator
{
    public new const string NAME = "PayPOPPasswordErrorMediator";

    public const string PAYPOPPASSWORDERROR_ONREINPUTBTN_CLICK = "paypoppassworderror_onreinputbtn_click";      //重新输入按钮点击事件
    public const string PAYPOPPASSWORDERROR_ONRETRIEVEPASSWORDBTN_CLICK = "paypoppassworderror_onretrievepasswordbtn_click";      //找回密码按钮点击事件
    
    public PayPOPPasswordErrorMediator(string mediatorName = null, object viewComponent = null) : base(mediatorName, viewComponent)
    {
    }

    /// <summary>
    /// Both click names must stay listed here for HandleNotification to see them.
    /// </summary>
    public override IList<string> ListNotificationInterests()
    {
        return new List<string> { PAYPOPPASSWORDERROR_ONREINPUTBTN_CLICK,
                                    PAYPOPPASSWORDERROR_ONRETRIEVEPASSWORDBTN_CLICK,
                                    };
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            // The button found at Image/RetrievePassword dispatches this name. It goes on as the
            // reinput type, so the command opens PayPhoneOrEmailFindPasswordPage and closes both
            // popups.
            case PAYPOPPASSWORDERROR_ONRETRIEVEPASSWORDBTN_CLICK:
                SendNotification(PayPOPPasswordErrorCommand.NAME, null, PAYPOPPASSWORDERROR_ONREINPUTBTN_CLICK);
                break;
            // The button found at Image/ReInput dispatches this name. It goes on as the
            // retrieve-password type, so the command only closes the error popup.
            case PAYPOPPASSWORDERROR_ONREINPUTBTN_CLICK:
                SendNotification(PayPOPPasswordErrorCommand.NAME, null, PAYPOPPASSWORDERROR_ONRETRIEVEPASSWORDBTN_CLICK);
                break;
        }
    }

    /// <summary>
    /// Null when the view component is missing or is of another type.
    /// </summary>
    public PayPOPPasswordErrorPage view
    {
        get
        {
            return ViewComponent as PayPOPPasswordErrorPage;
        }
    }
}
