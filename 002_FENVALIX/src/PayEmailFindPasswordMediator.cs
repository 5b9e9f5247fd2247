/*
 * Mediates the email password-recovery page. Button notifications and view entry are forwarded to
 * PayEmailFindPasswordCommand with the original name as the type. When the reset validation
 * succeeds, it opens PayFindPasswordPage on the UI layer and passes the code typed on this page as
 * view data. That page keeps the code for its later change request.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class PayEmailFindPasswordMediator : Mediator
{
    public new const string NAME = "PayEmailFindPasswordMediator";
    public const string PAYEMAILFINDPASSWORD_BACKBTN_CLICK = "payemailfindpassword_backbtn_click";
    public const string PAYEMAILFINDPASSWORD_NEXTSTEPBTN_CLICK = "payemailfindpassword_nextstepbtn_click";
    public const string PAYEMAILFINDPASSWORD_GETVERIFICATIONCODEBTN_CLICK = "payemailfindpassword_getverificationcodebtn_click";

    public PayEmailFindPasswordMediator(string mediatorName = null, object viewComponent = null) : base(mediatorName, viewComponent)
    {

    }

    public override IList<string> ListNotificationInterests()
    {
        return new List<string>()
        {
            PAYEMAILFINDPASSWORD_BACKBTN_CLICK,
            PAYEMAILFINDPASSWORD_NEXTSTEPBTN_CLICK,
            PAYEMAILFINDPASSWORD_GETVERIFICATIONCODEBTN_CLICK,
            "net_api_succeedEmailValidateasset/account/v1/pwd/reset",
            UIViewBase.EVENT_VIEW_ENTER,
        };
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case PAYEMAILFINDPASSWORD_NEXTSTEPBTN_CLICK:
                SendNotification(PayEmailFindPasswordCommand.NAME, null, PAYEMAILFINDPASSWORD_NEXTSTEPBTN_CLICK);
                break;
            case PAYEMAILFINDPASSWORD_BACKBTN_CLICK:
                SendNotification(PayEmailFindPasswordCommand.NAME, null, PAYEMAILFINDPASSWORD_BACKBTN_CLICK);
                break;
            case PAYEMAILFINDPASSWORD_GETVERIFICATIONCODEBTN_CLICK:
                SendNotification(PayEmailFindPasswordCommand.NAME, null, PAYEMAILFINDPASSWORD_GETVERIFICATIONCODEBTN_CLICK);
                break;
            case "net_api_succeedEmailValidateasset/account/v1/pwd/reset":
                // The code is read from the input at the moment the success notification arrives,
                // so the input must still hold it then. Init clears it only on view entry.
                var uiVo = new UIViewVO(PayFindPasswordPage.NAME, UIType.LAYER_UI, view.VerificationCode.text);
                SendNotification(UIMediator.UI_SHOW_VIEW_DATA, uiVo);
                break;
            case UIViewBase.EVENT_VIEW_ENTER:
                // The command runs first to fill the email label, and then Init clears the code
                // input.
                SendNotification(PayEmailFindPasswordCommand.NAME, null, UIViewBase.EVENT_VIEW_ENTER);
                view.Init();
                break;
        }
    }

    public PayEmailFindPasswordPage view
    {
        get { return ViewComponent as PayEmailFindPasswordPage; }
    }
}
