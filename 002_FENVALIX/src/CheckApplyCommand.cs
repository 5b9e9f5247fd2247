/*
 * Acts on the friend-request page's events. CheckApplyMediator forwards each page event to this
 * command with the event name as the notification type, and Execute switches on it. Input edits
 * are stored in CheckApplyProxy's request object. Sending shows a prompt and passes that object to
 * AppProxy. Cancel or a successful add goes back to the previous page. The mediator and both
 * proxies are fetched from the facade on first use and cached.
 */
using UnityEngine;
using RALNOZA.Core.Manager;
using PureMVC.Patterns;
using PureMVC.Interfaces;

/// <summary>
/// FileName: CheckApplyCommand.cs
/// </summary>
public class CheckApplyCommand : SimpleCommand
{

    public new const string NAME = "CheckApplyCommand";
    //快捷链接
    private CheckApplyMediator _mediator;
    /// <summary>
    /// Looked up only on first access and then cached; a null result is looked up again on the next
    /// access.
    /// </summary>
    public CheckApplyMediator mediator
    {
        get
        {
            if (_mediator == null)
            {
                _mediator = Facade.RetrieveMediator(CheckApplyMediator.NAME) as CheckApplyMediator;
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
                _proxy = Facade.RetrieveProxy("AppProxy") as AppProxy;
            }
            return _proxy;
        }
    }

    private CheckApplyProxy _selfproxy;
    public CheckApplyProxy selfproxy
    {
        get
        {
            if (_selfproxy == null)
            {
                _selfproxy = Facade.RetrieveProxy(CheckApplyProxy.NAME) as CheckApplyProxy;
            }
            return _selfproxy;
        }
    }


    public override void Execute(INotification notification)
    {
        // Execute does nothing if either the mediator or AppProxy is not registered;
        // CheckApplyProxy is not checked here.
        if (this.mediator == null)
        {
            return;
        }
        if (this.proxy == null)
        {
            return;
        }
        switch (notification.Type)
        {
            case CheckApplyMediator.CHECKAPPLY_CANCEL:
                SendNotification("ui_back_last_page");
                break;
            case CheckApplyMediator.CHECKAPPLY_INPUT:
                // Keeps the proxy's content in step with each change of the field, so the send
                // below uses the latest text. It needs view_enter_event to have created vo first.
                selfproxy.ChangeContent(notification.Body.ToString());
                break;
            case CheckApplyMediator.CHECKAPPLY_SEND:
                string s = "已发送添加好友请求";
                SendNotification("GlobalPromptCommand", s, "GlobalPromptMediator");
                // The prompt is raised before the request is handed to AppProxy, so it shows
                // whatever the request's outcome.
                proxy.Send_QRCodeResultAddFriend(selfproxy.vo);
                break;
            case "AddSuccess":
                SendNotification("ui_back_last_page");
                break;
            case "view_enter_event":
                selfproxy.InitData(notification.Body);
                break;
        }
    }

}
