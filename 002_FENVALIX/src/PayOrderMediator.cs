/*
 * Mediates the payment-order popup, forwarding its back and recharge clicks and its view entry to
 * PayOrderCommand with the original name as the type.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class PayOrderMediator : Mediator
{
    public new const string NAME = "PayOrderMediator";
    public const string PAYORDER_ONBACKBTN_CLICK = "payorder_onbackbtn_click";
    public const string PAYORDER_ONRECHRAGEBTN_CLICK = "payorder_onrechragebtn_click";

    public PayOrderMediator(string mediatorName = null, object viewComponent = null) : base(mediatorName, viewComponent)
    {

    }

    public override IList<string> ListNotificationInterests()
    {
        return new List<string>()
        {
            PAYORDER_ONBACKBTN_CLICK,
            PAYORDER_ONRECHRAGEBTN_CLICK,
            UIViewBase.EVENT_VIEW_ENTER,
            RALNOZA.Core.Main.QCNotificationID.DATA_CHANGE_EVENT,
            QCJsonLoader.HOUSELOAD_SUCCESSFUL,
        };
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case PAYORDER_ONBACKBTN_CLICK:
                SendNotification(PayOrderCommand.NAME, null, PAYORDER_ONBACKBTN_CLICK);
                break;
            case PAYORDER_ONRECHRAGEBTN_CLICK:
                SendNotification(PayOrderCommand.NAME, null, PAYORDER_ONRECHRAGEBTN_CLICK);
                break;
            // On entry the command clears the password field, so each visit starts with an empty
            // entry.
            case UIViewBase.EVENT_VIEW_ENTER:
                SendNotification(PayOrderCommand.NAME, null, UIViewBase.EVENT_VIEW_ENTER);
                break;
        
        }
    }

    /// <summary>
    /// Null when the view component is not a PayOrderPage. PayOrderCommand reads and writes the
    /// page's order fields through this property.
    /// </summary>
    public PayOrderPage view
    {
        get { return ViewComponent as PayOrderPage; }
    }
}
