/*
 * Downloads a house description and the room files it lists, one request at a time, on top of the
 * LoaderCore queue. When a finished JSON request's file name starts with "house", its parent
 * folder name becomes the house id. Each entry of house_data.floorplan_room_list is then queued as
 * a room request in the same folder. From then on every finished request's text is gathered under
 * that id, by URL and in arrival order. When the queue drains, the gathered data is attached to
 * the house request, its action runs, AllComplete is dispatched and allFinishedAction is called.
 */
using BestHTTP;
using LitJson;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public class HouseLoader : LoaderCore
{
    private QCLoaderRequest houseLoaderRequest;
    private string houseId;
    public Action allFinishedAction;
    /// <summary>
    /// House id -&gt; (request URL -&gt; downloaded text), handed to the house request once the
    /// queue is empty.
    /// </summary>
    private Dictionary<string, Dictionary<string, string>> dics = new Dictionary<string, Dictionary<string, string>>();
    private List<string> houseJsonList = new List<string>();

    override protected void OnRequestFinished(HTTPRequest request, HTTPResponse response)
    {
        try
        {
            // Unlike LoaderCore, this override dispatches no Complete event and runs no
            // per-request action; only the house request's action runs, once everything has
            // loaded.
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
                            if (HouseJsonHelper.CheckUrlIsMainHouse(currentLoaderRequest.url))
                            {
                                // Example: ".../b12/house.json" sets houseId "b12" and queues its
                                // room files under ".../b12/".
                                houseLoaderRequest = currentLoaderRequest;
                                houseId = HouseJsonHelper.GetIdFromMainUrl(houseLoaderRequest.url);
                                
                                ParaseHouseJsonDataAddRequest(houseLoaderRequest.text, houseId, houseLoaderRequest.url.Substring(0, currentLoaderRequest.url.LastIndexOf('/') + 1));
                            }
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

                    
                    // houseId stays null until the house file has finished, so only that file and
                    // the requests after it are gathered; a non-JSON request adds a null text.
                    if (houseId!=null) {
                        if (!dics.ContainsKey(houseId))
                        {
                            //如果没有则开创一个
                            dics.Add(houseId, new Dictionary<string, string>());
                        }
                        if (!dics[houseId].ContainsKey(currentLoaderRequest.url))
                        {
                            dics[houseId].Add(currentLoaderRequest.url, currentLoaderRequest.text);
                        }
                        else
                        {
                            // A repeated URL keeps its first text in the dictionary, but the new
                            // text is still appended to houseJsonList below.
                            Debug.Log("error ,has key:" + currentLoaderRequest.url);
                        }
                        houseJsonList.Add( currentLoaderRequest.text);
                    }

                    // Room requests all share one name, so a request whose name is already taken
                    // is stored under its url instead.
                    resultList[resultList.ContainsKey(currentLoaderRequest.name) ? currentLoaderRequest.url : currentLoaderRequest.name] = currentLoaderRequest;
                    break;
            }
        }
        catch (Exception e)
        {
            Dispatcher(LoaderType.LoaderStatus.Error, new RALNOZA.Event.QCEvent(currentLoaderRequest.name, e.Message, string.Empty));
        }

        // Any error above has already been dispatched as Error; loading goes on with the next
        // queued request regardless.
        if (requestList.Count > 0)
        {
            Load();
        }
        else
        {
            isRunning = false;
            if (houseLoaderRequest != null)
            {
                // The request's own dics and houseJsonList are replaced by this loader's, so its
                // action sees every gathered text.
                houseLoaderRequest.dics = dics;
                houseLoaderRequest.houseJsonList = houseJsonList;
                if (houseLoaderRequest.action != null)
                {
                    houseLoaderRequest.action(houseLoaderRequest);
                }
            }
                Dispatcher(LoaderType.LoaderStatus.AllComplete, new RALNOZA.Event.QCEvent("AllComplete", resultList, string.Empty));
                // QCLoader sets this to drop the finished loader from its list and start the next
                // house loader.
                if (allFinishedAction!=null)
                    allFinishedAction();
                
        }
    }

    /// <summary>
    /// 解析一份House Json 的数据并添加其他文件的请求
    /// </summary>
    /// <param name="json">传入的json数据</param>
    /// <param name="id">放在QCLoaderRequest 的属性 对应HouseList里的Building的id</param>
    public void ParaseHouseJsonDataAddRequest(string json,string id=null,string url=null)
    {
        if (json != null)
        {
            JsonData jd = JsonMapper.ToObject<JsonData>(json);
            if (jd["house_data"] != null)
            {
                if (jd["house_data"]["floorplan_room_list"] != null)
                {
                    JsonData jsonDatas = jd["house_data"]["floorplan_room_list"];

                    for (int i = 0; i < jsonDatas.Count; i++)
                    {
                        // Each entry becomes room_<entry>.json under url. id is passed as the
                        // fourth constructor argument, which is the request name, so every room
                        // request of one house shares that name.
                        requestList.Enqueue(new QCLoaderRequest(HouseJsonHelper.JoinUrl(jsonDatas[i].ToString(),url),QCResourceType.AssetType.JSON,null,id));
                        
                    }

                }
                else
                {
                    DebugConsole.Log("没有topdown_floorplan_image相关数据");
                }
            }
            else
            {
                DebugConsole.Log("该data 没有House相关数据 " );
            }
        }
    }
}
