/*
 * Downloads queued requests over BestHTTP strictly one after another and reports each stage
 * through the LoaderStatus events it inherits. Add only enqueues. Load dequeues one request and
 * sends it. The finish callback stores the response by asset type, runs the request's action,
 * dispatches Complete, records the request in resultList and calls Load again. When the callback
 * finds the queue empty it dispatches AllComplete and clears isRunning, which callers check before
 * they start another Load.
 */
using BestHTTP;
using System;
using System.Collections.Generic;
using UnityEngine;


public class LoaderCore : EventDispatcher<LoaderType.LoaderStatus>
{
    protected Queue<QCLoaderRequest> requestList = new Queue<QCLoaderRequest>();
    /// <summary>
    /// The request in flight; the progress and finish callbacks read it instead of their own
    /// arguments, which works because only one request is sent at a time.
    /// </summary>
    protected QCLoaderRequest currentLoaderRequest;
    protected HTTPRequest request;
    /// <summary>
    /// Keyed by request name; a request whose name is already taken is stored under its url.
    /// </summary>
    protected Dictionary<string, QCLoaderRequest> resultList = new Dictionary<string, QCLoaderRequest>();
    protected bool isRunning;
    public int GetQueneCount
    {
        get { return requestList.Count; }
    }
    public bool IsRunning
    {
        get { return isRunning; }
    }

    public void Add(QCLoaderRequest QCLoaderRequest)
    {
        requestList.Enqueue(QCLoaderRequest);
    }

    virtual public void Load()
    {
        isRunning = true;
        // An empty queue still reports AllComplete, with the results gathered so far.
        if (requestList.Count == 0)
        {
            Dispatcher(LoaderType.LoaderStatus.AllComplete, new RALNOZA.Event.QCEvent("AllComplete", resultList, string.Empty));
            return;
        }
        currentLoaderRequest = requestList.Dequeue();

        request = new HTTPRequest(new Uri(currentLoaderRequest.url), BestHTTP.HTTPMethods.Get, OnRequestFinished);
        request.OnProgress = OnDownloadProgress;
        // Connecting may take 5 s; the whole download gets the library's usual 60 s, so a large
        // bundle on an ordinary link still arrives.
        request.ConnectTimeout = TimeSpan.FromSeconds(5);
        request.Timeout = TimeSpan.FromSeconds(60);
        // DisableCache makes each request go to the server instead of BestHTTP's local cache.
        request.DisableCache = true;
        request.Send();
    }

    private void OnDownloadProgress(HTTPRequest request, long downloaded, long length)
    {
        // Percent of the body: 512 of 2048 bytes gives 25. The division is in float, so a length
        // of 0 yields Infinity or NaN instead of an exception.
        float progress = (float)downloaded / length * 100;
        Dispatcher(LoaderType.LoaderStatus.Progress, new RALNOZA.Event.QCEvent(currentLoaderRequest.name, progress, string.Empty));
    }

    virtual protected void OnRequestFinished(HTTPRequest request, HTTPResponse response)
    {
        Debug.Log(request.State);
        try
        {
            switch (request.State)
            {
                case HTTPRequestStates.Initial:
                case HTTPRequestStates.Queued:
                case HTTPRequestStates.Processing:
                    Dispatcher(LoaderType.LoaderStatus.Open, new RALNOZA.Event.QCEvent(currentLoaderRequest.name, null, "开始加载"));
                    break;
                case HTTPRequestStates.Error:
                    Dispatcher(LoaderType.LoaderStatus.Error, new RALNOZA.Event.QCEvent(currentLoaderRequest.name, null, "Request Finished with Error! " + (request.Exception != null ? (request.Exception.Message + "\n" + request.Exception.StackTrace) : "No Exception")));
                    break;
                case HTTPRequestStates.Aborted:
                    Dispatcher(LoaderType.LoaderStatus.Cancel, new RALNOZA.Event.QCEvent(currentLoaderRequest.name, null, "请求被终止！"));
                    break;
                case HTTPRequestStates.ConnectionTimedOut:
                    Dispatcher(LoaderType.LoaderStatus.Error, new RALNOZA.Event.QCEvent(currentLoaderRequest.name, null, "连接超时！"));
                    break;
                case HTTPRequestStates.TimedOut:
                    Dispatcher(LoaderType.LoaderStatus.Error, new RALNOZA.Event.QCEvent(currentLoaderRequest.name, null, "请求超时！"));
                    break;
                case HTTPRequestStates.Finished:
                    switch (currentLoaderRequest.resourceType)
                    {
                        case QCResourceType.AssetType.JSON:
                            currentLoaderRequest.text = response.DataAsText;
                            break;
                        case QCResourceType.AssetType.Texture2D:
                            currentLoaderRequest.texture2D = response.DataAsTexture2D;
                            break;
                        case QCResourceType.AssetType.AssetBundle:
                            currentLoaderRequest.assetBundle = AssetBundle.LoadFromMemory(response.Data);
                            break;
                        case QCResourceType.AssetType.Byte:
                            currentLoaderRequest.byteData = response.Data;
                            break;
                        default:
                            break;
                    }

                    // The action runs before Complete is dispatched; if it throws, the catch below
                    // reports Error and the request is neither announced as complete nor stored in
                    // resultList.
                    if (currentLoaderRequest.action != null)
                    {
                        currentLoaderRequest.action(currentLoaderRequest); ;
                    }

                    Dispatcher(LoaderType.LoaderStatus.Complete, new RALNOZA.Event.QCEvent(currentLoaderRequest.name, currentLoaderRequest, "加载完成！"));
                    // Example: with two requests both named "", the first is stored under "" and
                    // the second under its URL.
                    resultList[resultList.ContainsKey(currentLoaderRequest.name) ? currentLoaderRequest.url : currentLoaderRequest.name] = currentLoaderRequest;
                    break;
            }
        }
        catch (Exception e)
        {
            Dispatcher(LoaderType.LoaderStatus.Error, new RALNOZA.Event.QCEvent(currentLoaderRequest.name, e.Message, string.Empty));
        }

        // Reached after success and after every failure state, so one failed request does not stop
        // the rest of the queue.
        if (requestList.Count > 0)
        {
            Load();
        }
        else
        {
            Dispatcher(LoaderType.LoaderStatus.AllComplete, new RALNOZA.Event.QCEvent("AllComplete", resultList, string.Empty));
           
            isRunning = false;
        }
    }


    virtual public void Cancel()
    {
        // The queue is emptied before aborting, so if the aborted request's callback runs, it
        // takes the empty-queue branch instead of sending another request.
        requestList.Clear();
        if (request != null)
        {
            request.Abort();
        }
    }
    virtual public void Prioritize(bool loadNow = true)
    {
        if (request != null)
        {
            // Only the request already sent is changed; queued requests are not touched.
            request.Priority = -1;
        }
    }


    virtual public void Dispose(bool flushContent = false)
    {
    }
}
