/*
 * Runs the app's networking against an HttpListener on a free loopback port. The constructor
 * starts Serve, gives the session the listener's base URL, and fires the app's registration
 * commands through the facade. Serve records each request as a Seen and answers with whatever the
 * reply function returns for it. Each test therefore sets reply, triggers a request, waits with
 * RunUntil until app state shows the reply was handled, and then inspects the recorded requests.
 * Dispose stops the listener and calls NewProcess again without a server URL.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using RALNOZA.Core.Main;
using UnityEngine;
using Xunit;

namespace FENVALIX.Tests.Net
{
    /// <summary>
    /// A QCNetRequest queued on QCNetManager goes, with the NetConfigCommand headers, to a local
    /// HTTP listener (reached through the app's own server table and FENVALIX_SERVER), and the
    /// reply reaches the Analysis command registered for its route.
    /// </summary>
    public class NetManagerTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so each test gets its own listener and port.
        /// </summary>
        private readonly HttpListener listener = new HttpListener();
        /// <summary>
        /// A concurrent queue because Serve adds to it from a task while the test thread reads it.
        /// </summary>
        private readonly ConcurrentQueue<Seen> seen = new ConcurrentQueue<Seen>();
        /// <summary>
        /// Serve invokes this for every request, so a test must set it before triggering any
        /// request; invoking a null delegate throws.
        /// </summary>
        private Func<Seen, string> reply;

        /// <summary>Catches the upload result the app's pages listen for.</summary>
        private class UploadListener : Mediator
        {
            /// <summary>
            /// Stays null until upload_finished_event arrives, which is what the upload test waits
            /// for. The as-cast also leaves it null if the body is of another type.
            /// </summary>
            public List<UploadResponseVO> result;
            public UploadListener() : base("NetTestUploadListener") { }
            public override IList<string> ListNotificationInterests() { return new List<string> { "upload_finished_event" }; }
            public override void HandleNotification(INotification notification) { result = notification.Body as List<UploadResponseVO>; }
        }

        private class Seen
        {
            public string Method;
            public string Path;
            public string Query;
            public string Body;
            public WebHeaderCollection Headers;
        }

        public NetManagerTests()
        {
            int port = FreePort();
            // HttpListener prefixes must end in a slash; the URL given to the session a few lines
            // below omits it.
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            Task.Run(Serve);

            FENVALIX.Tests.Jobs.AppSession.NewProcess("http://127.0.0.1:" + port);
            QCFacade facade = QCFacade.Instance();
            facade.RegisterProxy(new AppProxy(AppProxy.NAME));
            // The app's own start-up steps: route parsers, error handler, servers and net hooks.
            facade.RegisterCommand("net_test_register_analysis", typeof(RegisterAnalysisCommand));
            facade.SendNotification("net_test_register_analysis");
            facade.RegisterCommand("net_test_register", typeof(RegisterCommand));
            facade.SendNotification("net_test_register");
            facade.RegisterCommand("net_test_net_config", typeof(NetConfigCommand));
            facade.SendNotification("net_test_net_config");
            // The friend list test relies on ZH_CN when it expects an x-locale header of zh-CN.
            QCConfig.currentEnvironment = QCDefaults.ENVIRONMENT_TYPE.PRODUCTION;
            QCConfig.language = QCDefaults.Language.ZH_CN;
        }

        public void Dispose()
        {
            // Stopping the listener makes the pending GetContextAsync throw, and Serve then
            // returns.
            listener.Stop();
            FENVALIX.Tests.Jobs.AppSession.NewProcess();
        }

        /// <summary>
        /// Runs frames until the condition holds, giving the HTTP threads real time (at most 10 s).
        /// </summary>
        private static bool RunUntil(Func<bool> cond)
        {
            // Uses a wall-clock deadline, sleeping 5 ms between ticks so the HTTP threads get time
            // to run.
            DateTime end = DateTime.UtcNow.AddSeconds(10);
            while (DateTime.UtcNow < end)
            {
                if (cond()) return true;
                StandIn.Tick();
                System.Threading.Thread.Sleep(5);
            }
            return cond();
        }

        private static int FreePort()
        {
            // Port 0 lets the OS choose a free port. After Stop nothing listens there, so the
            // socket test gets an address that cannot be reached.
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        private async Task Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = await listener.GetContextAsync(); }
                catch (Exception) { return; }
                Seen s = new Seen
                {
                    Method = ctx.Request.HttpMethod,
                    Path = ctx.Request.Url.AbsolutePath,
                    Query = ctx.Request.Url.Query,
                    Body = new StreamReader(ctx.Request.InputStream).ReadToEnd(),
                    Headers = (WebHeaderCollection)ctx.Request.Headers,
                };
                // The request is queued before the response is written, so once the app has
                // handled the reply, the request is already recorded.
                seen.Enqueue(s);
                byte[] bytes = Encoding.UTF8.GetBytes(reply(s));
                ctx.Response.ContentType = "application/json";
                ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                ctx.Response.Close();
            }
        }

        [Fact]
        public void FriendListRequestFetchesAnAuthCodeFirstThenReachesItsAnalysisCommand()
        {
            reply = s => s.Path == "/user/auth/v1/code/get"
                ? "{\"code\":0,\"msg\":\"ok\",\"data\":{\"authCode\":\"0123456789abcdef0123456789abcdef\"}}"
                : "{\"code\":0,\"msg\":\"ok\",\"data\":{\"records\":[{\"buddyUserId\":\"313721786082811904\",\"buddyAppId\":6,\"isCome\":0,"
                  + "\"buddyNickName\":\"Alice\",\"buddyNote\":\"\",\"buddyAvatar\":\"\",\"id\":\"7\",\"imToken\":\"t\",\"buddyUid\":\"100001\"}]}}";
            AppProxy.instance.authorization = "-2";
            // Cleared so the wait below passes only after the list reply has been parsed into a
            // new value.
            AppProxy.instance.backQiFriends = null;

            // Expects two requests: the auth code request first, then the list request carrying
            // the code from the first reply.
            AppProxy.instance.Send_Qifriends();

            Assert.True(RunUntil(() => AppProxy.instance.backQiFriends != null));
            Seen[] requests = seen.ToArray();
            Assert.Equal(2, requests.Length);
            // RequestBefore put the auth request in front; it carries no x-authorization.
            Assert.Equal("POST", requests[0].Method);
            Assert.Equal("/user/auth/v1/code/get", requests[0].Path);
            Assert.Null(requests[0].Headers["x-authorization"]);
            Assert.Contains("appId=6", requests[0].Body);
            // AnalysisGetAuthorizationCommand stored the code, and SetHead sent it with the list request.
            Assert.Equal("GET", requests[1].Method);
            Assert.Equal("/user/buddy/v1/list", requests[1].Path);
            Assert.Equal("0123456789abcdef0123456789abcdef", requests[1].Headers["x-authorization"]);
            Assert.Equal("zh-CN", requests[1].Headers["x-locale"]);
            Assert.NotNull(requests[1].Headers["X-Forwarded-For"]);
            // AnalysisQiFriendsCommand turned the reply into the app's friend list.
            Assert.Single(AppProxy.instance.backQiFriends.qifriendlist);
            Assert.Equal("Alice", AppProxy.instance.backQiFriends.qifriendlist[0].nickName);
            Assert.Equal("100001", AppProxy.instance.backQiFriends.qifriendlist[0].id);
        }

        [Fact]
        public void FailedCodeCheckGoesThroughErrorCommandAndResetsTheAuthCode()
        {
            // Every request gets code -9, whatever its path.
            reply = s => "{\"code\":-9,\"msg\":\"token expired\",\"data\":null}";
            AppProxy.instance.authorization = "fedcba9876543210fedcba9876543210";

            AppProxy.instance.Send_CheckAuthCode();

            // The reset of authorization to "-2" is the sign here that the error path ran.
            Assert.True(RunUntil(() => AppProxy.instance.authorization == "-2"));
            Seen request = Assert.Single(seen.ToArray());
            // SetGetData added the held code to the check request's query.
            Assert.Equal("/user/check/v1/code/check", request.Path);
            // The held code is sent twice, once in the query and once in the x-authorization
            // header.
            Assert.Equal("?authCode=fedcba9876543210fedcba9876543210", request.Query);
            Assert.Equal("fedcba9876543210fedcba9876543210", request.Headers["x-authorization"]);
        }

        [Fact]
        public void AvatarUploadGoesAsMultipartToTheUploadServerAndComesBackAsUploadFinished()
        {
            reply = s => "{\"code\":0,\"msg\":\"ok\",\"data\":[{\"moduleName\":\"portrait\",\"size\":3,\"type\":\"image/png\","
                + "\"visitUrl\":\"http://127.0.0.1/static/resource/portrait/20260101/1.png\"}]}";
            AppProxy.instance.authorization = "fedcba9876543210fedcba9876543210";
            UploadListener listener = new UploadListener();
            // Registered on the shared facade so the upload_finished_event notification reaches
            // listener.result.
            QCFacade.Instance().RegisterMediator(listener);

            UploadManager.instance.Add(new UploadVO(EResourcesModuleNameType.Portrait, "avatar", string.Empty, new byte[] { 1, 2, 3 }));

            Assert.True(RunUntil(() => listener.result != null));
            QCFacade.Instance().RemoveMediator(listener.MediatorName);
            Seen request = Assert.Single(seen.ToArray());
            Assert.Equal("/resource/common/v1/static/file/upload", request.Path);
            Assert.StartsWith("multipart/form-data", request.Headers["Content-Type"]);
            // Matches the moduleName part header, then any further header lines, then the blank
            // line, then the value portrait on its own line.
            Assert.Matches("name=\"?moduleName\"?\\r\\n(.+\\r\\n)*\\r\\nportrait\\r\\n", request.Body);
            Assert.Matches("filename=\"?avatar.png\"?", request.Body);
            // Only the text after "resource" is compared. For the reply's URL ending in
            // /static/resource/portrait/20260101/1.png this gives /portrait/20260101/1.png, so the
            // host in visitUrl does not matter.
            Assert.Equal("/portrait/20260101/1.png", listener.result[0].visitUrl.Substring(listener.result[0].visitUrl.IndexOf("resource") + "resource".Length));
        }

        // WEBSocket: a send while the socket server can't be reached reports the loss, tries one new connection and
        // returns.
        [Fact]
        public void ASocketSendWithTheServerDownReturns()
        {
            // FreePort returns a port that nothing listens on once it is freed, so every
            // connection attempt fails.
            QCSocketConfig.uri = "ws://127.0.0.1:" + FreePort() + "/ws";
            try
            {
                int lost = 0;
                WEBSocket.Instance.loseConnectedDelegate = message => lost++;
                // Runs the send on a task with a 20 s limit, so a send that blocks fails the test
                // instead of hanging it.
                Assert.True(Task.Run(() => WEBSocket.Instance.Send(null)).Wait(TimeSpan.FromSeconds(20)));
                // The lost-connection delegate must fire exactly once for this one send.
                Assert.Equal(1, lost);
            }
            finally { QCSocketConfig.uri = null; }
        }
    }
}
