/*
 * Mediates the new-password page. Back and confirm are forwarded to PayFindPasswordCommand with
 * the original name as the type, view entry loads the page data, and a successful reset opens the
 * success popup.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;


public class PayFindPasswordMediator : Mediator
{
    public new const string NAME = "PayFindPasswordMediator";
    public const string PAYFINDPASSWORD_ONBACKBTN_CLICK = "payfindpassword_onbackbtn_click";
    public const string PAYFINDPASSWORD_ONCONFIRMBTN_CLICK = "payfindpassword_onconfirmbtn_click";

    public PayFindPasswordMediator(string mediatorName = null, object viewComponent = null) : base(mediatorName, viewComponent)
    {

    }

    public override IList<string> ListNotificationInterests()
    {
        return new List<string>()
        {
            PAYFINDPASSWORD_ONBACKBTN_CLICK,
            PAYFINDPASSWORD_ONCONFIRMBTN_CLICK,
            UIViewBase.EVENT_VIEW_ENTER,
            "net_api_succeedValidateAndPwdasset/account/v1/pwd/reset",
        };
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case PAYFINDPASSWORD_ONCONFIRMBTN_CLICK:
                SendNotification(PayFindPasswordCommand.NAME, null, PAYFINDPASSWORD_ONCONFIRMBTN_CLICK);
                break;
            case PAYFINDPASSWORD_ONBACKBTN_CLICK:
                SendNotification(PayFindPasswordCommand.NAME, null, PAYFINDPASSWORD_ONBACKBTN_CLICK);
                break;
            case UIViewBase.EVENT_VIEW_ENTER:
                // Only entry notifications whose type equals this mediator's NAME and that carry a
                // body are acted on. The body's string form becomes the stored verification code,
                // and Init then empties both password fields. Any other entry leaves the page
                // unchanged.
                if (notification.Type == NAME)
                {
                    if (notification.Body != null)
                    {
                        view.SetData(notification.Body.ToString());
                        view.Init();
                    }
                }
                break;
            case "net_api_succeedValidateAndPwdasset/account/v1/pwd/reset":
                // The popup is named by a literal view name on the popup layer rather than by a
                // page constant.
                SendNotification(UIMediator.UI_SHOW_VIEW, "PayPOPSetPasswordSucces", UIType.LAYER_POPUP);
                break;

        }
    }

    public PayFindPasswordPage view
    {
        get { return ViewComponent as PayFindPasswordPage; }
    }
}
