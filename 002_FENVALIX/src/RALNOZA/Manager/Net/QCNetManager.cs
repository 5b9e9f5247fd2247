/*
 * Queues HTTP requests and sends them through BestHTTP one at a time, starting the next only after
 * the current reply has been handled. Add places a request in the queue, and Next moves the head
 * into _current. Send then builds the HTTP request from the request data and the hooks, and
 * OnRequestFinished reads the reply through Parse. A reply with code 0 goes to the caller's
 * callback if one was given, otherwise to a facade notification named after the request's api. Any
 * other code becomes a parse_error_event.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using BestHTTP;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RALNOZA.Core.Main;
using UnityEngine;

namespace RALNOZA.Manager.Net
{
    /// <summary>
    /// 网络请求管理：请求排队，一次只发一个；回复 {code, msg, data} 转成 QCResultVO，
    /// code 为 0 时以接口名为通知名发出（由登记在该接口名下的 Analysis 命令解析），否则发 "parse_error_event"。
    /// </summary>
    public class QCNetManager : MonoBehaviour
    {
        private static QCNetManager _instance;

        /// <summary>
        /// Created on first use on its own GameObject, kept across scene loads.
        /// </summary>
        public static QCNetManager instance
        {
            get
            {
                if (_instance == null)
                {
                    GameObject gameObject = new GameObject("QCNetManager");
                    _instance = gameObject.AddComponent<QCNetManager>();
                    DontDestroyOnLoad(gameObject);
                }
                return _instance;
            }
        }

        /// <summary>
        /// 发送前补充请求数据
        /// </summary>
        public Action<QCNetRequest> SetGetData;
        /// <summary>
        /// 发送前设置请求头
        /// </summary>
        public Action<HTTPRequest, QCNetRequest> SetHead;
        /// <summary>
        /// 请求入队前调用（可先插入授权请求）
        /// </summary>
        public Action RequestBefore;

        /// <summary>
        /// Holds the requests waiting to be sent, head first; the request in flight is held in
        /// _current, not here.
        /// </summary>
        private List<QCNetRequest> _queue = new List<QCNetRequest>();
        /// <summary>
        /// Holds the callbacks of requests added with onReply, keyed by the request; each entry is
        /// taken out when that request's reply arrives.
        /// </summary>
        private Dictionary<QCNetRequest, Action<QCResultVO>> _onReply = new Dictionary<QCNetRequest, Action<QCResultVO>>();
        /// <summary>
        /// Null only while nothing is in flight; Add checks it to decide whether to start sending.
        /// </summary>
        private QCNetRequest _current;

        /// <summary>
        /// 请求入队
        /// </summary>
        public void Add(QCNetRequest request)
        {
            Add(request, false);
        }

        /// <summary>
        /// 请求入队；first 为 true 时排在队首（已在队中或正在发送的同一请求不再重复加入）
        /// </summary>
        public void Add(QCNetRequest request, bool first)
        {
            if (first)
            {
                // Only a front insert checks for duplicates; a plain Add appends the same request
                // again.
                if (request == _current || _queue.Contains(request))
                {
                    return;
                }
                _queue.Insert(0, request);
            }
            else
            {
                // RequestBefore runs before the append, so a request it adds with first set goes
                // ahead of this one. For example, with nothing in flight the hook adds an
                // authorization request, which is inserted and sent at once; this request is then
                // appended and waits for that reply.
                if (RequestBefore != null)
                {
                    RequestBefore();
                }
                _queue.Add(request);
            }
            // While another request is in flight, the new one only waits; OnRequestFinished moves
            // on through Next.
            if (_current == null)
            {
                Next();
            }
        }

        /// <summary>
        /// 请求入队，成功的回复交给 onReply 而不发通知（上传用）
        /// </summary>
        public void Add(QCNetRequest request, Action<QCResultVO> onReply)
        {
            // Adding the same request again with a callback replaces the earlier callback.
            _onReply[request] = onReply;
            Add(request, false);
        }

        private void Next()
        {
            // An empty queue clears _current so that the next Add starts sending again.
            if (_queue.Count == 0)
            {
                _current = null;
                return;
            }
            _current = _queue[0];
            _queue.RemoveAt(0);
            Send(_current);
        }

        private void Send(QCNetRequest netRequest)
        {
            // SetGetData runs before the data is read, so fields it adds are sent.
            if (SetGetData != null)
            {
                SetGetData(netRequest);
            }
            HTTPRequest request;
            if (netRequest.httpMethods == HTTPMethods.Get)
            {
                string query = string.Empty;
                foreach (KeyValuePair<string, object> pair in netRequest.data)
                {
                    // Each key and value is percent-escaped; for example, page=1 and ids=[1,2]
                    // give "page=1&ids=%5B1%2C2%5D".
                    query += (query.Length > 0 ? "&" : string.Empty) + Uri.EscapeDataString(pair.Key) + "=" + Uri.EscapeDataString(FieldValue(pair.Value));
                }
                request = new HTTPRequest(new Uri(query.Length > 0 ? netRequest.apiUrl + "?" + query : netRequest.apiUrl), HTTPMethods.Get, OnRequestFinished);
            }
            else
            {
                request = new HTTPRequest(new Uri(netRequest.apiUrl), netRequest.httpMethods, OnRequestFinished);
                foreach (KeyValuePair<string, object> pair in netRequest.data)
                {
                    // byte[] is checked before FieldValue, so file bytes go as binary parts, with
                    // the key also used as the file name.
                    if (pair.Value is byte[])
                    {
                        request.AddBinaryData(pair.Key, (byte[])pair.Value, pair.Key);
                    }
                    else
                    {
                        request.AddField(pair.Key, FieldValue(pair.Value));
                    }
                }
            }
            // SetHead runs after all fields are added and just before the request is sent.
            if (SetHead != null)
            {
                SetHead(request, netRequest);
            }
            request.Send();
        }

        /// <summary>
        /// 字段值：与 QCNetRequest.GetRequestData 相同（null 写作 "null"，其余 ToString），列表写成 JSON 数组
        /// </summary>
        private static string FieldValue(object value)
        {
            if (value == null)
            {
                return "null";
            }
            // A string is itself an IEnumerable of chars, so it is excluded here and passes
            // through ToString unchanged; a list such as 1 and 2 becomes "[1,2]".
            if (!(value is string) && value is IEnumerable)
            {
                return JsonConvert.SerializeObject(value);
            }
            return value.ToString();
        }

        private void OnRequestFinished(HTTPRequest request, HTTPResponse response)
        {
            // A manager destroyed meanwhile (its GameObject gone) drops late replies.
            if (this == null)
            {
                return;
            }
            // Only one request is ever in flight, so this reply belongs to _current.
            QCNetRequest netRequest = _current;
            QCResultVO result = Parse(request, response);
            Action<QCResultVO> onReply;
            if (_onReply.TryGetValue(netRequest, out onReply))
            {
                // The callback is taken out before any handler runs, so it is used at most once
                // and leaves no entry behind.
                _onReply.Remove(netRequest);
            }
            // The next request goes out even when a handler of this reply throws.
            try
            {
                if (result.code == 0)
                {
                    // A request with a callback is answered only through it; no notification is
                    // sent under its api.
                    if (onReply != null)
                    {
                        onReply(result);
                    }
                    else
                    {
                        QCFacade.Instance().SendNotification(netRequest.api, result, netRequest.type);
                    }
                }
                else
                {
                    // Error replies never reach onReply; the error handler gets the request
                    // together with the result.
                    QCFacade.Instance().SendNotification("parse_error_event", new QCErrorCodeVO(netRequest, result), null);
                }
            }
            finally
            {
                Next();
            }
        }

        /// <summary>
        /// 回复转 QCResultVO；连接失败或回复不是协议格式时 code 为 -3（协议解析错误）
        /// </summary>
        private static QCResultVO Parse(HTTPRequest request, HTTPResponse response)
        {
            QCResultVO result = new QCResultVO();
            // Any state other than Finished, such as an error or an abort, gives -3, with msg set
            // to the exception message or else the state name.
            if (request.State != HTTPRequestStates.Finished || response == null)
            {
                result.code = -3;
                result.msg = request.Exception != null ? request.Exception.Message : request.State.ToString();
                return result;
            }
            try
            {
                // The HTTP status code is not looked at, so the body alone decides. A body that is
                // not a JSON object, or that has no numeric code, throws and becomes -3 below.
                JObject json = JObject.Parse(response.DataAsText);
                result.code = (int)json["code"];
                JToken msg = json["msg"];
                // A missing or null msg becomes an empty string rather than null.
                result.msg = msg == null || msg.Type == JTokenType.Null ? string.Empty : msg.ToString();
                JToken data = json["data"];
                // datas ends up as text here: null data gives an empty string, a JSON string is
                // kept without quotes ("abc"), and anything else becomes compact JSON, so {"id":5}
                // stays as it is and 5 becomes "5".
                if (data == null || data.Type == JTokenType.Null)
                {
                    result.datas = string.Empty;
                }
                else if (data.Type == JTokenType.String)
                {
                    result.datas = (string)data;
                }
                else
                {
                    result.datas = data.ToString(Formatting.None);
                }
            }
            catch (Exception e)
            {
                result.code = -3;
                result.msg = e.Message;
                result.datas = string.Empty;
            }
            return result;
        }
    }
}
