/*
 * Connects the nickname page to SettingNameCommand. The page dispatches its button notifications,
 * and this mediator forwards each of them, plus the server's nickname-update success notification,
 * to the command with the original name as Type and no body. Entering a page clears the nickname
 * input directly here.
 */
using System.Collections.Generic;

using PureMVC.Interfaces;
using PureMVC.Patterns;

/// <summary> 
/// 设置昵称的中介 
/// </summary> 
public class SettingNameMediator : Mediator
{
    public new const string NAME = "SettingNameMediator";

    /// <summary> 
    /// SettingName页面的返回键点击通知 
    /// </summary>
    public const string SETTINGNAME_BACKBTN_CLICK = "settingname_backbtn_click";
    /// <summary> 
    /// SettingName页面的OK键点击通知 
    /// </summary>
    public const string SETTINGNAME_OKBTN_CLICK = "settingname_okbtn_click";
    /// <summary> 
    /// SettingName页面的清除按钮点击通知 
    /// </summary>
    public const string SETTINGNAME_CLEARCONTENTBTN_CLICK = "settingname_clearcontentbtn_click";

    /// <summary> 
    /// constructor（构造函数） 
    /// </summary> 
    /// <param name="mediatorName">中介名称</param>
    /// <param name="viewComponent">界面实例</param>
    public SettingNameMediator(string mediatorName = null, System.Object viewComponent = null) : base(mediatorName, viewComponent)
    {

    }

    /// <summary> 
    /// 获取关心的消息通知 
    /// </summary> 
    /// <returns>通知对象列表</returns>
    public override IList<string> ListNotificationInterests()
    {
        // The success name is matched as a literal string, so it must equal the one
        // SettingNameCommand switches on.
        List<string> notificationList = new List<string>() {
             SETTINGNAME_BACKBTN_CLICK,
             SETTINGNAME_CLEARCONTENTBTN_CLICK,
             SETTINGNAME_OKBTN_CLICK,
             UIViewBase.EVENT_VIEW_ENTER,
             "net_api_succeeduser/info/v1/nickname/update"
        };

        return notificationList;
    }

    /// <summary> 
    /// 处理消息通知 
    /// </summary> 
    /// <param name="notification">通知对象</param>
    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case SETTINGNAME_BACKBTN_CLICK:
                {
                    // Forwarding with the original name as Type is what lets
                    // SettingNameCommand.Execute tell the actions apart.
                    SendNotification(SettingNameCommand.NAME, null, SETTINGNAME_BACKBTN_CLICK);
                    break;
                }
            case SETTINGNAME_CLEARCONTENTBTN_CLICK:
                {
                    SendNotification(SettingNameCommand.NAME, null, SETTINGNAME_CLEARCONTENTBTN_CLICK);
                    break;
                }
            case SETTINGNAME_OKBTN_CLICK:
                {
                    SendNotification(SettingNameCommand.NAME, null, SETTINGNAME_OKBTN_CLICK);
                    break;
                }
            // The command then shows a prompt, stores the name from the input field and goes back
            // one page.
            case "net_api_succeeduser/info/v1/nickname/update":
                {
                    SendNotification(SettingNameCommand.NAME, null, "net_api_succeeduser/info/v1/nickname/update");
                    break;
                }
            case UIViewBase.EVENT_VIEW_ENTER: // 页面的打开通知
                {
                    // No check on notification.Type, so any EVENT_VIEW_ENTER reaching this
                    // mediator empties the field.
                    view.NicknameInput.text = string.Empty;
                    break;
                }

        }
    }

    /// <summary> 
    /// Settingname页面的界面的封装
    /// </summary>
    public SettingNamePage view
    {
        get
        {
            // Null when the view component is not a SettingNamePage; the view-enter branch assumes
            // it is set.
            return ViewComponent as SettingNamePage;
        }
    }
}
