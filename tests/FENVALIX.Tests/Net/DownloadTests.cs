/*
 * Checks the app's download paths end to end: each test starts a LocalServer on a free loopback
 * port, points a downloader at its URL, then pumps StandIn.Tick until the callbacks arrive or ten
 * seconds pass. LocalServer accepts connections on a background thread and answers each one on the
 * thread pool, so requests can overlap. Its counters record how many requests arrived and how many
 * ran at once. The assertions compare the callback results with those counters.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using FENVALIX.Common;
using FENVALIX.Tests.Jobs;
using UnityEngine;
using UnityEngine.Networking;
using Xunit;

namespace FENVALIX.Tests.Net
{
    // The app's downloaders over UnityWebRequest, against a web server on 127.0.0.1.
    public class DownloadTests
    {
        // Answers each request with the given status and body; counts the requests.
        sealed class LocalServer : IDisposable
        {
            /// <summary>
            /// The listener also serves as the lock object for MostInFlight.
            /// </summary>
            readonly HttpListener listener = new HttpListener();
            /// <summary>
            /// Requests counts every answered request, and InFlight counts requests still inside
            /// their delay. MostInFlight is the peak of InFlight, so a value of 1 means no two
            /// requests ever overlapped.
            /// </summary>
            public int Requests, InFlight, MostInFlight;

            public LocalServer(int status, string answer)
            {
                // Binding to port 0 lets the OS pick a free port, which is released at once so
                // HttpListener can claim it.
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                int port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
                Url = "http://127.0.0.1:" + port + "/";
                listener.Prefixes.Add(Url);
                listener.Start();
                // The accept loop runs on its own background thread so the constructor can return.
                // GetContext throws once Dispose closes the listener, and that ends the loop.
                new Thread(() =>
                {
                    while (listener.IsListening)
                    {
                        HttpListenerContext ctx;
                        try { ctx = listener.GetContext(); } catch { return; }
                        // Each request goes to the thread pool so a slow answer does not block
                        // accepting the next one; this is what lets InFlight exceed 1.
                        ThreadPool.QueueUserWorkItem(_ => Answer(ctx, status, answer));
                    }
                }) { IsBackground = true }.Start();
            }

            // A path with "missing" in it answers 404; one with "slow" in it takes six seconds.
            void Answer(HttpListenerContext ctx, int status, string answer)
            {
                int now = Interlocked.Increment(ref InFlight);
                // Interlocked keeps the count exact, but taking the Math.Max of MostInFlight is a
                // read then a write, so it needs the lock.
                lock (listener) MostInFlight = Math.Max(MostInFlight, now);
                Interlocked.Increment(ref Requests);
                // The 50 ms hold keeps each request in flight long enough for any overlap to show;
                // slow paths hold for 6000 ms.
                Thread.Sleep(ctx.Request.Url.AbsolutePath.Contains("slow") ? 6000 : 50);
                byte[] b = Encoding.UTF8.GetBytes(answer);
                ctx.Response.StatusCode = ctx.Request.Url.AbsolutePath.Contains("missing") ? 404 : status;
                // InFlight drops before the body is written, so it measures only the delay.
                Interlocked.Decrement(ref InFlight);
                // A client that gave up has closed the connection.
                try { ctx.Response.OutputStream.Write(b, 0, b.Length); ctx.Response.Close(); } catch (HttpListenerException) { }
            }

            public string Url { get; private set; }

            public void Dispose() { listener.Close(); }
        }

        /// <summary>
        /// Polls cond about every 2 ms for up to ten seconds, ticking StandIn between checks. A
        /// final check after the deadline still counts a condition met during the last tick.
        /// </summary>
        static bool Pump(Func<bool> cond)
        {
            var sw = Stopwatch.StartNew();
            while (sw.Elapsed < TimeSpan.FromSeconds(10))
            {
                if (cond()) return true;
                StandIn.Tick();
                Thread.Sleep(2);
            }
            return cond();
        }

        [Fact]
        public void ConcurrentDownloadsOfOneUrlShareOneRequestAndLaterOnesComeFromTheCache()
        {
            AppSession.NewProcess();
            using (var server = new LocalServer(200, "house json"))
            {
                // A new query string on each run gives a URL that no earlier run can have cached.
                string url = server.Url + "house.json?v=" + Guid.NewGuid().ToString("N");
                var got = new List<string>();
                QJDownloader.LoadRawAsset<string>(url, t => got.Add(t));
                QJDownloader.LoadRawAsset<string>(url, t => got.Add(t));
                // Both calls are made before any tick runs, so both are pending when the single
                // reply arrives.
                Assert.True(Pump(() => got.Count == 2));
                // This call is not pumped, so its callback must run at once from the cache; the
                // server count then stays at 1.
                QJDownloader.LoadRawAsset<string>(url, t => got.Add(t));
                Assert.Equal(new[] { "house json", "house json", "house json" }, got);
                Assert.Equal(1, server.Requests);
            }
        }

        [Fact]
        public void QueuedImagesDownloadOneAtATimeAndAFailedOneDoesNotStopTheQueue()
        {
            AppSession.NewProcess();
            using (var server = new LocalServer(200, "image bytes"))
            {
                var results = new List<string>();
                foreach (string name in new[] { "a.png", "missing.png", "b.png" })
                {
                    // Records the success flag and the path relative to the server, for example
                    // "False:missing.png".
                    var data = new ImageDownLoadData((ok, image) => results.Add(ok + ":" + image.Url.Substring(server.Url.Length)))
                    {
                        Url = server.Url + name,
                        FileName = Guid.NewGuid().ToString("N") + ".png",
                        ModelName = "test",
                    };
                    ImageDownloadManager.Instance.AddDownLoad(data);
                }
                Assert.True(Pump(() => results.Count == 3));
                Assert.Equal(new[] { "True:a.png", "False:missing.png", "True:b.png" }, results);
                // A peak of 1 shows that the three queued downloads never overlapped at the
                // server, even though it could serve them in parallel.
                Assert.Equal(1, server.MostInFlight);
            }
        }

        [Fact]
        public void ALoaderDownloadThatTakesSixSecondsArrives()
        {
            AppSession.NewProcess();
            using (var server = new LocalServer(200, "bundle"))
            {
                var loader = new LoaderCore();
                QCLoaderRequest done = null;
                // The server holds slow.json for 6000 ms and Pump waits up to 10 s, so the loader
                // has to wait more than six seconds for a reply.
                loader.Add(new QCLoaderRequest(server.Url + "slow.json", QCResourceType.AssetType.JSON, r => done = r));
                loader.Load();
                Assert.True(Pump(() => done != null));
                Assert.Equal("bundle", done.text);
            }
        }
    }
}
