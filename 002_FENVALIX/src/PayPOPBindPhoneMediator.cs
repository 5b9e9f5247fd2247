/*
 * Relays the bind-phone popup's button events to PayPOPBindPhoneCommand. It subscribes to the two
 * click names and resends each one as a notification named by the command's NAME, with the click
 * name as its type and no body. The command then switches on that type.
 */
using PureMVC.Interfaces;
using System.Collections.Generic;
using PureMVC.Patterns;

public class PayPOPBindPhoneMediator : Mediator
{
    public new const string NAME = "PayPOPBindPhoneMediator";

    public const string PAYPOPBINDPHONE_GOBINDPHONEBTN_CLICK = "paypopbindphone_gobindphonebtn_click";      //绑定电话按钮点击事件
    public const string PAYPOPBINDPHONE_ONCANCELBTN_CLICK = "paypopbindphone_oncancelbtn_click";      //取消按钮点击事件

    public PayPOPBindPhoneMediator(string mediatorName = null, object viewComponent = null) : base(mediatorName, viewComponent)
    {
    }

    /// <summary>
    /// Only names in this list reach HandleNotification, so a click name dropped here is never
    /// forwarded to the command.
    /// </summary>
    public override IList<string> ListNotificationInterests()
    {
        return new List<string> { PAYPOPBINDPHONE_GOBINDPHONEBTN_CLICK,
                                    PAYPOPBINDPHONE_ONCANCELBTN_CLICK,
                                    };
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case PAYPOPBINDPHONE_GOBINDPHONEBTN_CLICK:
                // The body is null because the page dispatches the click with no payload.
                SendNotification(PayPOPBindPhoneCommand.NAME, null, PAYPOPBINDPHONE_GOBINDPHONEBTN_CLICK);
                break;
            case PAYPOPBINDPHONE_ONCANCELBTN_CLICK:
                SendNotification(PayPOPBindPhoneCommand.NAME, null, PAYPOPBINDPHONE_ONCANCELBTN_CLICK);
                break;
        }
    }

    /// <summary>
    /// Null when the view component is missing or is not a PayPOPBindPhonePage.
    /// </summary>
    public PayPOPBindPhonePage view
    {
        get
        {
            return ViewComponent as PayPOPBindPhonePage;
        }
    }
}
