/*
 * Relays global prompt requests. The mediator listens only for notifications carrying its own
 * NAME, and forwards each body to GlobalPromptCommand with NAME as the type.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using System.Collections.Generic;

public class GlobalPromptMediator : Mediator
{
    #region 常变量

    public new const string NAME = "GlobalPromptMediator";

    #endregion

    public GlobalPromptMediator(string mediatorName = null, object viewComponent = null) : base(mediatorName, viewComponent)
    {

    }

    public override IList<string> ListNotificationInterests()
    {
        // Other modules raise a prompt by sending this name with the prompt text as body, as
        // HouseCollectionPOPMediator does for its load results.
        return new List<string> { NAME };
    }

    /// <summary>
    /// 通过Mediator获取消息中心传过来的事件通知，进行事情的处理
    /// </summary>
    /// <param name="notification">相应协议的Notification</param>
    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case NAME:
                SendNotification("GlobalPromptCommand", notification.Body, NAME);
                break;
        }
    }

    /// <summary>
    /// 作用：获取该模块的视图组件
    /// </summary>
    public GlobalPromptPage view { get { return ViewComponent as GlobalPromptPage; } }
}
