/*
 * Handles the new-password page's back and confirm actions by notification type. Confirm first
 * checks the new password with PayUtil.Determinepassword, then checks that both entries match.
 * Only after both checks pass does it send a change request through AppProxy, carrying the
 * verification code the page received earlier, and each failed check shows a global prompt
 * instead. The mediator and proxy are cached after the first facade lookup, and Execute stops if
 * either is missing.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class PayFindPasswordCommand : SimpleCommand
{
    public new const string NAME = "PayFindPasswordCommand";

    private PayFindPasswordMediator _mediator;

    public PayFindPasswordMediator mediator
    {
        get
        {
            if (_mediator == null)
            {
                _mediator = Facade.RetrieveMediator(PayFindPasswordMediator.NAME) as PayFindPasswordMediator;
            }


            return _mediator;
        }
    }

    private AppProxy _proxy;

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
    
    public PayFindPasswordCommand()
    {

    }

    public override void Execute(INotification notification)
    {
        if (null == mediator) return;
        if (null == proxy) return;
        switch (notification.Type)
        {
            case PayFindPasswordMediator.PAYFINDPASSWORD_ONBACKBTN_CLICK:
                SendNotification(UIMediator.UI_BACK_LAST_PAGE);
                break;
            case PayFindPasswordMediator.PAYFINDPASSWORD_ONCONFIRMBTN_CLICK:
                // The format check runs before the match check, so two entries that differ but
                // both fail the format produce only the format prompt.
                if (TSingleton<PayUtil>.Instance.Determinepassword(mediator.view.PayPassword.text))
                {
                    if (mediator.view.PayPassword.text==mediator.view.PayPasswordAgain.text)
                    {
                        var changepassword = new SendPayChangePasswordCodeVO();
                        // VerificationCode is the string the page received through SetData, not an
                        // input field.
                        changepassword.VerificationCode = mediator.view.VerificationCode.ToString();
                        changepassword.Paypassword = mediator.view.PayPassword.text;
                        changepassword.PayAgainpassword = mediator.view.PayPasswordAgain.text;
                        proxy.Send_PayChangePassword(changepassword);
                    }
                    else
                    {
                        SendNotification(GlobalPromptMediator.NAME, "两次输入的密码不一致，请重新输入");
                    }

                }
                else
                {
                    SendNotification(GlobalPromptMediator.NAME, "请填写六位数字密码");
                }
                break;
        }
    }
}
