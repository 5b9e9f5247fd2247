/*
 * Carries out the bind-email page's actions. MyBindEmailMediator forwards each event to this
 * command and puts the event name in the notification Type. The command checks the inputs and
 * sends the code and bind requests through AppProxy. It starts the page countdown when the code
 * request is acknowledged. After a successful bind it stores the new email and opens the IDSetting
 * view. The mediator and proxy are looked up on first use and cached; if either cannot be found,
 * the command does nothing.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using RALNOZA.Core.Manager;

public class MyBindEmailCommand : SimpleCommand
{
    public new const string NAME = "MyBindEmailCommand";

    MyBindEmailMediator _mediator;
    /// <summary>
    /// Looked up once through the facade and cached; it stays null if no mediator with that name is
    /// registered.
    /// </summary>
    public MyBindEmailMediator mediator { get { if (_mediator == null) _mediator = Facade.RetrieveMediator(MyBindEmailMediator.NAME) as MyBindEmailMediator; return _mediator; } }

    AppProxy _proxy;
    public AppProxy proxy { get { if (_proxy == null) _proxy = Facade.RetrieveProxy("AppProxy") as AppProxy; return _proxy; } }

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
        // The action is taken from Type, not Name, because every forwarded event arrives under
        // this command's own name.
        switch (notification.Type)
        {
            case MyBindEmailMediator.MYBINDEMAIL_BACKBTN_CLICK:
                SendNotification("ui_back_last_page");
                break;
            case MyBindEmailMediator.MYBINDEMAIL_BINDBTN_CLICK:
                // Checks run in this order: email present, code present, email format, code
                // format; the first failure shows a prompt and stops the request.
                if (mediator.view.EmailAddressInput == null || string.IsNullOrEmpty(mediator.view.EmailAddressInput.text))
                {
                    SendNotification("GlobalPromptMediator", "邮箱不能为空");
                    return;
                }
                else if (mediator.view.VerificadeCodeInput == null || string.IsNullOrEmpty(mediator.view.VerificadeCodeInput.text))
                {
                    SendNotification("GlobalPromptMediator", "验证码不能为空");
                    return;
                }
                else if (!UnityUtilTools.EmailMatch(mediator.view.EmailAddressInput.text))
                {
                    SendNotification("GlobalPromptMediator", "邮箱格式错误");
                    return;
                }
                else if (!UnityUtilTools.VerificationCodeMatch(mediator.view.VerificadeCodeInput.text))
                {
                    SendNotification("GlobalPromptMediator", "验证码格式错误");
                    return;
                }
                // Reached only when all four checks pass.
                SendBindEmailVO vo = new SendBindEmailVO();
                vo.email = mediator.view.EmailAddressInput.text;
                vo.verificationCode = mediator.view.VerificadeCodeInput.text;
                proxy.Send_BindEmail(vo);
                break;
            case MyBindEmailMediator.MYBINDEMAIL_GETCODEBTN_CLICK:
                // Only the email is needed to ask for a code; the verification code field is not
                // checked here.
                if (string.IsNullOrEmpty(mediator.view.EmailAddressInput.text))
                {
                    SendNotification("GlobalPromptMediator", "邮箱不能为空");
                    return;
                }
                else if (UnityUtilTools.EmailMatch(mediator.view.EmailAddressInput.text))
                {
                    SendGetEmailCodeVO getMailVo = new SendGetEmailCodeVO();
                    getMailVo.email = mediator.view.EmailAddressInput.text;
                    getMailVo.type = 5;
                    proxy.Send_GetEmailCode(getMailVo);
                }
                else
                {
                    SendNotification("GlobalPromptMediator", "邮箱格式不正确");
                }
                break;
            // The mediator relays the code-request response under this name; the page then
            // disables the button for 60 seconds.
            case "user/register/v1/email/code/get":
                mediator.view.StartCountDown();
                break;
            case "net_api_succeeduser/info/v1/email/bind":
                SendNotification("GlobalPromptMediator","绑定邮箱成功");
                // Takes the address from the input field as it is when the success notification
                // arrives.
                proxy.ChangeEmail(mediator.view.EmailAddressInput.text);
                SendNotification("ui_show_view", "IDSetting");
                break;
        }
	}
}
