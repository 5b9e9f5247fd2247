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

        /// <summary>A tap on the 3D view where this point of the house shows.</summary>
        static string TouchAt(Vector3 point)
        {
            Vector3 at = Camera().playerCamera.GetComponent<UnityEngine.Camera>().WorldToScreenPoint(point);
            return FormattableString.Invariant($"touch {at.x:0} {at.y:0}");
        }

        /// <summary>Logs in as a user whose home is House1, and waits for it to show.</summary>
        static ServerUser AtMyHome(AppSession app)
        {
            ServerUser me;
            lock (app.Server.Store) me = app.Server.Store.NewUser("13800000002", "86", "", "secret1");
            WithHome(app, me, "9001");
            app.Do("type LayerUI/QCLoginPage(Clone)/Center/UserInputText/UserNameInput 13800000002",
                   "type LayerUI/QCLoginPage(Clone)/Center/PasswordInputText/PassWordInput secret1",
                   "tap LayerUI/QCLoginPage(Clone)/Center/LoginBtn");
            app.WaitFor("户型下载成功");
            app.Do("wait 1");
            return me;
        }

        /// <summary>As AtMyHome, then a tap on the bedroom flies into it.</summary>
        static ServerUser InMyBedroom(AppSession app)
        {
            ServerUser me = AtMyHome(app);
            app.Do(TouchAt(new Vector3(8, 0, 2)), "wait 5");
            Assert.Equal(StateID.QCHomeUIMyHomePage_Indoor, HouseModelController.instance.statid);
            return me;
        }

        /// <summary>
        /// F3: a tap beside the house does nothing; a tap on the bedroom flies into it; look around,
        /// zoom, the more-menu and the three views; back to the overview.
        /// </summary>
        [Fact]
        public void F3_ATapOnARoomFliesIntoItAndTheViewsSwitch()
        {
            const string My = UI + "QCHomeUIMyHomePage(Clone)/";
            using (var app = new AppSession())
            {
                AtMyHome(app);
                // Two fingers spreading by 1000 px bring the overview's camera 5 units nearer, 200 px a unit.
                float height = Camera().cameraTf.localPosition.y;
                app.Do("pinch 1000", "wait 2");
                Assert.InRange(Camera().cameraTf.localPosition.y - height, -5.1f, -4.8f);
                app.Do(TouchAt(new Vector3(12, 0, 2)), "wait 3");
                Assert.Equal(StateID.QCHomeUINavigationPage, HouseModelController.instance.statid);
                app.Do(TouchAt(new Vector3(8, 0, 2)), "wait 5");
                Assert.Equal(StateID.QCHomeUIMyHomePage_Indoor, HouseModelController.instance.statid);
                Assert.Equal(new Vector3(8, 0.9f, 2), Camera().player.position);
                app.Do("rotate 200 0", "pinch 200", "tap " + My + "MyHome/Button_More", "tap " + My + "MyHome/MoreWidget/Button_Close");
                Assert.NotEqual(-45f, Camera().player.rotation.eulerAngles.y - 360f);
                Assert.True(Camera().playerCamera.GetComponent<UnityEngine.Camera>().fieldOfView < 60f);
                app.Do("tap " + My + "Group/OverLooking", "wait 5");
                Assert.Equal(StateID.QCHomeUIMyHomePage_Overlooking, HouseModelController.instance.statid);
                app.Do("tap " + My + "Group/AerialView", "wait 5");
                Assert.Equal(StateID.QCHomeUIMyHomePage_AerialView, HouseModelController.instance.statid);
                app.Do("tap " + My + "Group/Back", "wait 5");
                Assert.Equal(StateID.QCHomeUINavigationPage, HouseModelController.instance.statid);
                Assert.True(Shown(UI + "QCHomeUINavigationPage(Clone)"));
                Assert.True(app.Exceptions.Count == 0, string.Join("\n", app.Exceptions));
            }
        }

        /// <summary>
        /// F4: Find → Riverside Garden → its 1-room type → 4D: its aerial view, a tap into its
        /// bedroom; Back there only goes up to the aerial view, Back again to the overview with
        /// the sample house.
        /// </summary>
        [Fact]
        public void F4_AnotherHouseOpensIn4DAndBackReturnsToTheOverview()
        {
            const string Look = UI + "QCHomeUILook4DPage(Clone)/Group/";
            using (var app = new AppSession())
            {
                app.LoginAsNewUser();
                HouseJobTests.OpenFirstHouseType(app);
                app.Do("tap LayerUI/CommunityInfoPage(Clone)/Center/CommunityInfo/HouseImage/FourDBtn");
                app.WaitFor("户型下载成功");
                app.Do("wait 5");
                Assert.Equal(StateID.QCHomeUILook4DPage_AerialView, HouseModelController.instance.statid);
                Assert.True(Shown(Look + "Indoor"));
                app.Do(TouchAt(new Vector3(8, 0, 2)), "wait 5");
                Assert.Equal(StateID.QCHomeUILook4DPage_Indoor, HouseModelController.instance.statid);
                app.Do("tap " + Look + "Back", "wait 5");
                Assert.Equal(StateID.QCHomeUILook4DPage_AerialView, HouseModelController.instance.statid);
                app.Do("tap " + Look + "Back", "wait 5");
                Assert.Equal(StateID.QCHomeUINavigationPage, HouseModelController.instance.statid);
                Assert.True(Shown(UI + "QCHomeUINavigationPage(Clone)/CreateMyHome"));
                Assert.True(Shown("Layernagation/NagationPage(Clone)/Down/MyHome"));
                Assert.True(app.Exceptions.Count == 0, string.Join("\n", app.Exceptions));
            }
        }

        /// <summary>Drags the measuring marker (a finger lags the first step) until it is over this screen point.</summary>
        static void DragMarker(AppSession app, string marker, Vector3 to)
        {
            for (int i = 0; i < 4; i++)
            {
                Vector3 by = to - Node(marker).position;
                app.Do(FormattableString.Invariant($"drag {marker} {by.x:0.#} {by.y:0.#}"));
            }
        }

        /// <summary>
        /// F5: in the bedroom, zoomed out to see its far wall whole, the scale button; the marker
        /// fixes a start at the wall's left end, then an end at its middle, which the measuring
        /// back button takes back; the end fixed at the wall's right end, the tape shows the
        /// wall's inner length, 3.8 m (4 m between the side walls' centres, each 0.2 m thick), in
        /// millimetres. Back clears the tape.
        /// </summary>
        [Fact]
        public void F5_TheTapeMeasuresABedroomWallEndToEnd()
        {
            const string Group = UI + "QCHomeUIMyHomePage(Clone)/Group/";
            const string Marker = UI + "QCHomeUIMyHomePage(Clone)/MeasurementManager/StartPoint(Clone)";
            using (var app = new AppSession())
            {
                InMyBedroom(app);
                app.Do("pinch -1000", "tap " + Group + "ScaleBtn", "wait 0.5");
                var cam = Camera().playerCamera.GetComponent<UnityEngine.Camera>();
                Func<float, Vector3> onFarWall = x => cam.WorldToScreenPoint(new Vector3(x, 1.2f, 3.9f));
                DragMarker(app, Marker, onFarWall(6.1f));
                app.Do("tap " + Marker + "/Marker/RedOKBtn");
                DragMarker(app, Marker, onFarWall(8f));
                app.Do("tap " + Marker + "/Marker/RedOKBtn", "tap " + Group + "BackBtn");
                DragMarker(app, Marker, onFarWall(9.9f));
                app.Do("tap " + Marker + "/Marker/RedOKBtn", "wait 0.5");
                Transform tape = GameObject.Find("MeasurementTape(Clone)").transform;
                Assert.True(tape.gameObject.activeSelf);
                Assert.InRange(int.Parse(tape.Find("Label").GetComponent<TMPro.TextMeshProUGUI>().text), 3795, 3800);
                app.Do("tap " + Group + "Back", "wait 0.5");
                Assert.False(tape.gameObject.activeSelf);
                Assert.Equal(StateID.QCHomeUIMyHomePage_Indoor, HouseModelController.instance.statid);
                Assert.True(app.Exceptions.Count == 0, string.Join("\n", app.Exceptions));
            }
        }

        const string ShareAndDemo = UI + "QCHomeUIShareAndDemoPage(Clone)/";

        /// <summary>
        /// F6: from the bedroom, a screenshot shared with a friend: a first send is cancelled, the
        /// second, exclusive for 5 days with a message, lands in the friend's inbox,
        /// where the friend, logged in on the phone, sees it under the 琦友 tab with no error toast.
        /// </summary>
        [Fact]
        public void F6_AViewpointIsSharedWithAFriend()
        {
            const string Pop = "LayerPopup/SharePopPage(Clone)/BackGround/";
            const string Friend = "LayerUI/ShareToSelectFriendPage(Clone)/CenterContect/QfList/Scroll View/Container/QiFriend";
            using (var app = new AppSession())
            {
                ServerUser me = InMyBedroom(app);
                ServerUser friend = FriendOf(app, me, "13800000009");
                app.Do("tap " + UI + "QCHomeUIMyHomePage(Clone)/Group/SharingPresentation", "tap " + ShareAndDemo + "Group/ScreenshotSharing");
                app.WaitFor("NickName: " + friend.nickName);
                // The share switch flipped once in the cancelled popup starts over as shared.
                app.Do("tap " + Friend, "tap " + Pop + "Center/Share", "tap " + Pop + "Down/Cancle", "wait 0.5", "tap " + Friend,
                       "tap " + Pop + "Center/Share", "select " + Pop + "Validity/Time 2",
                       "type " + Pop + "Input/InputField look at this room", "tap " + Pop + "Down/Send");
                app.Do("wait 2");
                lock (app.Server.Store)
                {
                    ShareRecord sent = app.Server.Store.shareRecords.Single(r => r.receiverId == friend.userId);
                    ShareData view = app.Server.Store.shareData.Single(d => d.id == sent.planIds.Single());
                    Assert.Equal((me.userId, 1, 5, "look at this room"), (sent.senderId, sent.type, sent.periodDays, sent.chatContent));
                    Assert.Equal((1, 1, "9001"), (view.roomType, view.status, view.homeHouseId));
                    Assert.StartsWith("(8.0, 0.9, 2.0)_", view.extendData);
                    app.Server.Store.sessions.Clear();
                }
                app.Restart();
                app.WaitFor("LayerUI/QCLoginPage(Clone)");
                app.Do("type LayerUI/QCLoginPage(Clone)/Center/UserInputText/UserNameInput 13800000009",
                       "type LayerUI/QCLoginPage(Clone)/Center/PasswordInputText/PassWordInput secret1",
                       "tap LayerUI/QCLoginPage(Clone)/Center/LoginBtn");
                app.WaitFor("Layernagation/NagationPage(Clone)");
                app.Do("tap Layernagation/NagationPage(Clone)/Down/Message", "tap LayerUI/MainMessagePage(Clone)/MyTab/QFriend");
                Assert.DoesNotContain("数据解析失败", app.WaitFor(me.nickName));
                Assert.True(app.Exceptions.Count == 0, string.Join("\n", app.Exceptions));
            }
        }

        /// <summary>
        /// F7: from the bedroom (the share menu first closed again), a screenshot saved with a
        /// title shows under My → My QC4D as the bedroom, and its title finds it there.
        /// </summary>
        [Fact]
        public void F7_AViewpointSavedWithATitleShowsInMyQC4D()
        {
            using (var app = new AppSession())
            {
                InMyBedroom(app);
                app.Do("tap " + UI + "QCHomeUIMyHomePage(Clone)/Group/SharingPresentation", "tap " + ShareAndDemo + "BackNull",
                       "tap " + UI + "QCHomeUIMyHomePage(Clone)/Group/SharingPresentation", "tap " + ShareAndDemo + "Group/Screenshot");
                app.WaitFor("LayerPopup/SavePanelPage(Clone)");
                app.Do("type LayerPopup/SavePanelPage(Clone)/SavePanelImage/InputField Morning light", "tap LayerPopup/SavePanelPage(Clone)/SavePanelImage/Save");
                app.WaitFor("已保存到我的琦创4D中");
                app.Do("wait 2", "tap " + ShareAndDemo + "Group/Back", "tap " + UI + "QCHomeUIMyHomePage(Clone)/Group/Back", "wait 5",
                       "tap Layernagation/NagationPage(Clone)/Down/My", "tap LayerUI/MyPage(Clone)/Center/MyQC4DBtn");
                app.WaitFor("Title: 我家|卧室");
                app.Do("type LayerUI/QFourDPage(Clone)/Search/InputField Morning light", "tap LayerUI/QFourDPage(Clone)/Search/Button");
                app.WaitFor("Title: 我家|卧室");
                lock (app.Server.Store)
                {
                    ShareData saved = app.Server.Store.shareData.Single();
                    Assert.Equal(("Morning light", 1, 0), (saved.title, saved.roomType, saved.status));
                }
                Assert.True(app.Exceptions.Count == 0, string.Join("\n", app.Exceptions));
            }
        }

        /// <summary>
        /// F8 (the scene's Main.IsTest set): from the bedroom, a live demo for a friend; a first
        /// call is cancelled while dialing, the second is accepted on the friend's phone, which is
        /// sent the house and then each new pose of this camera. A third, to the friend running the
        /// app, is hung up: the friend's app is back on the overview with the bottom bar.
        /// </summary>
        [Fact]
        public void F8_ALiveDemoSendsMyHouseAndCameraToTheFriend()
        {
            const string Friend = "LayerUI/DemoToSelectFriendPage(Clone)/CenterContect/QfList/Scroll View/Container/QiFriend";
            Environment.SetEnvironmentVariable("FENVALIX_IS_TEST", "true");
            try
            {
                using (var app = new AppSession())
                {
                    ServerUser me = InMyBedroom(app);
                    ServerUser friend = FriendOf(app, me, "13800000009");
                    Action call = () =>
                    {
                        app.Do("tap " + UI + "QCHomeUIMyHomePage(Clone)/Group/SharingPresentation", "tap " + ShareAndDemo + "Group/Presentation");
                        app.WaitFor("NickName: " + friend.nickName);
                        app.Do("tap " + Friend, "tap LayerPopup/DemoSharePage(Clone)/Content/Demo");
                        app.WaitFor("正在等待对方接受演示");
                        app.Do("wait 1");
                    };
                    call();
                    lock (app.Server.Store) Assert.True(app.Server.Store.liveInvites.ContainsKey(friend.userId));
                    app.Do("tap " + UI + "QCHomeUIDialingPage(Clone)/Group/Cancel");
                    app.WaitFor("你已经停止了邀请");
                    app.Do("wait 1");
                    lock (app.Server.Store) Assert.False(app.Server.Store.liveInvites.ContainsKey(friend.userId));

                    call();
                    using (var invitee = new OtherPhone(app, friend))
                    {
                        invitee.Send(200, "agree", me.userId);
                        Assert.Contains("9001+(8.0, 0.9, 2.0)_", invitee.WaitFor(app, 112, "9001+"));
                        invitee.Send(101, "StartDome", me.userId);
                        app.Do("wait 1");
                        Assert.Equal(StateID.QCHomeUIControllerPage, HouseModelController.instance.statid);
                        app.Do("rotate 300 0", "wait 0.5");
                        string pose = Camera().housePosData(Camera().player.position, Camera().player.rotation, Camera().cameraRootTf.rotation, Camera().cameraTf.position, Camera().cameraTf.rotation, Camera().playerCamera.GetComponent<UnityEngine.Camera>().projectionMatrix, false);
                        invitee.WaitFor(app, 110, Camera().player.rotation.ToString());
                        // Back in the middle of the turn, with the camera pitched: the view carries on from where the
                        // turn stopped.
                        app.Do("rotate 0 150", "tap " + UI + "QCHomeUIControllerPage(Clone)/Group/Rotate", "wait 1");
                        Vector3 turned = Camera().cameraTf.rotation.eulerAngles;
                        app.Do("tap " + UI + "QCHomeUIControllerPage(Clone)/Group/Back", "wait 0.5");
                        Assert.InRange(Mathf.DeltaAngle(turned.x, Camera().cameraTf.rotation.eulerAngles.x), -1f, 1f);
                        Assert.InRange(Mathf.DeltaAngle(turned.y, Camera().cameraTf.rotation.eulerAngles.y), -10f, 10f);
                    }
                    app.Do("tap " + UI + "QCHomeUIControllerPage(Clone)/Group/Cancel");
                    app.WaitFor("演示已挂断");

                    using (var phone = new SecondPhone(app))
                    {
                        const string L = "LayerUI/QCLoginPage(Clone)/Center/";
                        phone.Do("tap LayerUI/StartGuidePage(Clone)/Jump", "wait 1", "type " + L + "UserInputText/UserNameInput " + friend.mobile,
                                 "type " + L + "PasswordInputText/PassWordInput secret1", "tap " + L + "LoginBtn");
                        phone.WaitFor(app, "Layernagation/NagationPage(Clone)");
                        call();
                        phone.WaitFor(app, me.nickName + "邀请您演示");
                        phone.Do("tap " + UI + "QCHomeUIWaitingPage(Clone)/Waiting/Confirm");
                        phone.WaitFor(app, "QCHomeUIDemoShowPage(Clone)/Group/Player/Info/friendState: 演示进行中");
                        app.WaitFor("QCHomeUIControllerPage(Clone)/Group/Player/Info/friendState: 演示进行中");
                        app.Do("wait 3", "tap " + UI + "QCHomeUIControllerPage(Clone)/Group/Cancel");
                        Assert.DoesNotContain("QCHomeUIDemoShowPage", phone.WaitFor(app, "Layernagation/NagationPage(Clone)"));
                        Assert.Empty(phone.Exceptions);
                    }
                    Assert.True(app.Exceptions.Count == 0, string.Join("\n", app.Exceptions));
                }
            }
            finally { Environment.SetEnvironmentVariable("FENVALIX_IS_TEST", null); }
        }

        /// <summary>
        /// The other phone of a live demo: a user's connection to the backend's /ws, keeping every
        /// message it receives.
        /// </summary>
        sealed class OtherPhone : IDisposable
        {
            readonly System.Net.WebSockets.ClientWebSocket socket = new System.Net.WebSockets.ClientWebSocket();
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
        /// A second phone running the app: the Player as a process of its own on this backend, with
        /// its own data folder, keeping every line it prints.
        /// </summary>
        sealed class SecondPhone : IDisposable
        {
            readonly string data = System.IO.Directory.CreateTempSubdirectory("fenvalix-").FullName;
            readonly System.Diagnostics.Process process;
            readonly System.Collections.Generic.List<string> lines = new System.Collections.Generic.List<string>();

            public SecondPhone(AppSession app)
            {
                var start = new System.Diagnostics.ProcessStartInfo("dotnet", "\"" + System.IO.Path.Combine(AppContext.BaseDirectory, "FENVALIX.Player.dll") + "\"")
                {
                    RedirectStandardInput = true, RedirectStandardOutput = true, UseShellExecute = false, StandardOutputEncoding = Encoding.UTF8,
                };
                start.Environment["FENVALIX_SERVER"] = app.Server.BaseUrl;
                start.Environment["FENVALIX_DATA"] = data;
                process = System.Diagnostics.Process.Start(start);
                process.OutputDataReceived += (sender, e) => { if (e.Data != null) lock (lines) lines.Add(e.Data); };
                process.BeginOutputReadLine();
            }

            public string[] Exceptions { get { lock (lines) return lines.Where(l => l.StartsWith("[Exception]")).ToArray(); } }

            public void Do(params string[] commands) { foreach (string c in commands) process.StandardInput.WriteLine(c); }

            /// <summary>Runs this app's frames until the phone's screen shows the text; returns that screen.</summary>
            public string WaitFor(AppSession app, string text)
            {
                string screen = "";
                for (int i = 0; i < 40; i++)
                {
                    int from;
                    lock (lines) from = lines.Count;
                    // The Player answers an unknown command with a line of its own, after the screen.
                    Do("screen", "end");
                    for (int end = -1, j = 0; end < 0 && j < 100; j++)
                    {
                        app.Do("wait 0.1");
                        lock (lines) if ((end = lines.FindIndex(from, l => l == "unknown command: end")) >= 0) screen = string.Join("\n", lines.GetRange(from, end - from));
                    }
                    if (screen.Contains(text)) return screen;
                    app.Do("wait 0.5");
                }
                Assert.Fail("never shown on the second phone: " + text + "\n" + screen);
                return null;
            }

            public void Dispose()
            {
                Do("quit");
                if (!process.WaitForExit(10000)) process.Kill();
                System.IO.Directory.Delete(data, true);
            }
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
                    app.Do("wait 0.5", "tap " + Waiting + "Cancel");
                    inviter.WaitFor(app, 200, "dis");
                    app.WaitFor("对方已终止观看");

                    inviter.Send(100, "100", me.userId);
                    app.WaitFor(friend.nickName + "邀请您演示");
                    app.Do("wait 0.5", "tap " + Waiting + "Confirm");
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
                Assert.True(app.Exceptions.Count == 0, string.Join("\n", app.Exceptions));
            }
        }
    }
}
