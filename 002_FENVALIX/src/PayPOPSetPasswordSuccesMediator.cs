/*
 * Bridges the popup shown after a payment password is set to its command: it registers interest
 * only in the confirm-click notification that the page dispatches, and re-sends it as
 * "PayPOPSetPasswordSuccesCommand". The click name goes along as the notification type, so the
 * command can tell this event apart from others sent to the same command name.
 */
using System.Collections;
using System.Collections.Generic;
using PureMVC.Interfaces;

public class PayPOPSetPasswordSuccesMediator : PureMVC.Patterns.Mediator
{
    public new const string NAME = "PayPOPSetPasswordSuccesMediator";
    public const string PAYPOPSETPASSWORDSUCCES_CONFIRM_CLICK = "paypopsetpasswordsucces_confirm_click";

    public PayPOPSetPasswordSuccesMediator(string mediatorName = null, object viewComponent = null) : base(mediatorName, viewComponent) { }

    public override IList<string> ListNotificationInterests()
    {
        return new List<string>
        {
           PAYPOPSETPASSWORDSUCCES_CONFIRM_CLICK
        };
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case PAYPOPSETPASSWORDSUCCES_CONFIRM_CLICK:
                // The body is null because the click carries no data, and the handler only needs
                // the type string to know which button fired.
                SendNotification("PayPOPSetPasswordSuccesCommand", null, PAYPOPSETPASSWORDSUCCES_CONFIRM_CLICK);
                break;
        }
    }

    //获取View组件
    public PayPOPSetPasswordSuccesPage view
    {
        // Uses an as-cast, so this returns null rather than throwing when the view component is
        // not a PayPOPSetPasswordSuccesPage.
        get { return ViewComponent as PayPOPSetPasswordSuccesPage; }
    }
}
