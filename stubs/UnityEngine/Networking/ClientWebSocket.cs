// Stand-in for the ClientWebSocket of Unity's Mono runtime (see README): the real
// System.Net.WebSockets.ClientWebSocket, connecting where StandInHosts sends the address the app
// names (FENVALIX_SERVER). It is in the global namespace, so the app's `ClientWebSocket` finds it
// before the one that `using System.Net.WebSockets` brings in.
using System;
using System.Net.WebSockets;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine.Networking;

public sealed class ClientWebSocket : WebSocket
{
    readonly System.Net.WebSockets.ClientWebSocket socket = new System.Net.WebSockets.ClientWebSocket();

    public ClientWebSocketOptions Options { get { return socket.Options; } }

    public Task ConnectAsync(Uri uri, CancellationToken cancellationToken)
    {
        return socket.ConnectAsync(new Uri(StandInHosts.Map(uri.AbsoluteUri)), cancellationToken);
    }

    public override WebSocketCloseStatus? CloseStatus { get { return socket.CloseStatus; } }
    public override string CloseStatusDescription { get { return socket.CloseStatusDescription; } }
    public override WebSocketState State { get { return socket.State; } }
    public override string SubProtocol { get { return socket.SubProtocol; } }
    public override void Abort() { socket.Abort(); }
    public override void Dispose() { socket.Dispose(); }

    public override Task CloseAsync(WebSocketCloseStatus closeStatus, string statusDescription, CancellationToken cancellationToken)
    {
        return socket.CloseAsync(closeStatus, statusDescription, cancellationToken);
    }

    public override Task CloseOutputAsync(WebSocketCloseStatus closeStatus, string statusDescription, CancellationToken cancellationToken)
    {
        return socket.CloseOutputAsync(closeStatus, statusDescription, cancellationToken);
    }

    public override Task<WebSocketReceiveResult> ReceiveAsync(ArraySegment<byte> buffer, CancellationToken cancellationToken)
    {
        return socket.ReceiveAsync(buffer, cancellationToken);
    }

    public override Task SendAsync(ArraySegment<byte> buffer, WebSocketMessageType messageType, bool endOfMessage, CancellationToken cancellationToken)
    {
        return socket.SendAsync(buffer, messageType, endOfMessage, cancellationToken);
    }
}
