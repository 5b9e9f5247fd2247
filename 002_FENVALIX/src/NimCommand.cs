/*
 * Keeps the instant-messaging login result and gates opening the chat window on it. LOGINSTATE
 * stores the boolean body in a static flag. When the flag is true, OPENCHATPANEL first dispatches
 * ChatMediator.CHANGEUSERNAME so the partner's name is set, then shows the Chat view; otherwise it
 * dispatches a failure prompt.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using RALNOZA.Core.Manager;
using UnityEngine;

/// <summary>
/// 云信Command
/// </summary>
public class NimCommand : SimpleCommand
{
    //注册NimCommand时指定的唯一标识名
    public new const string Name = "NimCommand";

    //打开聊天界面
    public const string OPENCHATPANEL = "NimCommandOpenChatPanel";

    //登录状态
    public const string LOGINSTATE = "NimCommandLoginState";

    /// <summary>
    /// Login state is shared by all command instances, so it carries over between notifications.
    /// </summary>
    private static bool isLoginSuccess = false;

    private AppProxy _proxy;
    public new AppProxy proxy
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

    public override void Execute(INotification notification)
    {
        // Branches on Type; any other Type does nothing.
        switch (notification.Type)
        {
            case NimCommand.OPENCHATPANEL:
                if (NimLoginState)
                {
                    QCMessageManager.instance.Dispatch(ChatMediator.CHANGEUSERNAME, null, string.Empty);
                    QCMessageManager.instance.Dispatch("ui_show_view", "Chat", string.Empty);
                }
                else
                {
                    QCMessageManager.instance.Dispatch("GlobalPromptMediator", "Nim登录失败！请退出应用后重试！", string.Empty);
                }
                break;
            case NimCommand.LOGINSTATE:
                // Unboxing requires a bool body; null or any other type throws here.
                NimLoginState = (bool)notification.Body;
                break;
        }
    }

    private bool NimLoginState
    {
        get { return isLoginSuccess; }
        set
        {
            isLoginSuccess = value;
        }
    }
}
