/*
 * Handles the forgot-password page: going back, asking for an email code, submitting a new
 * password, and two server replies, all told apart by the notification's Type. Inputs are read
 * straight from the mediator's view, and problems are shown in its RemainText using entries from
 * TextDataManager. The view's countdown starts only when the code-sent reply arrives, not when the
 * code is requested. A successful reset shows a prompt and then the login page.
 */
using System;
using RALNOZA.Core.Manager;

public class EmailFixPasswordCommand : PureMVC.Patterns.SimpleCommand {

    public new const string NAME = "EmailFixPasswordCommand";

    private EmailFixPasswordMediator _mediator;
    private AppProxy _proxy;

    public override void Execute(PureMVC.Interfaces.INotification notification)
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
            case "emailfixpassword_onbackbtn_click":

                SendNotification(UIMediator.UI_BACK_LAST_PAGE);
                break;
            // The checks run in order and stop at the first failure: email format (text 8), then
            // code format (text 10), then the password pair. Empty fields give text 13 and a
            // mismatch gives text 14.
            case "emailfixpassword_onconfirmpasswordbtn_click":

                //检测邮箱
                if (!UnityUtilTools.EmailMatch(mediator.view.EmailInput.text))
                {
                    mediator.view.RemainText.text = TextDataManager.Instance.GetText(8);

                    return;
                }
                //检查验证码
                if (!UnityUtilTools.VerificationCodeMatch(mediator.view.VerificationCodeInput.text))
                {
                    mediator.view.RemainText.text = TextDataManager.Instance.GetText(10);
                    return;
                }
                //检查密码
                if (string.IsNullOrEmpty(mediator.view.SettingPasswordInput.text)
                    || string.IsNullOrEmpty(mediator.view.ConfirmPasswordInput.text))
                {
                    mediator.view.RemainText.text = TextDataManager.Instance.GetText(13);
                }
                else if (mediator.view.SettingPasswordInput.text.Length !=
                         mediator.view.ConfirmPasswordInput.text.Length
                         || mediator.view.SettingPasswordInput.text != mediator.view.ConfirmPasswordInput.text)
                {
                    mediator.view.RemainText.text = TextDataManager.Instance.GetText(14);
                }
                else if (mediator.view.SettingPasswordInput.text.Length < 6 ||
                         mediator.view.ConfirmPasswordInput.text.Length < 6)
                {
                    // This is reached only when both fields are filled and equal. For example,
                    // "abc12" typed twice lands here and shows text 13.
                    mediator.view.RemainText.text = TextDataManager.Instance.GetText(13);
                }
                else
                {
                    // The request is built and sent only after every check passes; the view shows
                    // nothing more until a reply comes back.
                    var nSendEmailFindLoginPasswordVo = new SendEmailFindLoginPasswordVO();
                    nSendEmailFindLoginPasswordVo.email = mediator.view.EmailInput.text;
                    nSendEmailFindLoginPasswordVo.verificationCode = mediator.view.VerificationCodeInput.text;
                    nSendEmailFindLoginPasswordVo.password = mediator.view.SettingPasswordInput.text;
                    proxy.Send_GetEmailFindLoginPassword(nSendEmailFindLoginPasswordVo);
                }
                break;
            case "emailfixpassword_ongetcodebtn_click":

                //检测邮箱
                if (!UnityUtilTools.EmailMatch(mediator.view.EmailInput.text))
                {
                    mediator.view.RemainText.text = TextDataManager.Instance.GetText(8);
                }
                else
                {
                    // Sent only for a well-formed email. The countdown starts later, when the
                    // "user/register/v1/email/code/get" reply comes back as its own case.
                    var nSendGetEmailCodeVo = new SendGetEmailCodeVO();
                    nSendGetEmailCodeVo.email = mediator.view.EmailInput.text;
                    nSendGetEmailCodeVo.type = 3;
                    proxy.Send_GetEmailCode(nSendGetEmailCodeVo);
                }
                break;
            case "user/register/v1/email/code/get":
                //成功发送验证码
                mediator.view.StartCountDown();
                break;
            case "net_successuser/login/v1/email/pwd/found":
                //找回密码成功
                SendNotification(GlobalPromptMediator.NAME, "修改成功");
                SendNotification(UIMediator.UI_SHOW_VIEW, QCLoginPage.NAME);

                break;
        }
    }
    /// <summary>
    /// Looked up lazily and cached. Execute stops early while no mediator is registered, and the
    /// lookup is then retried on the next call.
    /// </summary>
    public EmailFixPasswordMediator mediator
    {
        get
        {
            if (_mediator == null)
            {
                _mediator = Facade.RetrieveMediator(EmailFixPasswordMediator.NAME) as EmailFixPasswordMediator;
            }
            return _mediator;
        }
    }

    /// <summary>
    /// Cached after the first successful lookup; Execute stops early while it is null.
    /// </summary>
    public AppProxy proxy
    {
        get
        {
            if (_proxy == null)
            {
                _proxy =Facade.RetrieveProxy(AppProxy.NAME) as AppProxy;
            }
            return _proxy;
        }
    }
}
