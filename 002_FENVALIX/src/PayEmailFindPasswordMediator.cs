using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;

/// <summary>
/// On a successful code check it opens PayFindPasswordPage with the entered code; other events go
/// to PayEmailFindPasswordCommand.
/// </summary>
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
            NOTICE_NET_API_SUCCEEDEmailValidateasset_account_v1_pwd_reset,
            NOTICE_VIEW_ENTER_EVENT,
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
            case NOTICE_NET_API_SUCCEEDEmailValidateasset_account_v1_pwd_reset:
                // Reads the code from the input now, before Init can clear it when the page is
                // entered again.
                var uiVo = new UIViewVO(PayFindPasswordPage.NAME, UICanvasSortLayer.LayerUI, view.VerificationCode.text);
                SendNotification(GamePager.NOTICE_UI_SHOW_VIEW_DATA, uiVo);
                break;
            // The command fills the email first, then Init clears the code field.
            case NOTICE_VIEW_ENTER_EVENT:
                SendNotification(PayEmailFindPasswordCommand.NAME, null, NOTICE_VIEW_ENTER_EVENT);
                view.Init();
                break;
        }
    }

    public PayEmailFindPasswordPage view
    {
        get { return ViewComponent as PayEmailFindPasswordPage; }
    }
}
