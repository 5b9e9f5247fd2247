/*
 * Carries out the email password-recovery page's actions, chosen by the notification type that
 * PayEmailFindPasswordMediator sets. The mediator and AppProxy are looked up from the facade on
 * first use and cached, and Execute does nothing if either lookup fails. Back returns to the
 * previous page and next step submits the typed code. The code button requests an email code and
 * starts the page countdown, and view entry shows the user's email.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class PayEmailFindPasswordCommand : SimpleCommand
{
    public new const string NAME = "PayEmailFindPasswordCommand";

    private PayEmailFindPasswordMediator _mediator;

    public PayEmailFindPasswordMediator mediator
    {
        get
        {
            if (_mediator == null)
            {
                _mediator = Facade.RetrieveMediator(PayEmailFindPasswordMediator.NAME) as PayEmailFindPasswordMediator;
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

    public PayEmailFindPasswordCommand()
    {

    }

    public override void Execute(INotification notification)
    {
        if (null == mediator) return;
        if (null == proxy) return;
        switch (notification.Type)
        {
            case PayEmailFindPasswordMediator.PAYEMAILFINDPASSWORD_BACKBTN_CLICK:
                SendNotification(UIMediator.UI_BACK_LAST_PAGE);
                break;
            case PayEmailFindPasswordMediator.PAYEMAILFINDPASSWORD_NEXTSTEPBTN_CLICK:
                var changepasswordwordCodevo = new SendPayChangePasswordCodeVO();
                changepasswordwordCodevo.VerificationCode = (string) mediator.view.VerificationCode.text;
                proxy.Send_PayEmailChangePasswordCode(changepasswordwordCodevo);
                break;
            case PayEmailFindPasswordMediator.PAYEMAILFINDPASSWORD_GETVERIFICATIONCODEBTN_CLICK:
                proxy.Send_PayEmailVerificationCode();
                // The countdown starts right after the request is sent, without waiting for a
                // reply.
                mediator.view.StartCountDown();
                break;
            case UIViewBase.EVENT_VIEW_ENTER:
                // Reads the email from the AppProxy static instance rather than from the cached
                // proxy field.
                mediator.view.EmailAdress.text = AppProxy.instance.getalluserinfoVO.email;
                break;
        }
    }
}
