/*
 * Carries out the old-mobile verification steps forwarded by OldTelAuthenticationMediator,
 * branching on the notification type. On entering, the page shows the user's current mobile from
 * AppProxy.getalluserinfoVO. Requesting a code sends a type 7 request for that mobile, and a
 * successful request starts the view's countdown. Next sends a four-character code for checking,
 * and when the check succeeds the same code is passed as data to the ChangeTel view.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using System;

/// <summary>
/// 绑定旧手机号界面的指令类
/// </summary>
public class OldTelAuthenticationCommand : SimpleCommand
{
    /// <summary>
    /// 指令类名
    /// </summary>
    public new const string NAME = "OldTelAuthenticationCommand";  //绑定旧手机号界面的指令类
    /// <summary>
    /// 本地代理类
    /// </summary>
    private OldTelAuthenticationMediator _mediator;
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
        // If the mediator or AppProxy is not registered, no action runs.
        if (mediator == null) return;
        if (proxy == null) return;
        switch (notification.Type)
        {
            //返回按钮点击
            case "oldtelauthentication_backbtn_click":
                SendNotification("ui_back_last_page");
                break;
            //关闭按钮点击
            case "oldtelauthentication_closebtn_click":
                //退出返回账号与安全界面首页
                UIViewVO view = new UIViewVO("AccountsAndSecurity", "LayerUI", "Mobile");
                SendNotification("ui_show_view_data", view);
                break;
            //下一步按钮点击
            case "oldtelauthentication_nextbtn_click":
                // Only the length is checked here: exactly 4 characters are sent, and anything
                // else shows a format prompt.
                if (mediator.view.InputField.text.Length == 4)
                {
                    proxy.Send_OldMobileCode(mediator.view.InputField.text);
                }
                else
                {
                    SendNotification("GlobalPromptMediator", "输入的验证码格式错误");
                }
                break;
            //旧手机号验证码校验成功
            case "net_api_succeeduser/info/v1/mobile/check":
                // The field is read again when the response arrives, so the code forwarded is
                // whatever it holds when the check succeeds.
                string s = mediator.view.InputField.text;
                //调转界面到修改手机号界面
                UIViewVO v = new UIViewVO("ChangeTel", "LayerUI", s);
                SendNotification("ui_show_view_data", v);
                break;
            //获取验证码按钮点击
            case "oldtelauthentication_getverificationcodebtn_click":
                SendGetTelCodeVO vo = new SendGetTelCodeVO();
                // This request sets no area code, while the new-mobile page sends one.
                vo.mobile = proxy.getalluserinfoVO.mobile;
                vo.type = 7;
                proxy.Send_GetTelCode1(vo);
                break;
            //获取验证码请求成功
            case "user/register/v1/mobile/code/get":
                mediator.view.StartCountDown();
                break;
            //界面进入
            case "view_enter_event":
                mediator.view.SetData(proxy.getalluserinfoVO);
                break;
        }
    }


    public OldTelAuthenticationMediator mediator
    {
        get
        {
            if (_mediator == null)
            {
                // Cached after the first successful lookup; a null result is looked up again on
                // the next access.
                _mediator = Facade.RetrieveMediator("OldTelAuthenticationMediator") as OldTelAuthenticationMediator;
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
