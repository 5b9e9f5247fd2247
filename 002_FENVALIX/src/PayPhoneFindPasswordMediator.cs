/*
 * Connects the phone password-recovery page to PayPhoneFindPasswordCommand and to the network
 * reply. The three button clicks are resent to the command, named by its NAME, with the click name
 * as the type. A success notification named by a string literal opens PayFindPasswordPage with the
 * code still in this page's input. EVENT_VIEW_ENTER makes the page refill the mobile number and
 * clear that input.
 */
using PureMVC.Interfaces;
using System.Collections.Generic;
using PureMVC.Patterns;

public class PayPhoneFindPasswordMediator : Mediator
{
    public new const string NAME = "PayPhoneFindPasswordMediator";

    public const string PAYPHONEFINDPASSWORD_BACKBTN_CLICK = "payphonefindpassword_back_click";          //返回按钮点击事件
    public const string PAYPHONEFINDPASSWORD_NEXTSTEPBTN_CLICK = "payphonefindpassword_nextstepbtn_click";      //下一步按钮点击事件
    public const string PAYPHONEFINDPASSWORD_GETVERIFICATIONCODEBTN_CLICK = "payphonefindpassword_getverificationcodebtn_click";      //获取验证码按钮点击事件

    public PayPhoneFindPasswordMediator(string mediatorName = null, object viewComponent = null) : base(mediatorName, viewComponent)
    {
    }

    /// <summary>
    /// The network literal here and the one in HandleNotification must stay identical, or the reply
    /// is either not received or not handled.
    /// </summary>
    public override IList<string> ListNotificationInterests()
    {
        return new List<string> { PAYPHONEFINDPASSWORD_BACKBTN_CLICK,
                                  PAYPHONEFINDPASSWORD_NEXTSTEPBTN_CLICK,
                                  PAYPHONEFINDPASSWORD_GETVERIFICATIONCODEBTN_CLICK,
                                  "net_api_succeedPhoneValidateasset/account/v1/pwd/reset", //发送修改手机验证码获得通知
                                  UIViewBase.EVENT_VIEW_ENTER,
                                };
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case PAYPHONEFINDPASSWORD_NEXTSTEPBTN_CLICK:
                SendNotification(PayPhoneFindPasswordCommand.NAME, null, PAYPHONEFINDPASSWORD_NEXTSTEPBTN_CLICK);
                break;
            case PAYPHONEFINDPASSWORD_BACKBTN_CLICK:
                SendNotification(PayPhoneFindPasswordCommand.NAME, null, PAYPHONEFINDPASSWORD_BACKBTN_CLICK);
                break;
            case PAYPHONEFINDPASSWORD_GETVERIFICATIONCODEBTN_CLICK:
                SendNotification(PayPhoneFindPasswordCommand.NAME, null, PAYPHONEFINDPASSWORD_GETVERIFICATIONCODEBTN_CLICK);
                break;
            case "net_api_succeedPhoneValidateasset/account/v1/pwd/reset":
                // The code is read from the input at the moment the reply arrives. UIViewVO
                // carries it as data for PayFindPasswordPage, which is requested under
                // UI_SHOW_VIEW with a _data suffix.
                UIViewVO vo = new UIViewVO(PayFindPasswordPage.NAME, UIType.LAYER_UI, view.VerificationCode.text);
                SendNotification(UIMediator.UI_SHOW_VIEW + "_data", vo);
                DebugConsole.Log("发送验证码完毕");
                break;
            // Runs for every EVENT_VIEW_ENTER notification. If the view component is not a
            // PayPhoneFindPasswordPage, view is null and Init throws.
            case UIViewBase.EVENT_VIEW_ENTER:
                view.Init();
                break;
        }
    }

    public PayPhoneFindPasswordPage view
    {
        get
        {
            return ViewComponent as PayPhoneFindPasswordPage;
        }
    }
}
