/*
 * Carries out the new-mobile binding steps that NewTelAuthenticationMediator forwards, branching
 * on the notification type, which holds the original message name. Entering the page stores the
 * passed FixBindMobileVO on the view. The next step later reuses its area code, mobile and old
 * verification code, together with the code the user typed, for AppProxy.Send_ChangeBindTel.
 * Requesting a code and a successful code response drive the view's countdown, and a successful
 * change updates the stored mobile and returns to the account security page.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;

/// <summary>
/// 绑定新手机号界面的指令类
/// </summary>
public class NewTelAuthenticationCommand : SimpleCommand
{
    /// <summary>
    /// 指令类名
    /// </summary>
    public new const string NAME = "NewTelAuthenticationCommand";  //指令类名
    /// <summary>
    /// 绑定新手机号界面的本地代理类
    /// </summary>
    private NewTelAuthenticationMediator _mediator;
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
        // The mediator and AppProxy are looked up lazily; if either is not registered, the command
        // does nothing.
        if (mediator == null) return;
        if (proxy == null) return;
        switch (notification.Type)
        {
            //返回按钮点击
            case "newtelauthentication_backbtn_click":
                SendNotification("ui_back_last_page");
                break;
            //下一步按钮点击
            case "newtelauthentication_nextbtn_click":
                FixBindMobileVO vo = new FixBindMobileVO();
                // vo1 is only set by view_enter_event, so this step relies on that event having
                // run first.
                vo.areaCode = mediator.view.vo1.areaCode;
                vo.mobile = mediator.view.vo1.mobile;
                vo.oldVerificationCode = mediator.view.vo1.oldVerificationCode;
                vo.verificationCode = mediator.view.InputField.text;
                proxy.Send_ChangeBindTel(vo);
                break;
            //关闭界面按钮点击
            case "newtelauthentication_closebtn_click":
                SendNotification("ui_show_view", "IDSetting");
                break;
            //界面进入
            case "view_enter_event":
                // The body must be a FixBindMobileVO or the cast throws; a null body leaves vo1
                // null and the log line below then fails.
                mediator.view.vo1 = (FixBindMobileVO)notification.Body;
                DebugConsole.Log("传过来的数据为：" + mediator.view.vo1.areaCode + "  " + mediator.view.vo1.mobile + "  ");
                mediator.view.SetData(mediator.view.vo1.mobile);
                break;
            //修改手机号请求成功
            case "net_api_succeeduser/info/v1/mobile/change":
                proxy.ChangeTel(mediator.view.vo1.mobile);
                SendNotification("GlobalPromptMediator", "修改手机号成功");
                UIViewVO view = new UIViewVO("AccountsAndSecurity", "LayerUI", "Mobile");
                SendNotification("ui_show_view_data", view);
                break;
            //修改手机号界面获取验证码按钮点击
            case "newtelauthentication_getverificationcodebtn_click":
                SendGetTelCodeVO v = new SendGetTelCodeVO();
                v.mobile = mediator.view.vo1.mobile;
                // The code request type is fixed at 4 on this page, while the old-mobile page
                // sends 7 and the payment page 5.
                v.type = 4;
                v.areaCode = mediator.view.vo1.areaCode;
                proxy.Get_OldMobileCode(v);
                break;
            //获取验证码请求成功
            case "user/register/v1/mobile/code/get":
                mediator.view.StartCountDown();
                break;
        }
    }





    public NewTelAuthenticationMediator mediator
    {
        get
        {
            if (_mediator == null)
            {
                // Cached after the first successful lookup; a null result is looked up again on
                // the next access.
                _mediator = Facade.RetrieveMediator("NewTelAuthenticationMediator") as NewTelAuthenticationMediator;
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
