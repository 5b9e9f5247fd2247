/*
 * Carries out the phone-entry step of changing a bound number. ChangeTelMediator forwards each
 * page event here with the original event name as the notification Type, and Execute branches on
 * it. The mediator and AppProxy are looked up once and cached, and nothing happens if either is
 * missing. Entering the view stores the old number's verification code on the page, and Next
 * combines it with the typed number and area code to open the new-number authentication view.
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine.UI;
using RALNOZA.Core.Manager;

/// <summary>
/// 绑定手机号输入手机停页面Command
/// </summary>
public class ChangeTelCommand : SimpleCommand {

    //注册ChangeTelCommand时指定的唯一标识名
    public new const string NAME = "ChangeTelCommand";
    private ChangeTelMediator _mediator;
    private AppProxy _proxy;
    public new ChangeTelMediator mediator {
        get {
            if (_mediator == null) {
                _mediator = Facade.RetrieveMediator(ChangeTelMediator.NAME) as ChangeTelMediator;
            }
            return _mediator;
        }
    }
    public new AppProxy proxy {
        get {
            if (_proxy == null) {
                _proxy = Facade.RetrieveProxy("AppProxy") as AppProxy;
            }
            return _proxy;
        }
    }

    public override void Execute(INotification notification) {
        if (mediator == null) {
            return;
        }
        if (proxy == null) {
            return;
        }
        switch (notification.Type) {
            case "view_enter_event":
                // Body.ToString() throws if the entering view passed no body.
                mediator.view.verificationCode = notification.Body.ToString();
                DebugConsole.Log("接收到的旧手机验证码为：" + mediator.view.verificationCode);
                break;
            case ChangeTelMediator.CHANGETEL_BACKBTN_CLICK:
                SendNotification("ui_back_last_page");
                break;
            case ChangeTelMediator.CHANGETEL_CLOSEBTN_CLICK:
                UIViewVO uIViewVO = new UIViewVO("AccountsAndSecurity", "LayerUI", "Mobile");
                SendNotification("ui_show_view_data", uIViewVO);
                break;
            case ChangeTelMediator.CHANGETEL_NEXTBTN_CLICK:
                // The country id selects the phone format rule. CurrentCountData is null when the
                // dropdown index matched no country, which makes this line throw.
                if (UnityUtilTools.MobilePhoneMatch((ECountrytype)mediator.view.CurrentCountData.id,mediator.view.TelInput.text))
                {
                    FixBindMobileVO obj = new FixBindMobileVO {
                        mobile = mediator.view.TelInput.text,
                        oldVerificationCode = mediator.view.verificationCode,
                        areaCode = mediator.view.CurrentCountData.areCode.ToString()
                    };
                    UIViewVO uIViewVO2 = new UIViewVO("NewTelAuthentication", "LayerUI", obj);
                    SendNotification("ui_show_view_data", uIViewVO2);
                }
                else {
                    // Sent with the mediator's name as the Type, the same way as the dropdown tip
                    // below.
                    SendNotification("GlobalPromptMediator", "手机号格式错误", mediator.MediatorName);
                }
                break;
            case ChangeTelMediator.CHANGETEL_DROPDOWN_TIPS:
                SendNotification("GlobalPromptMediator",notification.Body, mediator.MediatorName);
                break;
        }
    }
}
