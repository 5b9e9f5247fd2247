/*
 * Carries out phone registration actions for QCTelRegistMediator, switching on the notification
 * Type; it returns at once unless both that mediator and AppProxy are found. Getting a code checks
 * the phone number for the selected country and sends it with that country's area code, and the
 * code reply starts the page countdown. Registering checks phone, code, matching passwords of at
 * least six characters and the agreement toggle before sending. Its success reply requests all
 * user info behind a loading popup. The user info reply then closes the popup, updates navigation
 * and opens QCHouseToolPage, as the login command does.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using RALNOZA.Core.Manager;
using UnityEngine;
using UnityEngine.UI;

public class QCTelRegistCommand : SimpleCommand
{
    public const string NAME = "QCTelRegistCommand";
    QCTelRegistMediator _mediator;
    AppProxy _proxy;
    public override void Execute(INotification notification)
    {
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
            case QCTelRegistMediator.QCTELREGIST_ONBACKBTN_CLICK:
                SendNotification(UIMediator.UI_BACK_LAST_PAGE);
                break;
            case QCTelRegistMediator.QCTELREGIST_ONEMAILREGISTBTN_CLICK:
                SendNotification(UIMediator.UI_SHOW_VIEW, QCEmailRegistPage.NAME);
                break;
            case QCTelRegistMediator.QCTELREGIST_ONGETCODEBTN_CLICK:
                // Needs a selected country: its id picks the phone rule, and its area code is sent
                // as a string.
                if (UnityUtilTools.MobilePhoneMatch((ECountrytype)mediator.view.CurrentCountData.id, mediator.view.TelInput.text))
                {
                    SendGetTelCodeVO data = new SendGetTelCodeVO();
                    data.mobile = mediator.view.TelInput.text;                  
                    data.type = 1;
                    data.areaCode = mediator.view.CurrentCountData.areCode.ToString();
                    proxy.Send_GetTelCode(data);
                }
                else
                {
                    mediator.view.RemainText.text = TextDataManager.Instance.GetText(9);
                }
                break;
            case "user/register/v1/mobile/code/get":
                // The countdown starts when this reply name arrives, not when the button is
                // clicked.
                mediator.view.StartCountDown();
                break;
            case QCTelRegistMediator.QCTELREGIST_ONREGIST_CLICK:
                // Checks stop at the first failure: an invalid phone or code returns at once with
                // its message. The password checks that follow form an if/else chain, so only one
                // message is written.
                mediator.view.RemainText.text = string.Empty;
                if (!UnityUtilTools.MobilePhoneMatch((ECountrytype)mediator.view.CurrentCountData.id, mediator.view.TelInput.text))
                {
                    mediator.view.RemainText.text = TextDataManager.Instance.GetText(9);
                    return;
                }
                if (!UnityUtilTools.VerificationCodeMatch(mediator.view.VerificationCodeInput.text))
                {
                    mediator.view.RemainText.text = TextDataManager.Instance.GetText(10);
                    return;
                }
                if (string.IsNullOrEmpty(mediator.view.SettingPasswordInput.text) || string.IsNullOrEmpty(mediator.view.ConfirmPasswordInput.text))
                {
                    mediator.view.RemainText.text = TextDataManager.Instance.GetText(13);
                }
                else if (!mediator.view.SettingPasswordInput.text.Equals(mediator.view.ConfirmPasswordInput.text))
                {
                    mediator.view.RemainText.text = TextDataManager.Instance.GetText(14);
                }
                else if(mediator.view.SettingPasswordInput.text.Length < 6 || mediator.view.ConfirmPasswordInput.text.Length < 6)
                {
                    mediator.view.RemainText.text = TextDataManager.Instance.GetText(13);
                }
                else
                {
                    // All field checks have passed; the agreement toggle is the last condition
                    // before the request is sent.
                    if (mediator.view.UserAgreementToggle.isOn)
                    {
                        SendTelRegistVO data = new SendTelRegistVO();
                        data.areaCode = mediator.view.CurrentCountData.areCode.ToString();
                        data.mobile = mediator.view.TelInput.text;
                        data.verificationCode = mediator.view.VerificationCodeInput.text;
                        data.password = mediator.view.SettingPasswordInput.text;
                        proxy.Send_GetTelRegist(data);
                    }
                    else
                    {
                        mediator.view.RemainText.text = "请勾选用户协议后继续";
                    }
                }
                break;
            case QCTelRegistMediator.QCTELREGIST_ONQQLOGINBTN_CLICK:
                break;
            case QCTelRegistMediator.QCTELREGIST_ONSINALOGINBTN_CLICK:
                break;  
            case QCTelRegistMediator.QCTELREGIST_ONWECHATLOGINBTN_CLICK:
                break;
            case QCTelRegistMediator.QCTELREGIST_USERAGREEMENTBTN_CLICK:
                SendNotification(UIMediator.UI_SHOW_VIEW, UserAgreementPage.NAME, UIType.LAYER_POPUP);
                break;
            case "net_successuser/register/v1/mobile/register":
                // Registration success requests user info and shows the loading popup; the user
                // info reply case below closes it.
                proxy.Send_GetAllUserInfo();
                SendNotification(UIMediator.UI_SHOW_VIEW, LoadingPage.NAME, UIType.LAYER_POPUP);
                break;
            case QCTelRegistMediator.CHANGETEL_DROPDOWN_TIPS:
                // Relays the dropdown tip text to GlobalPromptMediator, with this mediator's name
                // as the Type.
                SendNotification(GlobalPromptMediator.NAME, notification.Body, mediator.MediatorName);
                break;
            // Same finish as login: close the loading popup, switch navigation to MyHomeTab, and
            // show QCHouseToolPage on the background layer.
            case "net_api_succeedbuild/user/v1/info/get":

                DebugConsole.Log("获取用户全部信息接口调用成功");

                SendNotification(UIMediator.UI_REMOVE_VIEW, LoadingPage.NAME, UIType.LAYER_POPUP);
                ShowNagationVO data1 = new ShowNagationVO(false, NagationTab.MyHomeTab);
                QCMessageManager.instance.Dispatch(NagationCommand.NAME, data1, NagationMediator.CHANGE_DATA);
                SendNotification(UIMediator.UI_SHOW_VIEW, QCHouseToolPage.NAME, UIType.LAYER_BACKGROUND);
                break;
        }

    }
    /// <summary>
    /// Looked up on first use and cached once found; a null result is looked up again on the next
    /// access.
    /// </summary>
    public QCTelRegistMediator mediator
    {
        get
        {
            if (_mediator == null)
            {
                _mediator = Facade.RetrieveMediator(QCTelRegistMediator.NAME) as QCTelRegistMediator;
            }
            return _mediator;
        }
    }

    public AppProxy proxy
    {
        get
        {
            if (_proxy == null)
            {
                _proxy = Facade.RetrieveProxy(AppProxy.NAME) as AppProxy;
            }
            return _proxy;
        }
    }
}
