// Stand-in for the backend's live-demo socket (see README): GET /ws upgraded to a WebSocket; the
// user is the session of the x-authorization header. Messages are JSON {cmdType, data, buddyUserId}.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.WebSockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;

namespace FENVALIX.Server
{
    public partial class BackendServer
    {
        readonly Dictionary<string, WebSocket> liveSockets = new Dictionary<string, WebSocket>();

        /// <summary>
        /// A connected user gets the handshake 0. Each message goes on to the user named by its
        /// buddyUserId, whose buddyUserId then names the sender; a hang-up (102) is followed by the
        /// server's "demo ended" (202). For a user not connected, the call (100) leaves an invite for
        /// their heartbeat and any other message ends it.
        /// </summary>
        async Task LiveSocket(HttpListenerContext ctx)
        {
            Session s;
            lock (Store) Store.sessions.TryGetValue(ctx.Request.Headers["x-authorization"] ?? "", out s);
            if (s == null || s.userId == null) { WriteText(ctx, 401, "text/plain", "login required"); return; }
            WebSocket socket = (await ctx.AcceptWebSocketAsync(null)).WebSocket;
            lock (liveSockets) liveSockets[s.userId] = socket;
            Console.WriteLine("ws " + s.userId + " connected");
            Send(socket, new JObject { ["cmdType"] = 0, ["data"] = "0", ["buddyUserId"] = "" });
            byte[] buffer = new byte[8192];
            StringBuilder text = new StringBuilder();
            try
            {
                while (socket.State == WebSocketState.Open)
                {
                    WebSocketReceiveResult got = await socket.ReceiveAsync(new ArraySegment<byte>(buffer), CancellationToken.None);
                    if (got.MessageType == WebSocketMessageType.Close) break;
                    text.Append(Encoding.UTF8.GetString(buffer, 0, got.Count));
                    if (!got.EndOfMessage) continue;
                    JObject message = JObject.Parse(text.ToString());
                    text.Clear();
                    string to = (string)message["buddyUserId"] ?? "";
                    message["buddyUserId"] = s.userId;
                    message.Remove("authorization");
                    WebSocket target;
                    lock (liveSockets) liveSockets.TryGetValue(to, out target);
                    Console.WriteLine("ws " + s.userId + " -> " + to + ": " + message["cmdType"] + (target == null ? " (not connected)" : ""));
                    if (target != null)
                    {
                        Send(target, message);
                        if ((int?)message["cmdType"] == 102) Send(target, new JObject { ["cmdType"] = 202, ["data"] = "", ["buddyUserId"] = s.userId });
                    }
                    else lock (Store)
                    {
                        if ((int?)message["cmdType"] == 100) Store.liveInvites[to] = new LiveInvite { fromUserId = s.userId, cameraStatus = "" };
                        else if (Store.liveInvites.TryGetValue(to, out LiveInvite li) && li.fromUserId == s.userId) Store.liveInvites.Remove(to);
                    }
                }
            }
            catch (Exception e) { Console.WriteLine("ws " + s.userId + ": " + e.Message); }
            lock (liveSockets) if (liveSockets.TryGetValue(s.userId, out WebSocket mine) && mine == socket) liveSockets.Remove(s.userId);
            socket.Dispose();
        }

        static void Send(WebSocket socket, JObject message)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(message.ToString(Newtonsoft.Json.Formatting.None));
            lock (socket)
            {
                try { socket.SendAsync(new ArraySegment<byte>(bytes), WebSocketMessageType.Text, true, CancellationToken.None).Wait(); }
                catch (Exception) { }
            }
        }
    }
}
