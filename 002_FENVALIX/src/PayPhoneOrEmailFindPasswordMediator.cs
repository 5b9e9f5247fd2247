/*
 * Routes the three click names of the recovery-choice page to PayPhoneOrEmailFindPasswordCommand.
 * Each listed name is resent unchanged as the type of a notification named by the command's NAME,
 * with no body, so the command decides between phone, email and back.
 */
using PureMVC.Interfaces;
using System.Collections.Generic;
using PureMVC.Patterns;

public class PayPhoneOrEmailFindPasswordMediator : Mediator
{
    public new const string NAME = "PayPhoneOrEmailFindPasswordMediator";

    public const string PHONEOREMAILFINDPASSWORD_PHONEBTN_CLICK = "phoneoremailfindpassword_phonebtn_click";        //手机号码点击事件
    public const string PHONEOREMAILFINDPASSWORD_EMAILBTN_CLICK = "phoneoremailfindpassword_emailbtn_click";        //邮箱点击事件
    public const string PHONEOREMAILFINDPASSWORD_ONBACKBTN_CLICK = "phoneoremailfindpassword_onbackbtn_click";      //返回按钮点击事件

    public PayPhoneOrEmailFindPasswordMediator(string mediatorName = null, object viewComponent = null) : base(mediatorName, viewComponent)
    {
    }

    /// <summary>
    /// Unlike PayPhoneFindPasswordMediator, this list has no EVENT_VIEW_ENTER, so the page gets no
    /// Init call from this mediator on entry.
    /// </summary>
    public override IList<string> ListNotificationInterests()
    {
        return new List<string> { PHONEOREMAILFINDPASSWORD_PHONEBTN_CLICK, 
                                  PHONEOREMAILFINDPASSWORD_EMAILBTN_CLICK,
                                  PHONEOREMAILFINDPASSWORD_ONBACKBTN_CLICK, 
                                    };
    }

    /// <summary>
    /// Every case passes null as the body because the page dispatches none; the click name itself
    /// is the only data.
    /// </summary>
    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case PHONEOREMAILFINDPASSWORD_PHONEBTN_CLICK:
                SendNotification(PayPhoneOrEmailFindPasswordCommand.NAME, null, PHONEOREMAILFINDPASSWORD_PHONEBTN_CLICK);
                break;
            case PHONEOREMAILFINDPASSWORD_EMAILBTN_CLICK:
                SendNotification(PayPhoneOrEmailFindPasswordCommand.NAME, null, PHONEOREMAILFINDPASSWORD_EMAILBTN_CLICK);
                break;
            case PHONEOREMAILFINDPASSWORD_ONBACKBTN_CLICK:
                SendNotification(PayPhoneOrEmailFindPasswordCommand.NAME, null, PHONEOREMAILFINDPASSWORD_ONBACKBTN_CLICK);
                break;
        }
    }

    /// <summary>
    /// Null when the view component is missing or is not a PayPhoneOrEmailFindPasswordPage.
    /// </summary>
    public PayPhoneOrEmailFindPasswordPage view
    {
        get
        {
            return ViewComponent as PayPhoneOrEmailFindPasswordPage;
        }
    }
}
