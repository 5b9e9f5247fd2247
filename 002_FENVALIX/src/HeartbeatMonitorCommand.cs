/*
 * Carries out the heartbeat-monitor actions that arrive as notifications, choosing a branch by
 * notification type. Each run first resolves HeartbeatMonitorMediator and AppProxy through the
 * facade, and does nothing if either is missing. Most branches restart the heartbeat, call into
 * the mediator's HeartbeatMonitorPage, or re-dispatch through the message manager. The wait-get
 * success branch switches the page to receiving, shows the navigation bar and a receive popup for
 * the matching friend, then connects the socket.
 */
using System;
using Google.ProtocolBuffers;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;

public class HeartbeatMonitorCommand : SimpleCommand
{
    public new const string NAME = "HeartbeatMonitorCommand";
    private HeartbeatMonitorMediator _mediator;
    private AppProxy _proxy;
    /// <summary>
    /// 真正执行该命令的方法体
    /// </summary>
    /// <param name="notification">由中心传递过来的参数</param>
    public override void Execute(INotification notification)
    {
        if (mediator == null)
            return;
        if (proxy == null)
            return;
        switch (notification.Type)
        {
            case "HeartbeatMonitor_HEARTBEATLINK_CLICK":
                
                HeartBeat.instance.StartHeartBeat();

                break;
            case "net_api_succeedmessage/living/v1/wait/get":
                // The body is cast to HeartbeatVO at each use; only a reply with ret true changes
                // any state.
                if ((notification.Body as HeartbeatVO).ret)
                {
                    Debug.Log((notification.Body as HeartbeatVO).buddyUserId);
                    HeartbeatMonitorPage.heartbeatStatus = HeartbeatStatus.Receiveing;
                    UIMediator uimedaitor = Facade.RetrieveMediator("UIManager") as UIMediator;
                    // The house tool is told to enter receiving mode only when it is the current
                    // page.
                    if (uimedaitor.view.GetCurrentPageName() == "HouseTool")
                    {
                        RALNOZA.Core.Manager.QCMessageManager.instance.Dispatch("HOUSETOOL_Receiveing_CLICK",null);                     
                     }                   
                    //在底部显示联系人界面
                    ShowNagationVO showNagationVO = new ShowNagationVO(true, NagationTab.MyHomeTab);
                    RALNOZA.Core.Manager.QCMessageManager.instance.Dispatch("NagationCommand", showNagationVO, "NagationMediatorchange_data");
                    // Falls back to an empty QiFriend if no entry in the proxy's friend list has
                    // the buddy id. If several match, the last one is kept, because the loop runs
                    // to the end.
                    QiFriend bq = new QiFriend();
                    for (int i = 0; i < proxy.backQiFriends.qifriendlist.Count; i++)
                    {
                        if (proxy.backQiFriends.qifriendlist[i].id == (notification.Body as HeartbeatVO).buddyUserId)
                        {
                            bq = proxy.backQiFriends.qifriendlist[i];
                        }
                    }                    
                    SendNotification("ui_show_view_data", new UIViewVO("ReceivePanel", "LayerPopup", bq));
                    // Connect runs after the popup is requested; it stores this HeartbeatVO on the
                    // page for the socket messages that follow.
                    mediator.view.Connect(notification.Body as HeartbeatVO);
                }
                break;
            case "HeartbeatMonitor_SendMessage_CLICK":               
                mediator.view.RecvAct();
                break;
            case "HeartbeatMonitor_Down_CLICK":
                // The body is passed unchanged to the house tool under a different notification
                // name.
                RALNOZA.Core.Manager.QCMessageManager.instance.Dispatch("HOUSETOOL_DownForHouseId_CLICK", notification.Body);
                break;
            case "HeartbeatMonitor_DownOK_Click":
                // The body is turned into a path string. Down then reports Schedule 100, which
                // comes back here through the DownSchedule case.
                mediator.view.Down(notification.Body.ToString());
                break;
            case "HeartbeatMonitor_DownSchedule_CLICK":
                mediator.view.DownSchedule(notification.Body as DownScheduleVO);
                break;
        }
    }
    /// <summary>
    /// 作用：获取该模块的Mediator
    /// </summary>
    public HeartbeatMonitorMediator mediator { get { if (_mediator == null) { _mediator = Facade.RetrieveMediator("HeartbeatMonitorMediator") as HeartbeatMonitorMediator; } return _mediator; } }

    /// <summary>
    /// 作用：获取该模块对应的Proxy
    /// </summary>
    public AppProxy proxy { get { if (_proxy == null) { _proxy = Facade.RetrieveProxy("AppProxy") as AppProxy; } return _proxy; } }
}
