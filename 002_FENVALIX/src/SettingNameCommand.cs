/*
 * Carries out the nickname page's actions: SettingNameMediator forwards each notification here
 * with the original name as Type, and Execute branches on that Type. It reads and clears the
 * page's input field through the mediator and sends the change request through AppProxy. On the
 * server's success notification it stores the new name locally and returns to the previous page.
 */
using System;

using PureMVC.Interfaces;
using PureMVC.Patterns;

/// <summary> 
/// 设置昵称命令 
/// </summary> 
public class SettingNameCommand : SimpleCommand
{
    public new const string NAME = "SettingNameCommand";

    /// <summary>
    /// Looked up from the facade on first use and cached; it stays null, and is looked up again,
    /// while no mediator is registered.
    /// </summary>
    private SettingNameMediator _mediator;
    /// <summary> 
    /// context mediator 
    /// </summary>
    public SettingNameMediator mediator
    {
        get
        {
            if (_mediator == null)
                _mediator = Facade.RetrieveMediator(SettingNameMediator.NAME) as SettingNameMediator;
            return _mediator;
        }
    }

    private AppProxy _proxy;
    /// <summary> 
    /// 数据代理 
    /// </summary>
    public AppProxy proxy
    {
        get
        {
            if (_proxy == null)
                _proxy = Facade.RetrieveProxy(AppProxy.NAME) as AppProxy;
            return _proxy;
        }
    }

    /// <summary> 
    /// 执行命令 
    /// </summary> 
    /// <param name="notification">通知对象</param>
    public override void Execute(INotification notification)
    {
        // Nothing runs unless both the mediator and AppProxy are registered.
        if (mediator == null) return;
        if (proxy == null) return;
        switch (notification.Type)
        {
            case SettingNameMediator.SETTINGNAME_BACKBTN_CLICK:
                {
                    SendNotification(UIMediator.UI_BACK_LAST_PAGE);
                    break;
                }
            case SettingNameMediator.SETTINGNAME_CLEARCONTENTBTN_CLICK:
                {
                    mediator.view.NicknameInput.text = string.Empty;
                    break;
                }
            case SettingNameMediator.SETTINGNAME_OKBTN_CLICK:
                {
                    // An empty nickname is only logged; no request is sent.
                    if (string.IsNullOrEmpty(mediator.view.NicknameInput.text))
                    {
                        DebugConsole.Log("昵称不能为空");
                    }
                    else
                    {
                        proxy.Send_ChangeNickname(mediator.view.NicknameInput.text);
                    }
                    break;
                }

            // The local name is taken from the input field when the reply arrives, not from the
            // request.
            case "net_api_succeeduser/info/v1/nickname/update":
                {
                    SendNotification(GlobalPromptMediator.NAME, "昵称修改成功");
                    proxy.ChangeNickname(mediator.view.NicknameInput.text);
                    SendNotification(UIMediator.UI_BACK_LAST_PAGE);
                    break;
                }
        }
    }
}
