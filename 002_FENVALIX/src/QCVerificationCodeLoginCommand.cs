/*
 * Carries out the verification-code login page's actions: it reads the page through its mediator,
 * checks the phone number and code, sends login and code requests through AppProxy, and switches
 * views when server replies arrive. It branches on the notification type, which
 * QCVerificationCodeLoginMediator fills with the original event name. A successful login leads to
 * a user-info request, and that request's success closes the loading popup and opens the house
 * tool view on the home tab.
 */
using UnityEngine.UI;
using UnityEngine;
using DG.Tweening;
using System.Linq.Expressions;
using PureMVC.Patterns;
using RALNOZA.Core.Manager;

public class QCVerificationCodeLoginCommand : SimpleCommand
{
    public new const string NAME = "QCVerificationCodeLoginCommand";

    private QCVerificationCodeLoginMediator _mediator;
    /// <summary>
    /// Looked up from the facade on first use and cached for the life of this command instance;
    /// stays null while no mediator is registered under that name.
    /// </summary>
    public QCVerificationCodeLoginMediator mediator
    {
        get
        {
            if (this._mediator == null)
            {
                this._mediator = Facade.RetrieveMediator(QCVerificationCodeLoginMediator.NAME) as QCVerificationCodeLoginMediator;
            }
            return this._mediator;
        }
    }

    private AppProxy _proxy;
    public AppProxy proxy
    {
        get
        {
            if (this._proxy == null)
            {
                this._proxy = Facade.RetrieveProxy("AppProxy") as AppProxy;
            }
            return this._proxy;
        }
    }

    public QCVerificationCodeLoginCommand()
    {

    }

    public override void Execute(PureMVC.Interfaces.INotification notification)
    {
        // Without the mediator or the AppProxy nothing can be read or sent, so the notification is
        // dropped silently.
        if (mediator == null)
        {
            return;
        }
        if (proxy == null)
        {
            return;
        }

        switch (notification.Type)
        {
            case QCVerificationCodeLoginMediator.QCVERIFICATIONCODELOGIN_ONCOMMONLOGINBTN_CLICK:
                this.SendNotification("ui_show_view", "QCLogin");
                break;
            case QCVerificationCodeLoginMediator.QCVERIFICATIONCODELOGIN_ONLOGINBTN_CLICK:
                // Clears the previous message, then checks in order: phone present (else text 9),
                // code present, code format, and the phone number against the rule chosen by
                // casting CurrentCountData.id to ECountrytype (else text 9); the login request is
                // sent only when every check passes.
                mediator.view.RemainText.text = string.Empty;

                if (!string.IsNullOrEmpty(mediator.view.UserNameInput.text))
                {
                    if (string.IsNullOrEmpty(mediator.view.VerificationCodeInput.text))
                    {
                        mediator.view.RemainText.text = "验证码不能为空";
                    }
                    else if (!UnityUtilTools.VerificationCodeMatch(mediator.view.VerificationCodeInput.text))
                    {
                        mediator.view.RemainText.text = "验证码错误";
                    }
                    else if (UnityUtilTools.MobilePhoneMatch((ECountrytype)mediator.view.CurrentCountData.id, mediator.view.UserNameInput.text))
                    {
                        var sendVO = new SendTelVerificationCodeLoginVO();

                        sendVO.loginName = mediator.view.UserNameInput.text;
                        sendVO.verificationCode = mediator.view.VerificationCodeInput.text;

                        proxy.Send_TelVerificationCodeLogin(sendVO);
                    }
                    else
                    {
                        mediator.view.RemainText.text = TextDataManager.Instance.GetText(9);
                    }
                }
                else
                {
                    mediator.view.RemainText.text = TextDataManager.Instance.GetText(9);
                }
                break;
            case QCVerificationCodeLoginMediator.QCVERIFICATIONCODELOGIN_ONREGISTBTN_CLICK:
                this.SendNotification("ui_show_view", "QCTelRegist");
                break;
            case QCVerificationCodeLoginMediator.QCVERIFICATIONCODELOGIN_ONGETCODEBTN_CLICK:
                if (string.IsNullOrEmpty(mediator.view.UserNameInput.text))
                {
                    mediator.view.RemainText.text = TextDataManager.Instance.GetText(17);
                }
                else if (UnityUtilTools.MobilePhoneMatch((ECountrytype)mediator.view.CurrentCountData.id, mediator.view.UserNameInput.text))
                {
                    // The request carries the mobile number, type 2 and the selected country's
                    // area code converted to text.
                    var sendVO = new SendGetTelCodeVO();
                    sendVO.mobile = mediator.view.UserNameInput.text;
                    sendVO.type = 2;
                    sendVO.areaCode = mediator.view.CurrentCountData.areCode.ToString();

                    proxy.Send_GetTelCode(sendVO);
                }
                else
                {
                    mediator.view.RemainText.text = TextDataManager.Instance.GetText(9);
                }
                break;
            case "net_api_succeeduser/login/v1/mobile/code/login":
                // Login success starts the full user-info request and shows the loading popup
                // while it runs; the user-info reply case below removes that popup.
                proxy.Send_GetAllUserInfo();
                this.SendNotification("ui_show_view", "Loading", "LayerPopup");
                break;
            case "user/register/v1/mobile/code/get":
                // The code request succeeded, so the page starts its resend countdown.
                mediator.view.StartCountDown();
                break;
            case QCVerificationCodeLoginMediator.CHANGETEL_DROPDOWN_TIPS:
                // Hands the country tip text to GlobalPromptMediator, with this mediator's name as
                // the type.
                this.SendNotification("GlobalPromptMediator", notification.Body, mediator.MediatorName);
                break;
            case "net_api_succeedbuild/user/v1/info/get":
                DebugConsole.Log("获取用户全部信息接口调用成功");
                this.SendNotification("ui_remove_view", "Loading", "LayerPopup");

                // Switches navigation to the home tab, passing false in the ShowNagationVO, and
                // then shows QCHouseTool in the background layer.
                ShowNagationVO vo = new ShowNagationVO(false, NagationTab.MyHomeTab);
                QCMessageManager.instance.Dispatch("NagationCommand", vo, "NagationMediatorchange_data");

                this.SendNotification("ui_show_view", "QCHouseTool", "LayerBackground");
                break;
            default:
                break;
        }
    }
}
