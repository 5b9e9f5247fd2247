/*
 * Runs the payment-order popup's flow, switching on notification type. Starting an order records
 * its id and whether it is an upload or download payment, both on the page and in AppProxy's
 * PayForDistinguish, and then asks AppProxy for a pay id. The pre-info result requests prepayment
 * data, and the order-generate result fills the page. A six-character password submits the payment
 * for the recorded mode, and the outcome types replace the loading popup with the next page or an
 * error popup. BackInit replays the start from the saved PayForDistinguish.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;

public class PayOrderCommand : SimpleCommand
{
    public new const string NAME = "PayOrderCommand";

    private PayOrderMediator _mediator;

    public PayOrderMediator mediator
    {
        get
        {
            if (_mediator == null)
            {
                _mediator = Facade.RetrieveMediator(PayOrderMediator.NAME) as PayOrderMediator;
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

    public PayOrderCommand()
    {

    }

    public override void Execute(INotification notification)
    {
        if (null == mediator) return;
        if (null == proxy) return;
        switch (notification.Type)
        {
            case PayOrderMediator.PAYORDER_ONBACKBTN_CLICK:
                SendNotification(UIMediator.UI_REMOVE_VIEW, PayOrderPage.NAME, UIType.LAYER_POPUP);
                break;
            case PayOrderMediator.PAYORDER_ONRECHRAGEBTN_CLICK:
                SendNotification(UIMediator.UI_SHOW_VIEW, PayRechragePage.NAME);
                SendNotification(UIMediator.UI_REMOVE_VIEW, PayOrderPage.NAME, UIType.LAYER_POPUP);
                break;
            case "PayState":
                // payfor is set only by the OrderStart cases, so any other value, including null,
                // takes the download request.
                if (mediator.view.payfor == "upload")
                {
                    // PayState arrives on every edit of the password field. Nothing is sent until
                    // the text holds exactly six characters, so reaching the sixth character
                    // submits, while shorter or longer text is ignored.
                    if (mediator.view.PayPassword.text.Length == 6)
                    {
                        SendPayVO pay = new SendPayVO();
                        pay.payId = mediator.view.Payid;
                        pay.payPwd = mediator.view.PayPassword.text;
                        proxy.Send_PayOK(pay);
                        // The loading popup shown here is removed by each of the outcome cases
                        // below.
                        SendNotification(UIMediator.UI_SHOW_VIEW, LoadingPage.NAME, UIType.LAYER_POPUP);
                    }
                }
                else
                {
                    if (mediator.view.PayPassword.text.Length == 6)
                    {
                        SendPayVO pay = new SendPayVO();
                        pay.payId = mediator.view.Payid;
                        pay.payPwd = mediator.view.PayPassword.text;
                        proxy.Send_PayOKDownload(pay);
                        SendNotification(UIMediator.UI_SHOW_VIEW, LoadingPage.NAME, UIType.LAYER_POPUP);
                    }
                }
                break;
            case "PaySuccess":
                SendNotification(UIMediator.UI_SHOW_VIEW,CommunityCreatCommunityAndHousePage.NAME);
                SendNotification(UIMediator.UI_REMOVE_VIEW, LoadingPage.NAME, UIType.LAYER_POPUP);
                SendNotification(UIMediator.UI_REMOVE_VIEW, PayOrderPage.NAME, UIType.LAYER_POPUP);
                break;
            case "PaySuccessdownload":
                SendNotification(UIMediator.UI_REMOVE_VIEW, PayOrderPage.NAME, UIType.LAYER_POPUP);
                SendNotification(UIMediator.UI_REMOVE_VIEW, LoadingPage.NAME, UIType.LAYER_POPUP);
                SendNotification(UIMediator.UI_SHOW_VIEW_DATA, new UIViewVO(MyPlanPage.NAME, UIType.LAYER_UI, "false"));
                break;
            case "OrderStart":
                // The order is stored in AppProxy as well as on the page so that BackInit can
                // restart it from AppProxy alone.
                mediator.view.payfor = "upload";
                mediator.view.orderId = notification.Body.ToString();
                AppProxy.instance.payfordistinguish.orderID = mediator.view.orderId;
                AppProxy.instance.payfordistinguish.forDistinguish = mediator.view.payfor;
                proxy.Send_GetPayID(mediator.view.orderId);
                break;
            case "OrderStartDownload":
                mediator.view.payfor = "download";
                mediator.view.orderId = notification.Body.ToString();
                AppProxy.instance.payfordistinguish.orderID = mediator.view.orderId;
                AppProxy.instance.payfordistinguish.forDistinguish = mediator.view.payfor;
                proxy.Send_GetPayID(mediator.view.orderId);
                break;
            case UIViewBase.EVENT_VIEW_ENTER:
                mediator.view.PayPassword.text = string.Empty;
                break;
            case "net_api_succeedbuild/user/v1/order/pay/pre/info/get":
                // The body's string form is passed on as the argument for the prepayment request.
                proxy.Send_PayPREPAYMENT(notification.Body.ToString());
                break;
            case "net_api_succeedasset/exchange/v1/order/generate":
                // The body is passed as-is. PayOrderPage.SetData casts it to PrepaymentVO to show
                // the amounts and store the pay id that PayState sends.
                mediator.view.SetData(notification.Body);
                break;
            case "PayPasswordError":
                SendNotification(UIMediator.UI_SHOW_VIEW, PayPOPPasswordErrorPage.NAME, UIType.LAYER_POPUP);
                SendNotification(UIMediator.UI_REMOVE_VIEW, LoadingPage.NAME, UIType.LAYER_POPUP);
                break;
            case "NoBindPhone":
                SendNotification(UIMediator.UI_SHOW_VIEW,PayPOPBindPhonePage.NAME, UIType.LAYER_POPUP);
                SendNotification(UIMediator.UI_REMOVE_VIEW, LoadingPage.NAME, UIType.LAYER_POPUP);
                break;
            case "NoSetPayPassword":
                SendNotification(UIMediator.UI_SHOW_VIEW, PayPOPSetPasswordPage.NAME, UIType.LAYER_POPUP);
                SendNotification(UIMediator.UI_REMOVE_VIEW, LoadingPage.NAME, UIType.LAYER_POPUP);
                break;
            case "BackInit":
                // Re-sends this command with the saved order id as the body. An unset or
                // non-upload mode restarts the order as a download.
                if (AppProxy.instance.payfordistinguish.forDistinguish == "upload")
                {
                    SendNotification(PayOrderCommand.NAME, AppProxy.instance.payfordistinguish.orderID, "OrderStart");
                }
                else
                {
                    SendNotification(PayOrderCommand.NAME, AppProxy.instance.payfordistinguish.orderID, "OrderStartDownload");
                }
                break;
        }
    }
}

/// <summary>
/// Order id and payment mode kept on AppProxy. forDistinguish holds upload or download, as written
/// by the OrderStart cases.
/// </summary>
public class PayForDistinguish
{
    public string orderID;
    public string forDistinguish;
}
