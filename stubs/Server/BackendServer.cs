// Stand-in for the app's backend server (see README): every route of the client, in memory, on
// 127.0.0.1 over System.Net.HttpListener. Replies are {code, msg, data}; code 0 is success.
// Codes sent by SMS or e-mail go to standard output and to the loopback-only GET /_outbox.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace FENVALIX.Server
{
    /// <summary>A refused request: the reply carries this code and message.</summary>
    public class ApiError : Exception
    {
        public readonly int Code;
        public ApiError(int code, string msg) : base(msg) { Code = code; }
    }

    /// <summary>One request: its fields (query and body), session, user and uploaded files.</summary>
    public class Req
    {
        public string Api;
        public Dictionary<string, string> F = new Dictionary<string, string>();
        public List<(string name, string fileName, string contentType, byte[] bytes)> Files = new List<(string, string, string, byte[])>();
        public string AuthCode;
        public Session S;
        public User U;

        public string this[string key] => F.TryGetValue(key, out string v) ? v : "";

        public int Int(string key, int def = 0)
        {
            return int.TryParse(this[key].Trim().Trim('"'), NumberStyles.Integer, CultureInfo.InvariantCulture, out int v) ? v : def;
        }

        public double Dbl(string key)
        {
            string s = this[key].Trim();
            if (double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out double v)) return v;
            return double.TryParse(s.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out v) ? v : 0;
        }
    }

    public partial class BackendServer : IDisposable
    {
        enum Auth { None, Session, Login }

        readonly Dictionary<string, (Auth auth, Func<Req, object> handler)> routes = new Dictionary<string, (Auth, Func<Req, object>)>();
        readonly HttpListener listener = new HttpListener();
        readonly string dataDir;
        public readonly Store Store;
        public int Port { get; private set; }
        public string BaseUrl => "http://127.0.0.1:" + Port;

        /// <summary>Starts the backend on 127.0.0.1:<paramref name="port"/> (0 picks a free port).</summary>
        public static BackendServer Start(int port, string dataDir = null)
        {
            if (port == 0)
            {
                TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }
            BackendServer server = new BackendServer(port, dataDir ?? Path.Combine(AppContext.BaseDirectory, "data"));
            server.listener.Start();
            Task.Run(server.Loop);
            return server;
        }

        BackendServer(int port, string dataDir)
        {
            Port = port;
            this.dataDir = dataDir;
            Store = new Store(dataDir);
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Prefixes.Add("http://localhost:" + port + "/");
            MapAccount();
            MapFriends();
            MapWallet();
            MapHouses();
            MapShares();
        }

        void Map(string api, Auth auth, Func<Req, object> handler) { routes[api] = (auth, handler); }

        public static ApiError Fail(int code, string msg) { return new ApiError(code, msg); }

        public void Stop() { if (listener.IsListening) listener.Stop(); listener.Close(); }
        public void Dispose() { Stop(); }

        async Task Loop()
        {
            while (listener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = await listener.GetContextAsync(); }
                catch (Exception) { return; }
                _ = Task.Run(() => Handle(ctx));
            }
        }

        void Handle(HttpListenerContext ctx)
        {
            try
            {
                string raw = ctx.Request.RawUrl ?? "/";
                int q = raw.IndexOf('?');
                string api = Uri.UnescapeDataString((q < 0 ? raw : raw.Substring(0, q)).TrimStart('/'));
                Req r = new Req { Api = api };
                if (q >= 0) ParseForm(raw.Substring(q + 1), r.F);
                ParseBody(ctx.Request, r);

                if (api.StartsWith("_"))
                {
                    if (!IPAddress.IsLoopback(ctx.Request.RemoteEndPoint.Address)) { WriteText(ctx, 403, "text/plain", "loopback only"); return; }
                    object result;
                    lock (Store) result = TestRoute(r);
                    WriteText(ctx, 200, "application/json", JsonConvert.SerializeObject(result));
                    return;
                }
                if (!routes.TryGetValue(api, out var route))
                {
                    if (ctx.Request.HttpMethod == "GET" && ServeStatic(ctx, api)) return;
                    if (ctx.Request.HttpMethod == "GET" && ServeBundle(ctx, api)) return;
                    WriteText(ctx, 404, "text/plain", "no route " + api);
                    return;
                }
                r.AuthCode = ctx.Request.Headers["x-authorization"];
                int code = 0;
                string msg = "ok";
                object data = null;
                lock (Store)
                {
                    try
                    {
                        if (route.auth != Auth.None)
                        {
                            if (r.AuthCode == null || !Store.sessions.TryGetValue(r.AuthCode, out r.S)) throw Fail(-2, "authorization code missing or unknown");
                            r.U = Store.UserById(r.S.userId);
                            if (route.auth == Auth.Login && r.U == null) throw Fail(101, "login required");
                        }
                        data = route.handler(r);
                    }
                    catch (ApiError e) { code = e.Code; msg = e.Message; data = null; }
                }
                if (api != "message/living/v1/wait/get" || code != 0)
                    Console.WriteLine(ctx.Request.HttpMethod + " /" + api + " -> " + code + (code == 0 ? "" : " " + msg));
                JObject reply = new JObject { ["code"] = code, ["msg"] = msg, ["data"] = data == null ? JValue.CreateNull() : JToken.FromObject(data) };
                WriteText(ctx, 200, "application/json", reply.ToString(Formatting.None));
            }
            catch (ObjectDisposedException) { }   // the listener already answered (e.g. 411) or stopped
            catch (Exception e)
            {
                Console.WriteLine("error: " + e);
                try { WriteText(ctx, 500, "text/plain", e.Message); } catch (Exception) { }
            }
        }

        static void WriteText(HttpListenerContext ctx, int status, string type, string text)
        {
            WriteBytes(ctx, status, type + "; charset=utf-8", Encoding.UTF8.GetBytes(text));
        }

        static void WriteBytes(HttpListenerContext ctx, int status, string type, byte[] bytes)
        {
            ctx.Response.StatusCode = status;
            ctx.Response.ContentType = type;
            ctx.Response.ContentLength64 = bytes.Length;
            ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
            ctx.Response.Close();
        }

        // ---- request fields: query string and body (urlencoded raw or encoded, multipart, JSON) ----

        /// <summary>
        /// Reads k=v pairs. The client may send them unencoded (a '+' in a number must stay a '+'),
        /// so '+' means a space only when the text looks form-encoded. An empty key is ignored and the
        /// text "null" (a null value) reads as empty.
        /// </summary>
        static void ParseForm(string text, Dictionary<string, string> f)
        {
            bool encoded = Regex.IsMatch(text, "^[A-Za-z0-9\\-._~%+=&*]*$");
            foreach (string pair in text.Split('&'))
            {
                int eq = pair.IndexOf('=');
                string k = eq < 0 ? pair : pair.Substring(0, eq);
                string v = eq < 0 ? "" : pair.Substring(eq + 1);
                if (encoded) { k = k.Replace('+', ' '); v = v.Replace('+', ' '); }
                k = Unescape(k);
                v = Unescape(v);
                if (k.Length == 0) continue;
                f[k] = v == "null" ? "" : v;
            }
        }

        static string Unescape(string s)
        {
            try { return Uri.UnescapeDataString(s); } catch (Exception) { return s; }
        }

        static void ParseBody(HttpListenerRequest req, Req r)
        {
            if (!req.HasEntityBody) return;
            byte[] body;
            using (MemoryStream ms = new MemoryStream()) { req.InputStream.CopyTo(ms); body = ms.ToArray(); }
            string type = (req.ContentType ?? "").ToLowerInvariant();
            if (type.StartsWith("multipart/form-data"))
            {
                Match m = Regex.Match(req.ContentType, "boundary=\"?([^\";]+)\"?", RegexOptions.IgnoreCase);
                if (m.Success) ParseMultipart(body, m.Groups[1].Value, r);
            }
            else if (type.StartsWith("application/json"))
            {
                JToken json = JToken.Parse(Encoding.UTF8.GetString(body));
                if (json is JObject o)
                    foreach (JProperty p in o.Properties())
                        r.F[p.Name] = p.Value.Type == JTokenType.Null ? "" : p.Value.Type == JTokenType.String ? (string)p.Value : p.Value.ToString(Formatting.None);
            }
            else ParseForm(Encoding.UTF8.GetString(body), r.F);
        }

        static void ParseMultipart(byte[] body, string boundary, Req r)
        {
            string s = Encoding.Latin1.GetString(body);   // one char per byte, so indexes match
            string delim = "--" + boundary;
            int pos = s.IndexOf(delim, StringComparison.Ordinal);
            while (pos >= 0)
            {
                pos += delim.Length;
                if (string.CompareOrdinal(s, pos, "--", 0, 2) == 0) break;
                int headEnd = s.IndexOf("\r\n\r\n", pos, StringComparison.Ordinal);
                if (headEnd < 0) break;
                int next = s.IndexOf("\r\n" + delim, headEnd + 4, StringComparison.Ordinal);
                if (next < 0) break;
                string head = s.Substring(pos, headEnd - pos);
                byte[] content = body[(headEnd + 4)..next];
                string name = Regex.Match(head, "\\bname=\"?([^\";\\r\\n]*)").Groups[1].Value;
                Match file = Regex.Match(head, "\\bfilename=\"?([^\";\\r\\n]*)");
                if (file.Success)
                {
                    string ctype = Regex.Match(head, "Content-Type:\\s*([^\\r\\n]+)", RegexOptions.IgnoreCase).Groups[1].Value.Trim();
                    r.Files.Add((name, Encoding.UTF8.GetString(Encoding.Latin1.GetBytes(file.Groups[1].Value)), ctype, content));
                }
                else if (name.Length > 0) r.F[name] = Encoding.UTF8.GetString(content);
                pos = next + 2;
            }
        }

        /// <summary>A list field: a JSON array, a JSON string holding one, or comma-separated text.</summary>
        public static List<JToken> ParseList(string text)
        {
            text = (text ?? "").Trim();
            if (text.StartsWith("\"")) text = (JToken.Parse(text).Value<string>() ?? "").Trim();
            if (text.StartsWith("[")) return JArray.Parse(text).ToList();
            return text.Split(',').Select(p => p.Trim()).Where(p => p.Length > 0).Select(p => (JToken)p).ToList();
        }

        // ---- paging ----

        public static Dictionary<string, object> Page<T>(IEnumerable<T> all, Req r, Func<T, object> map, string pageSizeName = "pageSize")
        {
            List<T> list = all.ToList();
            int pageNo = Math.Max(1, r.Int("pageNo", 1));
            int pageSize = Math.Max(1, r.Int("pageSize", 10));
            return new Dictionary<string, object>
            {
                ["pageNo"] = pageNo,
                [pageSizeName] = pageSize,
                ["totalCount"] = list.Count,
                ["totalPage"] = (list.Count + pageSize - 1) / pageSize,
                ["records"] = list.Skip((pageNo - 1) * pageSize).Take(pageSize).Select(map).ToList(),
            };
        }

        // ---- static files: uploads, house models of a home house, and data/static ----

        bool ServeStatic(HttpListenerContext ctx, string api)
        {
            string rel = "/" + (api.StartsWith("static/resource/") ? api.Substring("static/resource/".Length) : api);
            byte[] bytes = null;
            string type = null;
            lock (Store)
            {
                if (Store.uploads.TryGetValue(rel, out Upload up)) { bytes = up.bytes; type = up.contentType; }
                Match hm = Regex.Match(rel, "^/homehouse/([^/]+)/([^/]+)$");
                if (bytes == null && hm.Success)
                {
                    HomeHouse hh = Store.HomeHouseById(hm.Groups[1].Value);
                    House h = hh == null ? null : Store.HouseById(hh.houseId);
                    if (h != null && h.modelFolder.Length > 0) bytes = ReadData(Path.Combine("houses", h.modelFolder, hm.Groups[2].Value));
                }
            }
            if (bytes == null) bytes = ReadData(Path.Combine("static", rel.TrimStart('/')));
            if (bytes == null) return false;
            if (string.IsNullOrEmpty(type))
            {
                string ext = Path.GetExtension(rel).ToLowerInvariant();
                type = ext == ".json" ? "application/json" : ext == ".txt" ? "text/plain" : ext == ".png" ? "image/png"
                    : ext == ".jpg" || ext == ".jpeg" ? "image/jpeg" : "application/octet-stream";
            }
            WriteBytes(ctx, 200, type, bytes);
            return true;
        }

        byte[] ReadData(string relPath)
        {
            string root = Path.GetFullPath(dataDir) + Path.DirectorySeparatorChar;
            string full = Path.GetFullPath(Path.Combine(root, relPath));
            return full.StartsWith(root) && File.Exists(full) ? File.ReadAllBytes(full) : null;
        }

        // ---- loopback-only routes for tests and a person trying the app ----

        /// <summary>
        /// GET /_outbox[?to=] the codes sent; POST /_test/credit?user=&amp;amount= credits a wallet
        /// (the only way coins arrive); POST /_test/house?houseId=&amp;action=accept|ready|reject[&amp;folder=]
        /// moves an uploaded plan as an operator would; POST /_test/live?to=&amp;from=[&amp;cameraStatus=]
        /// leaves a live co-viewing invite for the heartbeat.
        /// </summary>
        object TestRoute(Req r)
        {
            switch (r.Api)
            {
                case "_outbox":
                    return Store.outbox.Where(o => r["to"] == "" || o.to == r["to"]).ToList();
                case "_test/credit":
                {
                    User u = Store.UserById(r["user"]) ?? Store.UserByMobile(r["user"]) ?? Store.UserByEmail(r["user"]);
                    if (u == null) return new { code = 102, msg = "unknown user" };
                    Store.AddBill(u, 1, r.Dbl("amount"));
                    return new { code = 0, msg = "ok", data = new { u.userId, u.amount } };
                }
                case "_test/house":
                {
                    House h = Store.HouseById(r["houseId"]);
                    string err = h == null ? "unknown house" : Store.ReviewHouse(h, r["action"], r["folder"]);
                    return new { code = err == null ? 0 : 1, msg = err ?? "ok" };
                }
                case "_test/live":
                    Store.liveInvites[r["to"]] = new LiveInvite { fromUserId = r["from"], cameraStatus = r["cameraStatus"] };
                    return new { code = 0, msg = "ok" };
            }
            return new { code = 5000, msg = "no test route " + r.Api };
        }
    }
}
