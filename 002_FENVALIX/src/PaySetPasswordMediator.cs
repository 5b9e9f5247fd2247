/*
 * Forwards the set-password screen's OK and back clicks and its view-enter event to
 * PaySetPasswordCommand. The original event name goes in the notification type, and a body is
 * passed only for view entry, where it carries the PayForDistinguish value.
 */
using System.Collections;
using System.Collections.Generic;
using PureMVC.Interfaces;

public class PaySetPasswordMediator : PureMVC.Patterns.Mediator
{
    public new const string NAME = "PaySetPasswordMediator";

    public const string PAYSETPASSWORD_BACKBTN_CLICK = "paysetpassword_backbtn_click";
    public const string PAYSETPASSWORD_OKBTN_CLICK = "paysetpassword_okbtn_click";
    public PaySetPasswordMediator(string mediatorName = null, object viewComponent = null) : base(mediatorName, viewComponent) { }

    public override IList<string> ListNotificationInterests()
    {
        return new List<string>
        {
           PAYSETPASSWORD_BACKBTN_CLICK,PAYSETPASSWORD_OKBTN_CLICK,"view_enter_event"
        };
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case PAYSETPASSWORD_OKBTN_CLICK:
                SendNotification(PaySetPasswordCommand.NAME, null, PAYSETPASSWORD_OKBTN_CLICK);
                break;
            case PAYSETPASSWORD_BACKBTN_CLICK:
                SendNotification(PaySetPasswordCommand.NAME, null, PAYSETPASSWORD_BACKBTN_CLICK);
                break;
			case "view_enter_event":
				// The body is passed through so that the command can store it on the view as
				// payFor.
				SendNotification( PaySetPasswordCommand.NAME, notification.Body, "view_enter_event" );
				break;
        }
    }

    //获取View组件
    public PaySetPasswordPage view
    {
        // The as-cast gives null for a view component of another type.
        get { return ViewComponent as PaySetPasswordPage; }
    }
}
