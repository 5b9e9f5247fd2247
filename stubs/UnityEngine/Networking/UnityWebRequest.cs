// Stand-in for Unity's UnityEngine.Networking.UnityWebRequest (see README).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine.Networking
{
    // A real HTTP request over HttpClient (hosts mapped by StandInHosts), or a local file read for
    // file:// and jar:file:// URLs. isDone turns true as soon as the answer is in; the async
    // operation's completion runs on the main loop.
    public class UnityWebRequest : IDisposable
    {
        /// <summary>
        /// DataProcessingError is never set in this stub; in Unity it marks data that a download
        /// handler could not process.
        /// </summary>
        public enum Result { InProgress, Success, ConnectionError, ProtocolError, DataProcessingError }

        public const string kHttpVerbGET = "GET";
        public const string kHttpVerbPOST = "POST";

        static readonly HttpClient Client = new HttpClient { Timeout = System.Threading.Timeout.InfiniteTimeSpan };

        readonly Dictionary<string, string> requestHeaders = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        Dictionary<string, string> responseHeaders;
        readonly ManualResetEventSlim finished = new ManualResetEventSlim(false);
        CancellationTokenSource cancel;
        volatile bool done;
        UnityWebRequestAsyncOperation operation;

        public UnityWebRequest() : this(null, kHttpVerbGET) { }

        public UnityWebRequest(string url, string method) : this(url, method, null, null) { }

        public UnityWebRequest(string url, string method, DownloadHandler downloadHandler, UploadHandler uploadHandler)
        {
            this.url = url;
            this.method = method;
            this.downloadHandler = downloadHandler;
            this.uploadHandler = uploadHandler;
            result = Result.InProgress;
        }

        public string url { get; set; }
        public string method { get; set; }
        public DownloadHandler downloadHandler { get; set; }
        public UploadHandler uploadHandler { get; set; }
        public int timeout { get; set; }
        public bool disposeDownloadHandlerOnDispose { get; set; } = true;
        public bool disposeUploadHandlerOnDispose { get; set; } = true;

        public bool isDone { get { return done; } }
        public Result result { get; private set; }
        public bool isNetworkError { get { return result == Result.ConnectionError; } }
        public bool isHttpError { get { return result == Result.ProtocolError; } }
        public string error { get; private set; }
        public long responseCode { get; private set; }
        /// <summary>
        /// Progress jumps from 0 to 1 when the answer is in, and downloadedBytes is set only then,
        /// while Unity reports them as the transfer goes.
        /// </summary>
        public float downloadProgress { get { return done ? 1f : 0f; } }
        public float uploadProgress { get { return done ? 1f : 0f; } }
        public ulong downloadedBytes { get; private set; }

        public static UnityWebRequest Get(string uri)
        {
            return new UnityWebRequest(uri, kHttpVerbGET, new DownloadHandlerBuffer(), null);
        }

        public static UnityWebRequest GetAssetBundle(string uri, uint version, uint crc)
        {
            return new UnityWebRequest(uri, kHttpVerbGET, new DownloadHandlerAssetBundle(uri, version, crc), null);
        }

        public static UnityWebRequest Post(string uri, WWWForm formData)
        {
            var upload = new UploadHandlerRaw(formData.data) { contentType = formData.headers["Content-Type"] };
            return new UnityWebRequest(uri, kHttpVerbPOST, new DownloadHandlerBuffer(), upload);
        }

        public static UnityWebRequest Post(string uri, List<IMultipartFormSection> multipartFormSections)
        {
            byte[] boundary = GenerateBoundary();
            var upload = new UploadHandlerRaw(SerializeFormSections(multipartFormSections, boundary))
            {
                contentType = "multipart/form-data; boundary=" + Encoding.UTF8.GetString(boundary)
            };
            return new UnityWebRequest(uri, kHttpVerbPOST, new DownloadHandlerBuffer(), upload);
        }

        public static byte[] GenerateBoundary()
        {
            // Unity fills a boundary with random printable ASCII bytes; this one is the 32 hex
            // digits of a new GUID.
            return Encoding.ASCII.GetBytes(Guid.NewGuid().ToString("N"));
        }

        public static byte[] SerializeFormSections(List<IMultipartFormSection> multipartFormSections, byte[] boundary)
        {
            string b = Encoding.UTF8.GetString(boundary);
            var ms = new MemoryStream();
            foreach (IMultipartFormSection section in multipartFormSections)
            {
                var head = new StringBuilder();
                head.Append("--").Append(b).Append("\r\n");
                head.Append("Content-Disposition: form-data");
                if (section.sectionName != null) head.Append("; name=\"").Append(section.sectionName).Append('"');
                if (section.fileName != null) head.Append("; filename=\"").Append(section.fileName).Append('"');
                head.Append("\r\n");
                if (section.contentType != null) head.Append("Content-Type: ").Append(section.contentType).Append("\r\n");
                head.Append("\r\n");
                byte[] h = Encoding.UTF8.GetBytes(head.ToString());
                ms.Write(h, 0, h.Length);
                byte[] d = section.sectionData ?? new byte[0];
                ms.Write(d, 0, d.Length);
                ms.Write(new byte[] { 13, 10 }, 0, 2);
            }
            byte[] end = Encoding.UTF8.GetBytes("--" + b + "--\r\n");
            ms.Write(end, 0, end.Length);
            return ms.ToArray();
        }

        public string GetRequestHeader(string name)
        {
            string v;
            return requestHeaders.TryGetValue(name, out v) ? v : null;
        }

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            if (operation != null) throw new InvalidOperationException("UnityWebRequest has already been sent; its field cannot be altered");
            operation = new UnityWebRequestAsyncOperation(this);
            cancel = timeout > 0 ? new CancellationTokenSource(TimeSpan.FromSeconds(timeout)) : new CancellationTokenSource();
            Task.Run(() => Run(cancel.Token));
            return operation;
        }

        // Blocks until the answer is in (WWW uses it for local files, as Unity's WWW does).
        internal void WaitUntilDone()
        {
            finished.Wait();
        }

        async Task Run(CancellationToken token)
        {
            try
            {
                string local = StandInHosts.LocalPath(url);
                if (local != null) ReadLocal(local);
                else await Fetch(token);
            }
            catch (OperationCanceledException)
            {
                Fail("Request timeout");
            }
            catch (HttpRequestException e)
            {
                Fail(e.InnerException is System.Net.Sockets.SocketException se && se.SocketErrorCode == System.Net.Sockets.SocketError.HostNotFound
                    ? "Cannot resolve destination host" : "Cannot connect to destination host");
            }
            catch (Exception e)
            {
                Fail(e.Message);
            }
            if (downloadHandler != null) downloadHandler.isDone = true;
            if (uploadHandler != null) uploadHandler.progress = 1f;
            done = true;
            finished.Set();
            UnityWebRequestAsyncOperation op = operation;
            StandIn.Post(() => op.Complete());
        }

        void ReadLocal(string path)
        {
            if (!File.Exists(path))
            {
                Fail("Cannot connect to destination host");
                return;
            }
            byte[] bytes = File.ReadAllBytes(path);
            downloadedBytes = (ulong)bytes.Length;
            if (downloadHandler != null) downloadHandler.ReceiveData(bytes);
            result = Result.Success;
        }

        async Task Fetch(CancellationToken token)
        {
            var message = new HttpRequestMessage(new HttpMethod(method ?? kHttpVerbGET), StandInHosts.Map(url));
            if (uploadHandler != null && uploadHandler.data != null)
            {
                message.Content = new ByteArrayContent(uploadHandler.data);
                string type = GetRequestHeader("Content-Type") ?? uploadHandler.contentType;
                if (type != null) message.Content.Headers.TryAddWithoutValidation("Content-Type", type);
            }
            foreach (KeyValuePair<string, string> h in requestHeaders)
            {
                if (message.Headers.TryAddWithoutValidation(h.Key, h.Value)) continue;
                if (message.Content != null && !h.Key.Equals("Content-Type", StringComparison.OrdinalIgnoreCase))
                    message.Content.Headers.TryAddWithoutValidation(h.Key, h.Value);
            }

            using (HttpResponseMessage response = await Client.SendAsync(message, token))
            {
                responseCode = (long)response.StatusCode;
                var headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                foreach (var h in response.Headers.Concat(response.Content.Headers))
                    headers[h.Key] = string.Join(", ", h.Value);
                responseHeaders = headers;
                byte[] bytes = await response.Content.ReadAsByteArrayAsync(token);
                downloadedBytes = (ulong)bytes.Length;
                if (downloadHandler != null) downloadHandler.ReceiveData(bytes);
                if (responseCode >= 400)
                {
                    result = Result.ProtocolError;
                    error = "HTTP/1.1 " + responseCode + " " + response.ReasonPhrase;
                }
                else
                {
                    result = Result.Success;
                }
            }
        }

        void Fail(string message)
        {
            result = Result.ConnectionError;
            error = message;
        }

        public void Dispose()
        {
            if (disposeDownloadHandlerOnDispose && downloadHandler != null) downloadHandler.Dispose();
            if (disposeUploadHandlerOnDispose && uploadHandler != null) uploadHandler.Dispose();
        }
    }

    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
        internal UnityWebRequestAsyncOperation(UnityWebRequest request)
        {
            webRequest = request;
        }

        public UnityWebRequest webRequest { get; private set; }

        internal void Complete()
        {
            SetDone();
        }
    }
}
