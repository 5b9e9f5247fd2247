/*
 * Relays the set-password popup's two clicks, plus UIViewBase.EVENT_VIEW_ENTER, to
 * PayPOPSetPasswordCommand. Each is sent as a notification named by the command's NAME, keeping
 * the incoming name as the type.
 */
using PureMVC.Interfaces;
using System.Collections.Generic;
using PureMVC.Patterns;

public class PayPOPSetPasswordMediator : Mediator
{
    public new const string NAME = "PayPOPSetPasswordMediator";

    public const string PAYPOPSETPASSWORD_ONSETPASSWORDBTN_CLICK = "paypopsetpassword_onsetpasswordbtn_click";      //设置密码按钮点击事件
    public const string PAYPOPSETPASSWORD_ONCANCELBTN_CLICK = "paypopsetpassword_oncancelbtn_click";      //取消按钮点击事件
    
    public PayPOPSetPasswordMediator(string mediatorName = null, object viewComponent = null) : base(mediatorName, viewComponent)
    {
    }

    /// <summary>
    /// EVENT_VIEW_ENTER is a shared name that PayPhoneFindPasswordMediator also lists, so every
    /// such notification reaches each of these mediators.
    /// </summary>
    public override IList<string> ListNotificationInterests()
    {
        return new List<string> {PAYPOPSETPASSWORD_ONSETPASSWORDBTN_CLICK,
                                    UIViewBase.EVENT_VIEW_ENTER,
                                    PAYPOPSETPASSWORD_ONCANCELBTN_CLICK,
                                    };
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case PAYPOPSETPASSWORD_ONSETPASSWORDBTN_CLICK:
                SendNotification(PayPOPSetPasswordCommand.NAME, null, PAYPOPSETPASSWORD_ONSETPASSWORDBTN_CLICK);
                break;
            case UIViewBase.EVENT_VIEW_ENTER:
                // Only this case forwards the body; the click cases send null because the page
                // dispatches none.
                SendNotification(PayPOPSetPasswordCommand.NAME, notification.Body, UIViewBase.EVENT_VIEW_ENTER);
                break;
            case PAYPOPSETPASSWORD_ONCANCELBTN_CLICK:
                SendNotification(PayPOPSetPasswordCommand.NAME, null, PAYPOPSETPASSWORD_ONCANCELBTN_CLICK);
                break;
        }
    }

    /// <summary>
    /// Null when the view component is missing or is not a PayPOPSetPasswordPage.
    /// </summary>
    public PayPOPSetPasswordPage view
    {
        get
        {
            return ViewComponent as PayPOPSetPasswordPage;
        }
    }
}
