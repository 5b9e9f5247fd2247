using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;


/// <summary>
/// Receives the verified code from the email page and shows the success popup once the password is
/// reset.
/// </summary>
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
            NOTICE_VIEW_ENTER_EVENT,
            NOTICE_NET_API_SUCCEEDValidateAndPwdasset_account_v1_pwd_reset,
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
            case NOTICE_VIEW_ENTER_EVENT:
                // Only acts when the enter event targets this mediator and comes with the code, so
                // an entry without data keeps the earlier code and inputs.
                if (notification.Type == NAME)
                {
                    if (notification.Body != null)
                    {
                        view.SetData(notification.Body.ToString());
                        view.Init();
                    }
                }
                break;
            case NOTICE_NET_API_SUCCEEDValidateAndPwdasset_account_v1_pwd_reset:
                // The popup is named by a literal string, not a page constant.
                SendNotification(GamePager.NOTICE_UI_SHOW_VIEW, "PayPOPSetPasswordSucces", UICanvasSortLayer.LayerPopup);
                break;

        }
    }

    public PayFindPasswordPage view
    {
        get { return ViewComponent as PayFindPasswordPage; }
    }
}
