using PureMVC.Interfaces;
using PureMVC.Patterns;
using RALNOZA.Core.Manager;

/// <summary>
/// 支付绑定手机号码界面的指令类
/// </summary>
public class PayBindPhoneCommand : SimpleCommand
{
    /// <summary>
    /// 指令类名
    /// </summary>
    public new const string NAME = "PayBindPhoneCommand";  //指令类名
    /// <summary>
    /// 支付绑定手机号码界面的本地代理类
    /// </summary>
    private PayBindPhoneMediator _mediator;
    /// <summary>
    /// 主模块代理
    /// </summary>
    private AppProxy _proxy;

    /// <summary>
    /// 指令启动
    /// </summary>
    /// <param name="notification"></param>
    public override void Execute(INotification notification)
    {
        // Both lookups are lazy; if either is missing, every notification is ignored.
        if (mediator == null) return;
        if (proxy == null) return;
        switch (notification.Type)
        {
            //返回按钮点击
            case "paybindphone_backbtn_click":
                DebugConsole.Log("订单ID    " + AppProxy.instance.payfordistinguish.orderID);
                DebugConsole.Log("订单状态    "+ AppProxy.instance.payfordistinguish.forDistinguish);
                SendNotification("ui_back_last_page");
                break;
            //立即绑定按钮点击
            case "paybindphone_confirmbtn_click":
                // Checks run in order and stop at the first failure, so only one prompt shows per
                // click.
                if (string.IsNullOrEmpty(mediator.view.TelInput.text))
                {
                    SendNotification("GlobalPromptMediator", "请输入正确的手机号");
                }
                else if (string.IsNullOrEmpty(mediator.view.VerificationCodeInput.text))
                {
                    SendNotification("GlobalPromptMediator", "验证码格式错误");
                }
                else if (!UnityUtilTools.VerificationCodeMatch(mediator.view.VerificationCodeInput.text))
                {
                    SendNotification("GlobalPromptMediator", "验证码格式错误");
                }
                else if (!UnityUtilTools.MobilePhoneMatch((ECountrytype)mediator.view.CurrentCountData.id, mediator.view.TelInput.text))
                {
                    SendNotification("GlobalPromptMediator", "请输入正确的手机号");
                }
                else
                {
                    SendBindTelVO vo = new SendBindTelVO();
                    // The area code is read from the selected country at submit time, so changing
                    // country after requesting a code sends a different area code.
                    vo.areaCode = mediator.view.CurrentCountData.areCode.ToString();
                    vo.mobile = mediator.view.TelInput.text;
                    vo.verificationCode = mediator.view.VerificationCodeInput.text;
                    proxy.Send_BindTel1(vo);
                }
                break;
            //发送验证码按钮点击
            case "paybindphone_getverificationcodebtn_click":
                // The same number checks as binding, without the code checks, because no code
                // exists yet.
                if (string.IsNullOrEmpty(mediator.view.TelInput.text))
                {
                    SendNotification("GlobalPromptMediator", "请输入正确的手机号");
                }
                else if (!UnityUtilTools.MobilePhoneMatch((ECountrytype)mediator.view.CurrentCountData.id, mediator.view.TelInput.text))
                {
                    SendNotification("GlobalPromptMediator", "请输入正确的手机号");
                }
                else
                {
                    SendGetTelCodeVO vo = new SendGetTelCodeVO();
                    vo.areaCode = mediator.view.CurrentCountData.areCode.ToString();
                    vo.mobile = mediator.view.TelInput.text;
                    // Type 5 is the code type for binding during payment.
                    vo.type = 5;
                    proxy.Send_GetTelCode(vo);
                }
                break;
            //获取验证码请求成功
            case "user/register/v1/mobile/code/get":
                // Shared reply name, so any code request success while registered starts this
                // countdown.
                mediator.view.StartCountDown();
                break;
            case "net_api_succeeduser/info/v1/mobile/bind":
                // After a successful bind the payment popup is shown again and told to
                // reinitialise, in that order.
                SendNotification("ui_show_view", "PayOrder", "LayerPopup");
                SendNotification("PayOrderCommand", null, "BackInit");
                break;
        }
    }





    /// <summary>
    /// Cached after the first successful lookup; a failed lookup is retried next time.
    /// </summary>
    public PayBindPhoneMediator mediator
    {
        get
        {
            if (_mediator == null)
            {
                _mediator = Facade.RetrieveMediator("PayBindPhoneMediator") as PayBindPhoneMediator;
            }
            return _mediator;
        }
    }

    public AppProxy proxy
    {
        get
        {
            if (_proxy == null)
            {
                _proxy = Facade.RetrieveProxy("AppProxy") as AppProxy;
            }
            return _proxy;
        }
    }
}
