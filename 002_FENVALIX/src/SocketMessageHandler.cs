/*
 * Keeps one WebSocket to the default server, sends Json messages from the caller's thread and
 * receives in a loop that starts once the connect task completes. Received messages cross threads
 * through a concurrent queue: the receive loop enqueues them, and Update drains the queue each
 * frame so dispatch happens on Unity's main thread. InitSocket must run before SendMsg can send
 * anything. DisConnect cancels the shared token and clears the socket, so a later InitSocket
 * connects again.
 */
using System;
using System.Collections.Concurrent;
using System.Net.WebSockets;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using RALNOZA.Core.Main;
using RALNOZA.Core.Manager;
using RALNOZA.Manager.Server;
using UnityEngine;

/// <summary>
/// 演示（一起看房）的实时通道：WebSocket 连到当前默认服务器的 /ws（带 x-authorization 头），消息为 Json
/// {cmdType, data, buddyUserId, authorization}；收到的消息在主线程以 "CMD_TYPE_" + cmdType 派发，Body 为 data。
/// </summary>
public class SocketMessageHandler : MonoBehaviour
{
    private static SocketMessageHandler _instance;

    public static SocketMessageHandler Instance
    {
        get
        {
            if (_instance == null)
            {
                GameObject go = new GameObject("SocketMessageHandler");
                _instance = go.AddComponent<SocketMessageHandler>();
                // DontDestroyOnLoad keeps the handler and its connection alive across scene loads.
                DontDestroyOnLoad(go);
            }
            return _instance;
        }
    }

    /// <summary>
    /// Wire format for both directions; Newtonsoft maps these field names directly to Json keys,
    /// such as {"cmdType":3,"data":...}.
    /// </summary>
    private class SocketMessage
    {
        public int cmdType;
        public string data;
        public string buddyUserId;
        public string authorization;
    }

    private ClientWebSocket socket;
    private CancellationTokenSource cancel;
    /// <summary>
    /// Filled by the receive loop off the main thread and drained in Update; ConcurrentQueue lets
    /// both sides use it without a lock.
    /// </summary>
    private readonly ConcurrentQueue<SocketMessage> received = new ConcurrentQueue<SocketMessage>();

    /// <summary>
    /// 连接（已连接或正在连接时不重复连接）
    /// </summary>
    public void InitSocket()
    {
        // A non-null socket means a connection was started, whether or not it has finished
        // opening.
        if (socket != null)
        {
            return;
        }
        QCServer server = QCServerManager.GetServer(QCConfig.currentEnvironment, QCDefaults.DEFAULT);
        // Swaps the leading "http" of the server url for "ws", so an https url becomes wss and an
        // http url becomes ws, then appends the /ws path.
        Uri uri = new Uri("ws" + server.url.Substring("http".Length) + "/ws");
        socket = new ClientWebSocket();
        socket.Options.SetRequestHeader("x-authorization", AppProxy.instance.authorization);
        cancel = new CancellationTokenSource();
        // Local copies let the receive loop keep using this socket and token even after DisConnect
        // sets the field to null.
        ClientWebSocket current = socket;
        CancellationToken token = cancel.Token;
        current.ConnectAsync(uri, token).ContinueWith(t =>
        {
            // On failure the receive loop never starts and only a warning is logged.
            if (t.IsFaulted || t.IsCanceled)
            {
                Debug.LogWarning("SocketMessageHandler: connect failed " + uri);
                return;
            }
            Receive(current, token);
        });
    }

    /// <summary>
    /// 发给 buddyUserId 一条消息；未连接时丢弃
    /// </summary>
    public void SendMsg(int cmdType, string data, string buddyUserId)
    {
        // Nothing is queued while disconnected or still connecting; only a socket in the Open
        // state sends.
        if (socket == null || socket.State != WebSocketState.Open)
        {
            Debug.LogWarning("SocketMessageHandler: not connected, dropped " + cmdType);
            return;
        }
        SocketMessage message = new SocketMessage
        {
            cmdType = cmdType,
            data = data,
            buddyUserId = buddyUserId,
            authorization = AppProxy.instance.authorization
        };
        // The authorization travels both in the connect header and inside each message body.
        byte[] bytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(message));
        // One send at a time, each done before the next (or a DisConnect right after) starts.
        try
        {
            socket.SendAsync(new ArraySegment<byte>(bytes), WebSocketMessageType.Text, true, cancel.Token).Wait();
        }
        catch (AggregateException e)
        {
            // Wait wraps the send failure in an AggregateException, so the inner exception carries
            // the actual reason.
            Debug.LogWarning("SocketMessageHandler: not sent " + cmdType + ": " + e.InnerException.Message);
        }
    }

    /// <summary>
    /// 断开
    /// </summary>
    public void DisConnect()
    {
        if (socket == null)
        {
            return;
        }
        // Cancelling first ends any pending ReceiveAsync with an exception, which the receive loop
        // catches and logs.
        cancel.Cancel();
        socket.Dispose();
        socket = null;
    }

    private async void Receive(ClientWebSocket current, CancellationToken token)
    {
        // A message longer than 4096 bytes arrives in several chunks, and text collects them until
        // EndOfMessage.
        byte[] buffer = new byte[4096];
        StringBuilder text = new StringBuilder();
        try
        {
            while (current.State == WebSocketState.Open)
            {
                WebSocketReceiveResult result = await current.ReceiveAsync(new ArraySegment<byte>(buffer), token);
                // A close frame from the server ends the loop without dispatching anything.
                if (result.MessageType == WebSocketMessageType.Close)
                {
                    return;
                }
                text.Append(Encoding.UTF8.GetString(buffer, 0, result.Count));
                if (result.EndOfMessage)
                {
                    SocketMessage message = JsonConvert.DeserializeObject<SocketMessage>(text.ToString());
                    text.Clear();
                    // Json of the literal null deserializes to null and is skipped.
                    if (message != null)
                    {
                        received.Enqueue(message);
                    }
                }
            }
        }
        catch (Exception e)
        {
            Debug.LogWarning("SocketMessageHandler: " + e.Message);
        }
    }

    void Update()
    {
        SocketMessage message;
        while (received.TryDequeue(out message))
        {
            // For example, cmdType 7 is dispatched as "CMD_TYPE_7" with data as the body.
            QCMessageManager.instance.Dispatch("CMD_TYPE_" + message.cmdType, message.data);
        }
    }
}
