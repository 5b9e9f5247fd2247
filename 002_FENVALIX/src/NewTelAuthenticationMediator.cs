/*
 * Bridges the new-mobile page and its command. It subscribes to the page's button messages, the
 * view enter event and two network responses, and re-sends each one as a
 * NewTelAuthenticationCommand notification whose type is the original name. The command switches
 * on that type, so a new name only has an effect once it is in the interests list, in the switch
 * below and in the command's switch. On view enter it first clears the page's input field, and
 * that case is the only one that passes the notification body on.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using System.Collections.Generic;

/// <summary>
/// 绑定新手机号界面的本地代理类
/// </summary>
public class NewTelAuthenticationMediator : Mediator
{
    /// <summary>
    /// 代理名
    /// </summary>
    public new const string NAME = "NewTelAuthenticationMediator";
    /// <summary>
    /// 返回按钮点击监听
    /// </summary>
    public const string NEWTELAUTHENTICATION_BACKBTN_CLICK = "newtelauthentication_backbtn_click";
    /// <summary>
    /// 关闭界面按钮点击监听
    /// </summary>
    public const string NEWTELAUTHENTICATION_CLOSEBTN_CLICK = "newtelauthentication_closebtn_click";
    /// <summary>
    /// 下一步按钮点击监听
    /// </summary>
    public const string MEWTELAUTHENTICATION_NEXTBTN_CLICK = "newtelauthentication_nextbtn_click";

    /// <summary>
    /// 获取验证码按钮点击监听
    /// </summary>
    public const string NEWTELAUTHENTICATION_GETVERIFICATIONCODEBTN_CLICK = "newtelauthentication_getverificationcodebtn_click";
    /// <summary>
    /// 构造函数
    /// </summary>
    /// <param name="mediatorName"></param>
    /// <param name="viewComponent"></param>
    public NewTelAuthenticationMediator(string mediatorName = null, object viewComponent = null) : base(mediatorName, viewComponent) { }
    /// <summary>
    /// 监听消息路路
    /// </summary>
    /// <returns></returns>
    public override IList<string> ListNotificationInterests()
    {
        // PureMVC delivers to HandleNotification only the names listed here, and each one needs a
        // matching case below.
        return new List<string>()
        {
            NEWTELAUTHENTICATION_BACKBTN_CLICK,
            NEWTELAUTHENTICATION_CLOSEBTN_CLICK,
            MEWTELAUTHENTICATION_NEXTBTN_CLICK,
            NEWTELAUTHENTICATION_GETVERIFICATIONCODEBTN_CLICK,
            "user/register/v1/mobile/code/get",
            "view_enter_event",
            "net_api_succeeduser/info/v1/mobile/change"
        };
    }

    /// <summary>
    /// 消息体
    /// </summary>
    /// <param name="notification"></param>
    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case NEWTELAUTHENTICATION_BACKBTN_CLICK:    //back
                // The command is triggered by its name, and the third argument, the notification
                // type, tells it which action to run.
                SendNotification(NewTelAuthenticationCommand.NAME, null, NEWTELAUTHENTICATION_BACKBTN_CLICK);
                break;
            case NEWTELAUTHENTICATION_CLOSEBTN_CLICK:   //close
                SendNotification(NewTelAuthenticationCommand.NAME, null, NEWTELAUTHENTICATION_CLOSEBTN_CLICK);
                break;
            case MEWTELAUTHENTICATION_NEXTBTN_CLICK:    //next
                SendNotification(NewTelAuthenticationCommand.NAME, null, MEWTELAUTHENTICATION_NEXTBTN_CLICK);
                break;
            //界面进入
            case "view_enter_event":
                // Cleared before forwarding so that a code typed on an earlier visit is not sent
                // by the next step.
                view.InputField.text = string.Empty;
                // The body, the FixBindMobileVO for this change, is passed on so the command can
                // store it on the view.
                SendNotification(NewTelAuthenticationCommand.NAME, notification.Body, "view_enter_event");
                break;
            //修改手机号请求成功
            case "net_api_succeeduser/info/v1/mobile/change":
                SendNotification(NewTelAuthenticationCommand.NAME, null, "net_api_succeeduser/info/v1/mobile/change");
                break;

            case NEWTELAUTHENTICATION_GETVERIFICATIONCODEBTN_CLICK: //getcode
                SendNotification(NewTelAuthenticationCommand.NAME, null, NEWTELAUTHENTICATION_GETVERIFICATIONCODEBTN_CLICK);
                break;
            //获取验证码请求成功
            case "user/register/v1/mobile/code/get":
                SendNotification(NewTelAuthenticationCommand.NAME, null, "user/register/v1/mobile/code/get");
                break;
        }
    }

    /// <summary>
    /// 返回界面视图
    /// </summary>
    public NewTelAuthenticationPage view { get { return ViewComponent as NewTelAuthenticationPage; } }
}
