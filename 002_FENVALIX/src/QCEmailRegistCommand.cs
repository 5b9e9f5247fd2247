/*
 * Runs the email registration flow for events forwarded by QCEmailRegistMediator, picking the
 * action by notification type. Requesting a code and registering both check the page's inputs
 * first, and any failure puts text from TextDataManager into the page's RemainText. Only input
 * that passes the checks reaches AppProxy. A successful registration reply leads to a full user
 * info request and a loading popup. The user info reply removes the popup, updates the navigation
 * and shows the house tool.
 */
using System;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using RALNOZA.Core.Manager;

public class QCEmailRegistCommand : SimpleCommand {
    public new const string NAME = "QCEmailRegistCommand";
    private QCEmailRegistMediator _mediator;
    private AppProxy _proxy;

    public QCEmailRegistCommand() { }
    /// <summary>
    /// Looked up on first use and cached for this command instance.
    /// </summary>
    public QCEmailRegistMediator mediator {
        get {
            if (_mediator == null) {
                _mediator = Facade.RetrieveMediator(QCEmailRegistMediator.NAME) as QCEmailRegistMediator;
            }
            return _mediator;
        }
    }
    public AppProxy proxy {
        get {
            if (_proxy == null) {
                _proxy = Facade.RetrieveProxy("AppProxy") as AppProxy;
            }
            return _proxy;
        }
    }
    /// <summary>
    /// Both lookups must succeed, or the event is dropped without any message.
    /// </summary>
    public override void Execute(INotification notification) {
        if (mediator == null) {
            return;
        }
        if (proxy == null) {
            return;
        }
        switch (notification.Type) {
            case QCEmailRegistMediator.QCEMAILREGIST_ONBACKBTN_CLICK:
                SendNotification("ui_back_last_page");
                break;
            case QCEmailRegistMediator.QCEMAILREGIST_ONGETCODEBTN_CLICK:
                // An invalid email shows text 8 and sends nothing. A valid one sends the code
                // request with type set to 1.
                if (!UnityUtilTools.EmailMatch(mediator.view.EmailInput.text)) {
                    mediator.view.RemainText.text = TextDataManager.Instance.GetText(8);
                } else {
                    SendGetEmailCodeVO sendGetEmailCodeVO = new SendGetEmailCodeVO();
                    sendGetEmailCodeVO.email = mediator.view.EmailInput.text;
                    sendGetEmailCodeVO.type = 1;
                    proxy.Send_GetEmailCode(sendGetEmailCodeVO);
                }
                break;
            // The reply to the code request starts the page's countdown.
            case "user/register/v1/email/code/get":
                mediator.view.StartCountDown();
                break;
            case QCEmailRegistMediator.QCEMAILREGIST_ONREGIST_CLICK:
                // Cleared first so an old message is gone when every check passes. The checks run
                // in order and stop at the first failure: email (8), code (10), either password
                // empty (13), passwords differ (14), shorter than 6 (13), agreement not checked
                // (16). For example, "abc12" in both password fields passes the match check and
                // fails the length check with text 13.
                mediator.view.RemainText.text = string.Empty;
                if (!UnityUtilTools.EmailMatch(mediator.view.EmailInput.text)) {
                    mediator.view.RemainText.text = TextDataManager.Instance.GetText(8);
                    return;
                } else if (!UnityUtilTools.VerificationCodeMatch(mediator.view.VerificationCodeInput.text)) {
                    mediator.view.RemainText.text = TextDataManager.Instance.GetText(10);
                    return;
                }
                else if (string.IsNullOrEmpty(mediator.view.SettingPasswordInput.text) || string.IsNullOrEmpty(mediator.view.ConfirmPasswordInput.text)) {
                    mediator.view.RemainText.text = TextDataManager.Instance.GetText(13);
                } else if(mediator.view.SettingPasswordInput.text.Length != mediator.view.ConfirmPasswordInput.text.Length || mediator.view.SettingPasswordInput.text != mediator.view.ConfirmPasswordInput.text) {
                    mediator.view.RemainText.text = TextDataManager.Instance.GetText(14);
                } else if(mediator.view.SettingPasswordInput.text.Length < 6 || mediator.view.ConfirmPasswordInput.text.Length < 6) {
                    mediator.view.RemainText.text = TextDataManager.Instance.GetText(13);
                } else if (mediator.view.UserAgreementToggle.isOn) {
                    SendEmailRegistVO sendEmailRegistVO = new SendEmailRegistVO();
                    sendEmailRegistVO.email = mediator.view.EmailInput.text;
                    sendEmailRegistVO.verificationCode = mediator.view.VerificationCodeInput.text;
                    sendEmailRegistVO.password = mediator.view.SettingPasswordInput.text;
                    // Only the email, code and setting password are sent; the confirm field serves
                    // only for the match check.
                    proxy.Send_GetEmailRegist(sendEmailRegistVO);
                }else {
                    mediator.view.RemainText.text = TextDataManager.Instance.GetText(16);
                }
                break;
            case QCEmailRegistMediator.QCEMAILREGIST_ONTELREGISTBTN_CLICK:
                SendNotification("ui_show_view", "QCTelRegist");
                break;
            // Accepted but does nothing, like the next two login cases.
            case QCEmailRegistMediator.QCEMAILREGIST_ONSINALOGINBTN_CLICK:
                break;
            case QCEmailRegistMediator.QCEMAILREGIST_ONWECHATLOGINBTN_CLICK:
                break;
            case QCEmailRegistMediator.QCEMAILREGUST_ONQQLOGINBTN_CLICK:
                break;
            case QCEmailRegistMediator.QCEMAILREGUST_USERAGREEMENTBTN_CLICK:
                SendNotification("ui_show_view", "UserAgreement", "LayerPopup");
                break;
            // Registration succeeded, so the user info is requested and a loading popup is shown
            // until the reply below removes it.
            case "net_successuser/register/v1/email/register":
                proxy.Send_GetAllUserInfo();
                SendNotification("ui_show_view", "Loading", "LayerPopup");
                break;
            case "net_api_succeedbuild/user/v1/info/get":
                DebugConsole.Log("获取用户全部信息接口调用成功");
                SendNotification("ui_remove_view", "Loading", "LayerPopup");
                {
                    // Dispatched through QCMessageManager with false and MyHomeTab; the braces
                    // only limit the scope of vo.
                    ShowNagationVO vo = new ShowNagationVO(false , NagationTab.MyHomeTab);
                    QCMessageManager.instance.Dispatch("NagationCommand", vo,
                    "NagationMediatorchange_data");
                }
                SendNotification("ui_show_view", "QCHouseTool", "LayerBackground");
                break;
        }
    }
}
