/*
 * Sends MessageDTO bytes as binary WebSocket frames to the /ws path of the current environment's
 * default server. Instance lazily creates one component that persists across scene loads. Connect
 * calls Init when no address is set yet. Send writes only while the socket is Open, and
 * CloseSocket cancels the shared token and drops the socket so that Connect can open a new one.
 */
using System;
using System.Net.WebSockets;
using System.Threading;
using RALNOZA.Core.Main;
using RALNOZA.Manager.Server;
using UnityEngine;

/// <summary>
/// 演示的旧通道：WebSocket 连到当前默认服务器的 /ws，以二进制帧收发 MessageDTO。
/// </summary>
public class HttpWebSocket : MonoBehaviour
{
    private static HttpWebSocket _instance;

    public static HttpWebSocket Instance
    {
        get
        {
            if (_instance == null)
            {
                GameObject go = new GameObject("HttpWebSocket");
                _instance = go.AddComponent<HttpWebSocket>();
                DontDestroyOnLoad(go);
            }
            return _instance;
        }
    }

    private ClientWebSocket socket;
    private CancellationTokenSource cancel;
    private Uri uri;

    /// <summary>
    /// 取当前环境默认服务器的 /ws 地址
    /// </summary>
    public void Init()
    {
        QCServer server = QCServerManager.GetServer(QCConfig.currentEnvironment, QCDefaults.DEFAULT);
        uri = new Uri("ws" + server.url.Substring("http".Length) + "/ws");
    }

    /// <summary>
    /// 连接（已连接或正在连接时不重复连接）
    /// </summary>
    public void Connect()
    {
        // A socket whose connect failed still counts here, so CloseSocket must clear it before a
        // retry can happen.
        if (socket != null)
        {
            return;
        }
        if (uri == null)
        {
            Init();
        }
        socket = new ClientWebSocket();
        cancel = new CancellationTokenSource();
        // Copied so that the failure log names the address this attempt used.
        Uri target = uri;
        socket.ConnectAsync(target, cancel.Token).ContinueWith(t =>
        {
            if (t.IsFaulted || t.IsCanceled)
            {
                Debug.LogWarning("HttpWebSocket: connect failed " + target);
            }
        });
    }

    /// <summary>
    /// 发送一条消息；未连接时丢弃
    /// </summary>
    public void Send(MessageDTO message)
    {
        if (socket == null || socket.State != WebSocketState.Open)
        {
            Debug.LogWarning("HttpWebSocket: not connected, dropped " + message.CmdType);
            return;
        }
        socket.SendAsync(new ArraySegment<byte>(message.ToByteArray()), WebSocketMessageType.Binary, true, cancel.Token);
    }

    /// <summary>
    /// 断开
    /// </summary>
    public void CloseSocket()
    {
        if (socket == null)
        {
            return;
        }
        // Cancelling first ends any pending connect or send that holds this token.
        cancel.Cancel();
        socket.Dispose();
        socket = null;
    }
}
