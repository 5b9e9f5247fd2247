/*
 * Relays recharge-page events to PayRechrageCommand. It listens for the page's back, toggle and
 * recharge clicks, the view-enter event and the balance API success, and re-sends each under the
 * command's NAME with the original name as the notification type. The command switches on that
 * type.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using PureMVC.Interfaces;

public class PayRechrageMediator : PureMVC.Patterns.Mediator
{
    public new const string NAME = "PayRechrageMediator";
    public const string PAYRECHRAGE_ONBACKBTN_CLICK = "payrechrage_onbackbtn_click";
    public const string PAYRECHRAGE_RECHARGEBTN_CLICK = "payrechrage_rechargebtn_click";
    public const string PAYRECHRAGE_TOGGLESELECT_CLICK = "payrechrage_toggleselect_click";
    public PayRechrageMediator(string mediatorName = null, object viewComponent = null) : base(mediatorName, viewComponent) { }

    public override IList<string> ListNotificationInterests()
    {
        return new List<string>
        {
           PAYRECHRAGE_ONBACKBTN_CLICK,"view_enter_event",PAYRECHRAGE_RECHARGEBTN_CLICK,PAYRECHRAGE_TOGGLESELECT_CLICK,"net_api_succeedasset/account/v1/balance/get"
        };
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case PAYRECHRAGE_ONBACKBTN_CLICK:
                // The click events carry no body, so null is passed; only the type string matters
                // to the command.
                SendNotification(PayRechrageCommand.NAME, null, PAYRECHRAGE_ONBACKBTN_CLICK);
                break;
            case "view_enter_event":
                SendNotification(PayRechrageCommand.NAME, null, "view_enter_event");
                break;
            case PAYRECHRAGE_RECHARGEBTN_CLICK:
                SendNotification(PayRechrageCommand.NAME, null, PAYRECHRAGE_RECHARGEBTN_CLICK);
                break;
            case PAYRECHRAGE_TOGGLESELECT_CLICK:
                SendNotification(PayRechrageCommand.NAME, null, PAYRECHRAGE_TOGGLESELECT_CLICK);
                break;
            case "net_api_succeedasset/account/v1/balance/get":
                // Balance responses are shared with other screens, so only those whose type is
                // this mediator's NAME, meaning the request was tagged for this page, are passed
                // on.
                if (notification.Type != NAME)
                {
                    return;
                }
                // The response body is forwarded unchanged, and the command casts it to
                // GetMyAssetsVO.
                SendNotification(PayRechrageCommand.NAME, notification.Body, "net_api_succeedasset/account/v1/balance/get");
                break;
        }
    }

    //获取View组件
    public PayRechragePage view
    {
        // The as-cast returns null instead of throwing when the view component is some other type.
        get { return ViewComponent as PayRechragePage; }
    }
}
