// Stand-in for Best HTTP's BestHTTP.HTTPRequest (see README): real HTTP over HttpClient. Hosts the
// app names go to FENVALIX_SERVER (UnityEngine.Networking.StandInHosts.Map); the callback runs on
// the main loop, as the plug-in calls it from its Update.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.Networking;

namespace BestHTTP
{
    /// <summary>
    /// One request. Fields added with AddField go as a url-encoded form, or as multipart form data
    /// once binary data is added; RawData, when set, is the body instead.
    /// </summary>
    public class HTTPRequest
    {
        private static readonly Dictionary<TimeSpan, HttpClient> clients = new Dictionary<TimeSpan, HttpClient>();

        private readonly List<KeyValuePair<string, string>> headers = new List<KeyValuePair<string, string>>();
        private readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
        private readonly List<BinaryField> binaryFields = new List<BinaryField>();
        private CancellationTokenSource cancel;
        private bool aborted;

        public Uri Uri { get; private set; }
        public HTTPMethods MethodType { get; set; }
        public OnRequestFinishedDelegate Callback { get; set; }
        public OnDownloadProgressDelegate OnProgress { get; set; }
        public TimeSpan ConnectTimeout { get; set; }
        public TimeSpan Timeout { get; set; }
        public bool DisableCache { get; set; }
        /// <summary>
        /// Priority is stored, but nothing here reads it, so requests are not ordered by it; Best
        /// HTTP sends higher-priority requests first.
        /// </summary>
        public int Priority { get; set; }
        public byte[] RawData { get; set; }
        public HTTPRequestStates State { get; private set; }
        public Exception Exception { get; private set; }
        public HTTPResponse Response { get; private set; }

        public HTTPRequest(Uri uri, HTTPMethods methodType, OnRequestFinishedDelegate callback)
        {
            Uri = uri;
            MethodType = methodType;
            Callback = callback;
            ConnectTimeout = TimeSpan.FromSeconds(20);
            Timeout = TimeSpan.FromSeconds(60);
            State = HTTPRequestStates.Initial;
        }

        /// <summary>Sets a header, replacing any value it had.</summary>
        public void SetHeader(string name, string value)
        {
            headers.RemoveAll(h => string.Equals(h.Key, name, StringComparison.OrdinalIgnoreCase));
            headers.Add(new KeyValuePair<string, string>(name, value));
        }

        public void AddField(string fieldName, string value)
        {
            fields.Add(new KeyValuePair<string, string>(fieldName, value));
        }

        public void AddBinaryData(string fieldName, byte[] content, string fileName = null, string mimeType = null)
        {
            binaryFields.Add(new BinaryField { Name = fieldName, Content = content, FileName = fileName ?? fieldName, MimeType = mimeType ?? "application/octet-stream" });
        }

        public HTTPRequest Send()
        {
            State = HTTPRequestStates.Queued;
            cancel = new CancellationTokenSource();
            HttpRequestMessage message = BuildMessage();
            HttpClient client = ClientFor(ConnectTimeout);
            State = HTTPRequestStates.Processing;
            // The request starts at once on a thread-pool task with no queue and no per-server
            // connection limit; Best HTTP's manager queues requests and caps the connections to
            // each server.
            Task.Run(() => Run(client, message));
            return this;
        }

        /// <summary>Stops the request; the callback then runs with state Aborted.</summary>
        public void Abort()
        {
            if (State >= HTTPRequestStates.Finished || cancel == null)
            {
                return;
            }
            aborted = true;
            cancel.Cancel();
        }

        private async Task Run(HttpClient client, HttpRequestMessage message)
        {
            HTTPResponse response = null;
            HTTPRequestStates state;
            Exception error = null;
            cancel.CancelAfter(Timeout);
            try
            {
                using (HttpResponseMessage reply = await client.SendAsync(message, cancel.Token))
                {
                    byte[] data = await reply.Content.ReadAsByteArrayAsync(cancel.Token);
                    Dictionary<string, List<string>> replyHeaders = new Dictionary<string, List<string>>();
                    foreach (var h in reply.Headers.Concat(reply.Content.Headers))
                        replyHeaders[h.Key.ToLowerInvariant()] = h.Value.ToList();
                    response = new HTTPResponse
                    {
                        StatusCode = (int)reply.StatusCode,
                        Message = reply.ReasonPhrase,
                        Headers = replyHeaders,
                        Data = data,
                    };
                    state = HTTPRequestStates.Finished;
                }
            }
            catch (OperationCanceledException e)
            {
                error = e;
                if (aborted) state = HTTPRequestStates.Aborted;
                else if (cancel.IsCancellationRequested) state = HTTPRequestStates.TimedOut;
                else state = HTTPRequestStates.ConnectionTimedOut;
            }
            catch (Exception e)
            {
                error = e;
                state = aborted ? HTTPRequestStates.Aborted : HTTPRequestStates.Error;
            }
            StandIn.Post(() => Finish(state, response, error));
        }

        private void Finish(HTTPRequestStates state, HTTPResponse response, Exception error)
        {
            State = state;
            Response = response;
            Exception = state == HTTPRequestStates.Finished ? null : error;
            // Progress is reported only once, with the whole body, when the request ends; Best
            // HTTP calls OnProgress repeatedly while the body downloads.
            if (response != null && OnProgress != null)
            {
                OnProgress(this, response.Data.Length, response.Data.Length);
            }
            if (Callback != null)
            {
                Callback(this, response);
            }
        }

        private HttpRequestMessage BuildMessage()
        {
            HttpRequestMessage message = new HttpRequestMessage(new HttpMethod(MethodType.ToString().ToUpperInvariant()), StandInHosts.Map(Uri.ToString()));
            HttpContent content = null;
            if (RawData != null)
            {
                content = new ByteArrayContent(RawData);
            }
            else if (binaryFields.Count > 0)
            {
                MultipartFormDataContent multipart = new MultipartFormDataContent();
                // Names and file names are quoted in each part's header, as the library writes them.
                foreach (var f in fields)
                {
                    StringContent part = new StringContent(f.Value ?? string.Empty);
                    part.Headers.ContentDisposition = new ContentDispositionHeaderValue("form-data") { Name = "\"" + f.Key + "\"" };
                    multipart.Add(part);
                }
                foreach (BinaryField b in binaryFields)
                {
                    ByteArrayContent part = new ByteArrayContent(b.Content);
                    part.Headers.ContentType = MediaTypeHeaderValue.Parse(b.MimeType);
                    part.Headers.ContentDisposition = new ContentDispositionHeaderValue("form-data") { Name = "\"" + b.Name + "\"", FileName = "\"" + b.FileName + "\"" };
                    multipart.Add(part);
                }
                content = multipart;
            }
            else if (fields.Count > 0)
            {
                content = new FormUrlEncodedContent(fields);
            }
            foreach (var h in headers)
            {
                if (content != null && h.Key.StartsWith("Content-", StringComparison.OrdinalIgnoreCase))
                {
                    content.Headers.Remove(h.Key);
                    content.Headers.TryAddWithoutValidation(h.Key, h.Value);
                }
                else
                {
                    message.Headers.TryAddWithoutValidation(h.Key, h.Value);
                }
            }
            if (DisableCache)
            {
                message.Headers.CacheControl = new CacheControlHeaderValue { NoCache = true };
            }
            message.Content = content;
            return message;
        }

        private static HttpClient ClientFor(TimeSpan connectTimeout)
        {
            lock (clients)
            {
                HttpClient client;
                if (!clients.TryGetValue(connectTimeout, out client))
                {
                    // Cookies are neither stored nor sent; Best HTTP keeps and sends cookies by
                    // default.
                    client = new HttpClient(new SocketsHttpHandler { ConnectTimeout = connectTimeout, UseCookies = false });
                    client.Timeout = System.Threading.Timeout.InfiniteTimeSpan;
                    clients[connectTimeout] = client;
                }
                return client;
            }
        }

        private class BinaryField
        {
            public string Name;
            public byte[] Content;
            public string FileName;
            public string MimeType;
        }
    }
}
