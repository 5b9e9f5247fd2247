/*
 * Holds the client side of the heartbeat link: a static connection status, the current partner
 * HeartbeatVO, and methods that build protobuf MessageDTO messages and send them through
 * HttpWebSocket. Awake initialises the socket and Start begins the heartbeat. Connect stores the
 * partner and opens the socket, after which RecvAct, Down and DownSchedule address messages to
 * that partner's buddy id. OnLinkMessageProcessing turns incoming messages into message-manager
 * dispatches, splitting first on whether this side presents or receives, then on command type. The
 * status and partner fields are static, so they are shared by every instance and outlive the page.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Google.ProtocolBuffers;

public class HeartbeatMonitorPage : UIViewBase
{
    /// <summary>
    /// UI界面的类名常量
    /// </summary>
    public new const string NAME = "HeartbeatMonitor";

    // 连接状态 
    public static HeartbeatStatus heartbeatStatus = HeartbeatStatus.WaitNull;
    public static string camerstatusIndoor;
    //默认心跳监控信息类
    public static HeartbeatVO heartbeatVO = null;
    // Use this for initialization
    public void Awake()
    {
        // The socket is initialised in Awake, so it is ready before Start begins the heartbeat.
        useHistory = false;
        HttpWebSocket.Instance.Init();
    }

    /// <summary>
    /// 初始化界面
    /// </summary>
    public override void Init()
    {
    }
    /// <summary>
    /// 在界面为隐藏状态下，首次显示或每次显示出来
    /// </summary>
    public override void SetData(object data)
    {
    }

    public void Start()
    {            
        HeartBeat.instance.StartHeartBeat();
    }

    /// <summary>
    /// 点击连接服务 激活连接
    /// </summary>
    private void HeartbeatLink()
    {
        // heartbeatStatus starts as WaitNull, and only from that state is a link request
        // dispatched. A fresh empty HeartbeatVO then stands in until Connect supplies the real
        // partner.
        if (heartbeatStatus == HeartbeatStatus.WaitNull)
        {
            //发送连接服务 传给服务器端   
            RALNOZA.Core.Manager.QCMessageManager.instance.Dispatch("HeartbeatMonitor_HEARTBEATLINK_CLICK");
            heartbeatVO = new HeartbeatVO();
        }
    }

    public void Connect(HeartbeatVO hvo)
    {
        // The partner is stored before the socket opens. RecvAct and the incoming-message handler
        // read buddyUserId from this static field, so one of Connect or HeartbeatLink must have
        // run first.
        heartbeatVO = hvo;
        HttpWebSocket.Instance.Connect();
    }

    public void RecvAct()
    {
        print(heartbeatVO.buddyUserId);
        // Fields are the AppProxy authorization, command type 1, fixed data "111", the house
        // manager's current time and the partner's buddy id. Build produces the message that Send
        // takes.
        MessageDTO.Builder message = MessageDTO.CreateBuilder();
        message.Authorization = AppProxy.instance.authorization;
        message.CmdType = 1;
        message.Data = "111";
        message.Time = FENVALIX.House.HouseManager.instance.SystemTime();
        message.BuddyUserId = heartbeatVO.buddyUserId;
        MessageDTO mdto = message.Build();
        HttpWebSocket.Instance.Send(mdto);
        Debug.Log("send");
    }

    //接收端接收，发送下载请求请求
    public void Down(string path)
    {
        // Reports progress as 100 at once, with the path in Pos, so DownSchedule takes its start
        // branch when the request comes back through HeartbeatMonitorCommand.
        print("开始下载");
        //发送请求与服务器端通信，协商和下载同步 
        RALNOZA.Core.Manager.QCMessageManager.instance.Dispatch("HeartbeatMonitor_DownSchedule_CLICK", new DownScheduleVO() { Schedule = 100, heartbeatVO = heartbeatVO, Pos = path });
    }

    /// <summary>
    /// 发送服务的下载进度
    /// </summary>
    /// <param name="downSchedule"></param>
    public void DownSchedule(DownScheduleVO downSchedule)
    {
        print("发送下载进度:" + downSchedule.Schedule);
        // Exactly 100 sends command type 101 with data StartDome. Any other value is sent as type
        // 212 with the number as text; for example, Schedule 40 gives Data "40".
        if (downSchedule.Schedule == 100)//下载同步,发送start
        {
            MessageDTO.Builder message = MessageDTO.CreateBuilder();
            message.Authorization = AppProxy.instance.authorization;
            message.CmdType = 101;
            message.Data="StartDome";
            message.Time = FENVALIX.House.HouseManager.instance.SystemTime();
            // The partner id comes from the HeartbeatVO carried in the argument, not from the
            // static field.
            message.BuddyUserId = downSchedule.heartbeatVO.buddyUserId;
            MessageDTO mdto = message.Build();
            HttpWebSocket.Instance.Send(mdto);
        }
        else
        {//发送下载进度，状态接收端，cmdType=212
            MessageDTO.Builder message = MessageDTO.CreateBuilder();
            message.Authorization = AppProxy.instance.authorization;
            message.CmdType = 212;
            message.Data = downSchedule.Schedule.ToString();
            message.Time = FENVALIX.House.HouseManager.instance.SystemTime();
            message.BuddyUserId = downSchedule.heartbeatVO.buddyUserId;
            MessageDTO mdto = message.Build();
            HttpWebSocket.Instance.Send(mdto);
        }
    }


    /// <summary>
    /// 消息处理
    /// </summary>
    /// <param name="Message"></param>
    private void OnLinkMessageProcessing(object Message)
    {
        //cmdType状态发送
        MessageDTO linkMessageVO = Message as MessageDTO;
        //演示者
        if (heartbeatStatus == HeartbeatStatus.Dialing || heartbeatStatus == HeartbeatStatus.DemonstrationPresenter)
        {
            print(linkMessageVO.Data + ":" + heartbeatStatus);
            print(linkMessageVO.CmdType + ":" + heartbeatStatus);
            // Presenter side, active in Dialing or DemonstrationPresenter. Type 0 sends the house
            // tool back to its send screen. Type -2 dispatches Receive_CencelOKUI_CLICK and 113
            // dispatches HOUSETOOL_CancelPresenter_CLICK. Type 101 starts the demonstration, and
            // 200 is decided by its Data text. The remaining types are only logged.
            switch (linkMessageVO.CmdType)
            {
                case 0: //忙碌中
                        //切换回发送界面
                    RALNOZA.Core.Manager.QCMessageManager.instance.Dispatch("HOUSETOOL_SendMessage100_CLICK", heartbeatVO);
                    break;
                case -2:
                    RALNOZA.Core.Manager.QCMessageManager.instance.Dispatch("Receive_CencelOKUI_CLICK", heartbeatVO);
                    break;
                case 100: //接收到取消演示的消息
                    print(linkMessageVO.Data);
                    break;
                case 200:
                    print("200:" + linkMessageVO.Data);
                    // Under type 200, busy and dis both map to the cancel notification and agree
                    // to confirm; any other text is ignored.
                    switch (linkMessageVO.Data)
                    {
                        case "busy":
                            RALNOZA.Core.Manager.QCMessageManager.instance.Dispatch("HOUSETOOL_CENCEL_CLICK", null);
                            break;
                        case "agree":
                            RALNOZA.Core.Manager.QCMessageManager.instance.Dispatch("HOUSETOOL_Confirm_CLICK", null);
                            break;
                        case "dis":
                            RALNOZA.Core.Manager.QCMessageManager.instance.Dispatch("HOUSETOOL_CENCEL_CLICK", null);
                            break;
                    }
                    break;
                case 212:
                    print(linkMessageVO.Data);
                    break;
                case 101:
                    print(linkMessageVO.Data);
                    RALNOZA.Core.Manager.QCMessageManager.instance.Dispatch("HOUSETOOL_StartDome_CLICK", heartbeatVO);
                    break;
                case 110: //接收到设备状态的数据
                    print(linkMessageVO.Data);
                    break;
                case 111:
                    print(linkMessageVO.Data);
                    break;
                case 112:
                    print(linkMessageVO.Data);
                    break;
                case 113:
                    RALNOZA.Core.Manager.QCMessageManager.instance.Dispatch("HOUSETOOL_CancelPresenter_CLICK", null);
                    print(linkMessageVO.Data);
                    break;
                case 102://心跳连接 取消  演示者
                    print(linkMessageVO.Data);
                    
                    break;
                case 202://心跳连接 取消
                    print(linkMessageVO.Data);
                    break;
            }
        }
        //接收端
        if (heartbeatStatus == HeartbeatStatus.Receiveing || heartbeatStatus == HeartbeatStatus.DemonstrationRecipient)
        {
            // Receiver side, active in Receiveing or DemonstrationRecipient. Type 112 asks for a
            // download of the path in Data, and 110 forwards device data to the house tool. Types
            // 111 and 202 forward a HeartbeatVO whose cameraStatus is Data, and 202 also
            // dispatches Receive_CencelOKUI_CLICK. Other types are only logged.
            switch (linkMessageVO.CmdType)
            {
                case 103://忙碌中
                    print(linkMessageVO.Data);
                    break;
                case 100: //退出演示
                    print(linkMessageVO.Data);
                    break;
                case 112:
                    print(linkMessageVO.Data);
                    RALNOZA.Core.Manager.QCMessageManager.instance.Dispatch("HeartbeatMonitor_Down_CLICK", linkMessageVO.Data);
                    break;
                case 200:
                    print(linkMessageVO.Data);
                    break;
                case 212:
                    print(linkMessageVO.Data);
                    break;
                case 101:
                    print(linkMessageVO.Data);
                    break;
                case 110: //接收到设备状态的数据
                    RALNOZA.Core.Manager.QCMessageManager.instance.Dispatch("HOUSETOOL_NetCameraData_CLICK", linkMessageVO.Data);
                    break;
                case 111://如果是接受端取消了演示,清空演示中的数据，并退出该页面
                    // A new HeartbeatVO is built instead of editing the static one, so the stored
                    // partner keeps its own cameraStatus.
                    RALNOZA.Core.Manager.QCMessageManager.instance.Dispatch("HOUSETOOL_CancelPresenterApplication_CLICK", new HeartbeatVO() { ret = heartbeatVO.ret, buddyUserId = heartbeatVO.buddyUserId, cameraStatus = linkMessageVO.Data });
                    print(linkMessageVO.Data);
                    break;
                case 102://心跳连接 取消
                    print(linkMessageVO.Data);
                    break;
                case 202://心跳连接 取消
                    print(linkMessageVO.Data);
                    RALNOZA.Core.Manager.QCMessageManager.instance.Dispatch("HOUSETOOL_CancelRecipient_CLICK", new HeartbeatVO() { ret = heartbeatVO.ret, buddyUserId = heartbeatVO.buddyUserId, cameraStatus = linkMessageVO.Data }); 
                    //退出该界面
                    RALNOZA.Core.Manager.QCMessageManager.instance.Dispatch("Receive_CencelOKUI_CLICK", heartbeatVO);
                    break;
            }
        }
    }

}
