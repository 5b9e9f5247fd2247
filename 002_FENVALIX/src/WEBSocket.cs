/*
 * Connects a ClientWebSocket to a server, sends serialized MessageDTO objects as binary messages
 * and receives messages in an endless async loop. Connect opens the socket with a timeout, then
 * calls CreateThread and reports the outcome through the delegate fields; Send reconnects first if
 * the socket is not open. Receive starts the loop, which joins message fragments, hands each full
 * message to Loom.RunAsync for checking and deserializing, and queues results and closes through
 * Loom.QueueOnMainThread. The shared instance is reached through Instance, and socket is replaced
 * by Connect and cleared by CloseSocket.
 */
using System;
using System.Net.WebSockets;
using System.Threading;
using UnityEngine;

/// <summary>
/// WebSocket与服务器连接
/// </summary>
public class WEBSocket : SocketBase
{
    /// <summary>
    /// Replaced on every Connect and set to null by CloseSocket; IsConnected and the receive loop
    /// read it.
    /// </summary>
    private ClientWebSocket socket;


    /// <summary>
    /// 丢失连接时向外回调
    /// </summary>
    public WEBDelegate loseConnectedDelegate;
    /// <summary>
    /// 已连接时向外回调
    /// </summary>
    public WEBDelegate connectedDelegate;
    /// <summary>
    /// 连接失败时向外回调
    /// </summary>
    public WEBDelegate connectFailedDelegate;
    public Action<object> backToUnity;


    public delegate void WEBDelegate(string msg);

    private static WEBSocket _instance;

    /// <summary>
    /// 是否连接
    /// </summary>
    public bool IsConnected
    {
        // Evaluated on each read, so it follows the socket's current State.
        get { return CheckIsConnected(); }
    }


    /// <summary>
    /// 单例
    /// </summary>
    public static WEBSocket Instance
    {
        get
        {
            // First access also creates a GameObject carrying the Loom component, which the
            // receive loop hands its work to.
            if (_instance == null)
            {
                _instance = new WEBSocket();
                new GameObject("Loom").AddComponent<Loom>();
            }
            return WEBSocket._instance;
        }
    }

    /// <summary>
    /// 连接WEBSocket服务器
    /// </summary>
    /// <param name="uri">服务器地址</param>
    public override void Connect(string uri = null)
    {
        Debug.Log("WebSocket Connect");

        socket = new ClientWebSocket();
        try
        {
            if (QCSocketConfig.uri == null)
            {
                // Wait gives up after tryConnectTime seconds, e.g. 5 gives 5000 ms, without
                // cancelling the connect; the outcome is judged by IsConnected just after.
                socket.ConnectAsync(new Uri("ws://" + QCSocketConfig.ipAddress + ":" + QCSocketConfig.ipEndPoint + "/ws"), CancellationToken.None).Wait(QCSocketConfig.tryConnectTime * 1000);

            }
            else
            {
                socket.ConnectAsync(new Uri(uri == null ? QCSocketConfig.uri : uri), CancellationToken.None).Wait(QCSocketConfig.tryConnectTime * 1000);
            }

            // A connect that is still pending or has failed leaves State other than Open, which is
            // reported as a timeout.
            if (!IsConnected)
            {
                if (connectFailedDelegate != null)
                    connectFailedDelegate("TimeOut,Connected Failed");
                return;
            }
            // The base thread is started only once the socket is open.
            CreateThread();
            if (connectedDelegate != null) connectedDelegate("尝试连接服务器成功");
        }
        catch (Exception e)
        {
            // Exceptions such as a malformed URI go to the same failure delegate and do not
            // propagate.
            if (connectFailedDelegate != null)
                connectFailedDelegate("连接参数错误,或者检查服务器");
            Debug.LogError("Socket is Error:" + e.Message);
        }
    }




    /// <summary>
    /// 向服务器发送数据
    /// </summary>
    /// <param name="o">MessageDTO对象</param>
    public override void Send(object o)
    {
        // A lost socket is reported and built afresh once through Connect; if that fails too, the
        // send below throws and is logged.
        if (!IsConnected)
        {
            if (loseConnectedDelegate != null)
                loseConnectedDelegate("LoseConnected");
            Connect();
        }
        try
        {
            MessageDTO dto = o as MessageDTO;
            // Objects that are not MessageDTO are dropped without any message.
            if (dto == null) return;
            byte[] array = Serialize<MessageDTO, MessageDTO.Builder>(dto);
            ArraySegment<byte> buffer = new ArraySegment<byte>(array);
            // The send task is not awaited, so the log line below follows the start of the send
            // rather than its completion, and errors raised later are not caught here.
            socket.SendAsync(buffer, WebSocketMessageType.Binary, true, CancellationToken.None);
            Debug.Log("Send Finish");

        }
        catch (Exception e)
        {
            Debug.Log("send,转换对应的类失败：" + e.Message);
        }

    }


    /// <summary>
    /// 接收数据方法
    /// </summary>
    public override void Receive()
    {
        StartReceivingAsync(socket);
    }
    /// <summary>
    /// Starting size in bytes of each message buffer; longer messages grow it by doubling.
    /// </summary>
    public static int bufferGetLength = 1024;

    /// <summary>
    /// The loop has no exit, so it runs until an exception ends it; being async void, such an
    /// exception is not returned to Receive's caller.
    /// </summary>
    private async void StartReceivingAsync(ClientWebSocket socket)
    {

        Debug.Log("检查网络状态," + socket.State);
        while (true)
        {
            // A new buffer per message, so the work queued below keeps its own array, n and
            // result.
            byte[] array = new byte[bufferGetLength];
            int n = 0;
            WebSocketReceiveResult result;
            // A message longer than the buffer arrives in several receives, joined until its end.
            do
            {
                // When the buffer is full it doubles before the next read: with 1024 bytes filled
                // it grows to 2048 and the next receive writes from offset 1024 into the 1024 free
                // bytes.
                if (n == array.Length) Array.Resize(ref array, array.Length * 2);
                result = await socket.ReceiveAsync(new ArraySegment<byte>(array, n, array.Length - n), CancellationToken.None);
                n += result.Count;
            } while (!result.EndOfMessage);
            // Checking and deserializing are handed to Loom.RunAsync while the loop goes straight
            // on to await the next message.
            Loom.RunAsync(() =>
            {
                Debug.Log("收到消息的类型：" + result.MessageType + ",收到消息的数量：" + n);
                // Text and close frames are ignored.
                if (result.MessageType == WebSocketMessageType.Binary)
                {
                    try
                    {
                        byte[] or = array;
                        byte[] res = PickByte(or, n);
                        // CheckBufferIsRight returns true for every input, so the close branch
                        // below is not taken.
                        if (!CheckBufferIsRight(res, result.Count))//校验
                        {//接受消息失败！
                            Debug.Log("接受消息错误！！！");
                            // The 1 is passed to Close, which ignores it.
                            Loom.QueueOnMainThread(Close, 1);
                            return;
                        }
                        MessageDTO dto = Deserialize<MessageDTO, MessageDTO.Builder>(PickByte(or, n));
                        if (dto != null)
                        {


                            // The two known command types only add a log line; every non-null DTO
                            // is then passed on to BackObj.
                            switch (dto.CmdType)
                            {
                                case QCSocketConfig.Socket_SuccessConnect:
                                    Debug.Log("连接成功");
                                    break;
                                case QCSocketConfig.Socket_Time_Out:
                                    Debug.Log("授权码过期");
                                    break;

                            }
                            Loom.QueueOnMainThread(BackObj, dto);
                        }
                    }
                    catch (Exception e)
                    {
                        Debug.LogError("转换失败：" + e.Message);
                    }
                }
            });
        }
    }


    private bool CheckBufferIsRight(byte[] buffer, int count)
    {
        return true;
    }
    /// <summary>
    /// Queued through Loom.QueueOnMainThread; an object that is not a MessageDTO makes dto null,
    /// and the resulting exception is caught and logged.
    /// </summary>
    private void BackObj(object back)
    {
        DebugConsole.Log("收到消息");
        try
        {
            MessageDTO dto = back as MessageDTO;
            Debug.Log(dto.BuddyUserId + "####################################");
        }
        catch (Exception e)
        {
            DebugConsole.Log(e.Message);
        }
    }


    /// <summary>
    /// Takes an object only to fit the QueueOnMainThread callback shape.
    /// </summary>
    private void Close(object o)
    {
        CloseSocket();
    }
    /// <summary>
    /// 关闭Socket并释放资源
    /// </summary>
    public override void CloseSocket()
    {
        if (socket != null)
        {
            // Waits at most 200 ms for the close handshake, then disposes the socket either way.
            socket.CloseAsync(WebSocketCloseStatus.Empty, "CloseWebSocket", CancellationToken.None).Wait(200);
            socket.Dispose();
            // Clearing the field makes IsConnected false, so the next Send builds a new socket
            // through Connect.
            socket = null;
            if (loseConnectedDelegate != null) loseConnectedDelegate("断开连接成功");
        }
        base.CloseSocket();
    }
    public void UnityDebug(object o)
    {
        if (o != null)
        {
            Debug.Log(o as string);
            DebugConsole.Log(o as string);
        }

    }

    /// <summary>
    /// 查看是否连接
    /// </summary>
    /// <returns></returns>
    public bool CheckIsConnected()
    {
        if (socket == null)
        {
            return false;
        }
        // Only Open counts as connected; Connecting, CloseSent, Closed and the other states return
        // false.
        if (socket.State == WebSocketState.Open)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

}
