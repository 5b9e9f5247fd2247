/*
 * Connects the old-mobile page to OldTelAuthenticationCommand by re-sending each notification it
 * listens for as a command notification whose type is the original name. It listens for the four
 * button messages, the view enter event, the code request response and the code check response. On
 * view enter it clears the input field first. Unlike the new-mobile mediator, it forwards no body,
 * because the command reads the user's data from AppProxy.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using System.Collections.Generic;

/// <summary>
/// 绑定旧手机号界面的本地代理类
/// </summary>
public class OldTelAuthenticationMediator : Mediator
{
    /// <summary>
    /// 代理名
    /// </summary>
    public new const string NAME = "OldTelAuthenticationMediator";
    /// <summary>
    /// 返回按钮点击监听
    /// </summary>
    public const string OLDTELAUTHENTICATION_BACKBTN_CLICK = "oldtelauthentication_backbtn_click";
    /// <summary>
    /// 关闭界面按钮点击监听
    /// </summary>
    public const string OLDTELAUTHENTICATION_CLOSEBTN_CLICK = "oldtelauthentication_closebtn_click";
    /// <summary>
    /// 下一步按钮点击监听
    /// </summary>
    public const string OLDTELAUTHENTICATION_NEXTBTN_CLICK = "oldtelauthentication_nextbtn_click";
    /// <summary>
    /// 获取验证码按钮点击监听
    /// </summary>
    public const string OLDTELAUTHENTICATION_GETVERIFICATIONCODEBTN_CLICK = "oldtelauthentication_getverificationcodebtn_click";

    /// <summary>
    /// 构造函数
    /// </summary>
    /// <param name="mediatorName"></param>
    /// <param name="viewComponent"></param>
    public OldTelAuthenticationMediator(string mediatorName = null, object viewComponent = null) : base(mediatorName, viewComponent) { }

    /// <summary>
    /// 消息
    /// </summary>
    /// <returns></returns>
    public override IList<string> ListNotificationInterests()
    {
        // Only names listed here reach HandleNotification; each needs a matching case below and in
        // the command's switch.
        return new List<string>()
        {
            OLDTELAUTHENTICATION_BACKBTN_CLICK,
            OLDTELAUTHENTICATION_CLOSEBTN_CLICK,
            OLDTELAUTHENTICATION_NEXTBTN_CLICK,
            OLDTELAUTHENTICATION_GETVERIFICATIONCODEBTN_CLICK,
            "view_enter_event",
            "user/register/v1/mobile/code/get",
            "net_api_succeeduser/info/v1/mobile/check"
        };
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case OLDTELAUTHENTICATION_BACKBTN_CLICK:    //back
                // The third argument becomes the notification type the command switches on.
                SendNotification(OldTelAuthenticationCommand.NAME, null, OLDTELAUTHENTICATION_BACKBTN_CLICK);
                break;
            case OLDTELAUTHENTICATION_CLOSEBTN_CLICK:   //close
                SendNotification(OldTelAuthenticationCommand.NAME, null, OLDTELAUTHENTICATION_CLOSEBTN_CLICK);
                break;
            case OLDTELAUTHENTICATION_NEXTBTN_CLICK:    //next
                SendNotification(OldTelAuthenticationCommand.NAME, null, OLDTELAUTHENTICATION_NEXTBTN_CLICK);
                break;
            //旧手机号验证码校验成功
            case "net_api_succeeduser/info/v1/mobile/check":
                SendNotification(OldTelAuthenticationCommand.NAME, null, "net_api_succeeduser/info/v1/mobile/check");
                break;
            case OLDTELAUTHENTICATION_GETVERIFICATIONCODEBTN_CLICK: //getcode
                SendNotification(OldTelAuthenticationCommand.NAME, null, OLDTELAUTHENTICATION_GETVERIFICATIONCODEBTN_CLICK);
                break;
            //获取验证码请求成功
            case "user/register/v1/mobile/code/get":
                SendNotification(OldTelAuthenticationCommand.NAME, null, "user/register/v1/mobile/code/get");
                break;
            //界面进入
            case "view_enter_event":
                // Clearing first means the command's later length check and the ChangeTel step
                // never see a code from an earlier visit.
                view.InputField.text = string.Empty;
                SendNotification(OldTelAuthenticationCommand.NAME, null , "view_enter_event");
                break;
        }
    }




    /// <summary>
    /// 返回界面视图
    /// </summary>
    public OldTelAuthenticationPage view { get { return ViewComponent as OldTelAuthenticationPage; } }
}
