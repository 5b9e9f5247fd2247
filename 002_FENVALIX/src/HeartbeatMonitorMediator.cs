/*
 * Bridges heartbeat UI events to HeartbeatMonitorCommand. Each click notification is re-sent under
 * the command's name, with the click name as the type, because the command switches on Type. The
 * body is dropped for the link and send-message clicks and kept for the three download steps.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using System.Collections.Generic;

public class HeartbeatMonitorMediator : Mediator
{
    #region 常变量
    /// <summary>
    /// Mediator的类名常量
    /// </summary>
    public new const string NAME = "HeartbeatMonitorMediator";
    /// <summary>
    /// Name , 连接服务
    /// </summary>
    public const string HeartbeatMonitor_HEARTBEATLINK_CLICK = "HeartbeatMonitor_HEARTBEATLINK_CLICK";
    /// <summary>
    /// Name , Send_socket message
    /// </summary>
    public const string HeartbeatMonitor_SendMessage_CLICK = "HeartbeatMonitor_SendMessage_CLICK";
    /// <summary>
    /// 发送下载命令
    /// </summary>
    public const string HeartbeatMonitor_Down_CLICK = "HeartbeatMonitor_Down_CLICK";
    /// <summary>
    /// 开始下载
    /// </summary>
    public const string HeartbeatMonitor_DownSchedule_CLICK = "HeartbeatMonitor_DownSchedule_CLICK";
    /// <summary>
    /// 收到演示过来的数，可以开始下载
    /// </summary>
    public const string HeartbeatMonitor_DownOK_Click= "HeartbeatMonitor_DownOK_Click";

    #endregion
    /// <summary>
    /// 构造方法
    /// </summary>
    /// <param name="mediatorName">模块名</param>
    /// <param name="viewComponent">关联的View实体</param>
    public HeartbeatMonitorMediator(string mediatorName = null, object viewComponent = null) : base(mediatorName, viewComponent) {}

    public override IList<string> ListNotificationInterests()
    {
        // Every name here except the wait-get API reply is one of this class's constants.
        return new List<string> {HeartbeatMonitor_HEARTBEATLINK_CLICK,HeartbeatMonitor_SendMessage_CLICK,
            HeartbeatMonitor_Down_CLICK ,HeartbeatMonitor_DownSchedule_CLICK , "net_api_succeedmessage/living/v1/wait/get", HeartbeatMonitor_DownOK_Click
        };
    }

    /// <summary>
    /// 通过Mediator获取消息中心传过来的事件通知，进行事情的处理
    /// </summary>
    /// <param name="notification">相应协议的Notification</param>
    public override void HandleNotification(INotification notification)
    {
        // A name with no case below falls through the switch and does nothing.
        switch (notification.Name)
        {
            case HeartbeatMonitor_HEARTBEATLINK_CLICK:
                // Type carries the original click name, so each constant must stay identical to
                // the matching case string in HeartbeatMonitorCommand.
                SendNotification("HeartbeatMonitorCommand", null, HeartbeatMonitor_HEARTBEATLINK_CLICK);
                break;
            case HeartbeatMonitor_SendMessage_CLICK:
                SendNotification("HeartbeatMonitorCommand", null, HeartbeatMonitor_SendMessage_CLICK);
                break;
            case HeartbeatMonitor_Down_CLICK:
                // Bodies for the download, schedule and download-ok steps are forwarded unchanged;
                // the command casts or converts each one.
                SendNotification("HeartbeatMonitorCommand", notification.Body, HeartbeatMonitor_Down_CLICK);
                break;
            case HeartbeatMonitor_DownSchedule_CLICK:
                SendNotification("HeartbeatMonitorCommand", notification.Body, HeartbeatMonitor_DownSchedule_CLICK);
                break;
            case HeartbeatMonitor_DownOK_Click:
                SendNotification("HeartbeatMonitorCommand", notification.Body, HeartbeatMonitor_DownOK_Click);
                break;
        }
    }
    
    /// <summary>
    /// 作用：获取该模块的视图组件
    /// </summary>
    public HeartbeatMonitorPage view{ get { return ViewComponent as HeartbeatMonitorPage; } }
}
