using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Net.WebSockets;
using System.Text;
using System.Threading;
using FENVALIX.Server;
using UnityEngine;
using Xunit;
using ServerUser = FENVALIX.Server.User;

namespace FENVALIX.Tests.Jobs
{
    /// <summary>
    /// Jobs F3–F9 of jobs.md: the 4D house view, run from the Player's start against the backend
    /// stand-in's made houses (Riverside Garden's 1-room plan: a living room 6 m by 4 m and a
    /// bedroom 4 m by 4 m beside it, 0 to 10 m along x).
    /// </summary>
    public class HouseViewJobTests
    {
        const string House1 = "313721786082710001";
        const string UI = "LayerUI/QCHomeUIPage(Clone)/";

        static Transform Node(string path) { return GameObject.Find("UIRoot").transform.Find(path); }
        static bool Shown(string path) { Transform t = Node(path); return t != null && t.gameObject.activeInHierarchy; }
        static HouseCameraController Camera() { return HouseCameraManager.instance.cameraManager["Player"]; }

        /// <summary>A user with House1 as their home, on the server.</summary>
        static ServerUser WithHome(AppSession app, ServerUser user, string homeId)
        {
            lock (app.Server.Store)
            {
                app.Server.Store.homeHouses.Add(new HomeHouse { id = homeId, houseId = House1, ownerId = user.userId });
                user.homeHouseId = homeId;
            }
            return user;
        }

        static ServerUser FriendOf(AppSession app, ServerUser me, string mobile)
        {
            lock (app.Server.Store)
            {
                Store s = app.Server.Store;
                ServerUser friend = s.NewUser(mobile, "86", "", "secret1");
                s.buddies.Add(new Buddy { id = s.NextId(), userId = me.userId, buddyUserId = friend.userId });
                s.buddies.Add(new Buddy { id = s.NextId(), userId = friend.userId, buddyUserId = me.userId });
                return friend;
            }
        }

        /// <summary>
        /// The other phone of a live demo: a user's connection to the backend's /ws, keeping every
        /// message it receives.
        /// </summary>
        sealed class OtherPhone : IDisposable
        {
            readonly ClientWebSocket socket = new ClientWebSocket();
            readonly ConcurrentQueue<string> received = new ConcurrentQueue<string>();

            public OtherPhone(AppSession app, ServerUser user)
            {
                string auth = "auth-" + user.userId;
                lock (app.Server.Store) app.Server.Store.sessions[auth] = new Session { authCode = auth, userId = user.userId };
                socket.Options.SetRequestHeader("x-authorization", auth);
                socket.ConnectAsync(new Uri("ws://127.0.0.1:" + app.Server.Port + "/ws"), CancellationToken.None).Wait();
                System.Threading.Tasks.Task.Run(async () =>
                {
                    byte[] buffer = new byte[65536];
                    while (socket.State == WebSocketState.Open)
                    {
                        WebSocketReceiveResult got = await socket.ReceiveAsync(new ArraySegment<byte>(buffer), CancellationToken.None);
                        received.Enqueue(Encoding.UTF8.GetString(buffer, 0, got.Count));
                    }
                });
            }

            public void Send(int cmdType, string data, string to)
            {
                string json = Newtonsoft.Json.JsonConvert.SerializeObject(new { cmdType, data, buddyUserId = to });
                socket.SendAsync(new ArraySegment<byte>(Encoding.UTF8.GetBytes(json)), WebSocketMessageType.Text, true, CancellationToken.None).Wait();
            }

            /// <summary>Runs the app's frames until a message with this type and text has come.</summary>
            public string WaitFor(AppSession app, int cmdType, string data)
            {
                for (int i = 0; i < 50; i++)
                {
                    string hit = received.FirstOrDefault(m => m.Contains("\"cmdType\":" + cmdType + ",") && m.Contains(data));
                    if (hit != null) return hit;
                    app.Do("wait 0.1");
                }
                Assert.Fail("no " + cmdType + " " + data + " in " + string.Join("\n", received));
                return null;
            }

            public void Dispose() { socket.Dispose(); }
        }

        /// <summary>
        /// F9: a friend's call shows on the waiting page; declining tells the friend "dis", and the
        /// next call, accepted, shows the friend's house with the camera where the friend's is.
        /// </summary>
        [Fact]
        public void F9_AnInvitationIsDeclinedThenAcceptedAndTheViewFollowsTheInviter()
        {
            const string Waiting = UI + "QCHomeUIWaitingPage(Clone)/Waiting/";
            using (var app = new AppSession())
            {
                ServerUser me = app.LoginAsNewUser();
                ServerUser friend = WithHome(app, FriendOf(app, me, "13800000009"), "9009");
                app.Do("wait 1");
                using (var inviter = new OtherPhone(app, friend))
                {
                    inviter.Send(100, "100", me.userId);
                    app.WaitFor(friend.nickName + "邀请您演示");
                    app.Do("tap " + Waiting + "Cancel");
                    inviter.WaitFor(app, 200, "dis");
                    app.WaitFor("对方已终止观看");

                    inviter.Send(100, "100", me.userId);
                    app.WaitFor(friend.nickName + "邀请您演示");
                    app.Do("tap " + Waiting + "Confirm");
                    inviter.WaitFor(app, 200, "agree");
                    string pose = Camera().housePosData(new Vector3(8, 0.9f, 2), Quaternion.identity, Quaternion.identity, new Vector3(8, 1.5f, 2), Quaternion.identity, Camera().playerCamera.GetComponent<UnityEngine.Camera>().projectionMatrix, false);
                    inviter.Send(112, "9009+" + pose, me.userId);
                    inviter.WaitFor(app, 101, "StartDome");
                    app.WaitFor("户型下载成功");
                    inviter.Send(110, pose.Replace("(8.0, 0.9, 2.0)", "(3.0, 0.9, 2.0)"), me.userId);
                    app.Do("wait 4");
                    Assert.Equal(StateID.QCHomeUIDemoShowPage, HouseModelController.instance.statid);
                    Assert.True((Camera().player.position - new Vector3(3, 0.9f, 2)).magnitude < 0.1f, Camera().player.position.ToString());
                }
            }
        }
    }
}
