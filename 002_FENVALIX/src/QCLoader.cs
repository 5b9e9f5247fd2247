/*
 * Routes download requests to two kinds of loaders and starts them. A request whose URL names a
 * house file gets its own HouseLoader, queued in houseeLoaderList; every other request goes to one
 * shared LoaderCore. Each Add then starts the shared loader if it is idle and has work, and the
 * first house loader if that one is idle. House loaders therefore run one at a time, each removing
 * itself and starting the next when it finishes. The instance is published as a static in Awake.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class QCLoader : MonoBehaviour
{
    public static QCLoader instance { get { return _instance; } }
    private LoaderCore loader;
    private List<HouseLoader> houseeLoaderList;
    static QCLoader _instance;

    bool _isRunning = false;
    public bool isRunning { get { return _isRunning; } set { _isRunning = value; } }

    List<QCLoaderRequest> list = new List<QCLoaderRequest>();
    Queue<QCLoaderRequest> renderRueue = new Queue<QCLoaderRequest>();
    void Awake()
    {
        _instance = this;
    }
    private void Start()
    {
        // The shared loader is created here, so a non-house Add needs Start to have run first.
        InitLoader();
        InitHouseLoader();
    }
    public void InitLoader()
    {
        loader = new LoaderCore();
    }

    public void InitHouseLoader()
    {
        houseeLoaderList = new List<HouseLoader>();
    }

    public void Load()
    {
        NormalLoad();
        HouseLoad();
    }

    private void NormalLoad()
    {
        if (!loader.IsRunning && loader.GetQueneCount > 0)
            loader.Load();
    }

    private void HouseLoad()
    {
        // With the null-conditional, a null list compares as false and nothing starts.
        if (houseeLoaderList?.Count > 0  )
        {
            HouseLoader loader = houseeLoaderList[0];
            if (!loader.IsRunning)
            {
                loader.Load();
            }
            else
                return;
            // Set after Load() has sent the first request. HouseLoader calls it only after its
            // queue drains, and it removes that finished loader and starts the next one.
            loader.allFinishedAction = () =>
              {
                  houseeLoaderList.RemoveAt(0);
                  HouseLoad();
              };
        }
    }

    private void Update()
    {
    }

    public void AddRenderQueue(QCLoaderRequest req)
    {
        renderRueue.Enqueue(req);
    }

    /// <summary>
    /// 添加一个新的加载器 house类型使用HouseLoader
    ///非house 使用LoaderCore
    /// </summary>
    /// <param name="req"></param>
    public void Add(QCLoaderRequest req)
    {
        if (HouseJsonHelper.CheckUrlIsMainHouse(req.url))
        {
            AddHouseLoader(req);
        }
        else
        {
            loader.Add(req);
        }
        Load();
    }

    public void AddHouseLoader(QCLoaderRequest req)
    {
        // One HouseLoader per house file, holding just the house request; the loader queues the
        // room requests itself once the house file arrives.
        HouseLoader houseLoader = new HouseLoader();
        houseLoader.Add(req);
        if (houseeLoaderList == null)
        {
            houseeLoaderList = new List<HouseLoader>();
        }
        houseeLoaderList.Add(houseLoader);
    }

    private void OneHouseLoadComplete(RALNOZA.Event.QCEvent qc)
    {

    }

    [System.Obsolete("废弃")]
    public void Add(QCLoaderRequest req, bool isHighPriority)
    {
        if (req == null)
            return;
        if (isHighPriority)
            list.Insert(0, req);
        else
            list.Add(req);
    }

    public void OnDownloadProgress(RALNOZA.Event.QCEvent eve)
    {
        Debug.Log("Progress ->" + eve.name + ":" + eve.body);
    }

    public void OnComplete(RALNOZA.Event.QCEvent eve)
    {
        Debug.LogWarning("OnComplete -> " + eve.ToString());
        // Expects a Complete event, whose body is the finished QCLoaderRequest; any other body
        // leaves qc null.
        QCLoaderRequest qc = eve.body as QCLoaderRequest;
        if (qc.resourceType== QCResourceType.AssetType.Texture2D)
        {
           
           
        }
        
        else if (qc.resourceType==QCResourceType.AssetType.JSON)
        {
            Debug.Log("json=" + qc.text);
        }
    }

    public void OnAllComplete(RALNOZA.Event.QCEvent eve)
    {
        Debug.LogWarning("OnAllComplete -> " + eve.ToString());
        // Unsubscribes these handlers from the shared loader, so they don't run for a later batch
        // unless they are added again.
        loader.RemoveEventListener(LoaderType.LoaderStatus.Progress, OnDownloadProgress);
        loader.RemoveEventListener(LoaderType.LoaderStatus.Complete, OnComplete);
        loader.RemoveEventListener(LoaderType.LoaderStatus.Error, OnError);
    }

    public void OnError(RALNOZA.Event.QCEvent eve)
    {
        Debug.Log("OnError -> " + eve.ToString());
    }
}

public class QCLoaderRequest
{
    /// <summary>
    /// 资源类型
    /// </summary>
    public QCResourceType.AssetType resourceType = QCResourceType.AssetType.Texture2D;
    /// <summary>
    /// 名字
    /// </summary>
    public string name = string.Empty;
    /// <summary>
    /// 获取资源路径
    /// </summary>
    public string url = string.Empty;
    /// <summary>
    /// Run by LoaderCore when the download finishes; for a house request, HouseLoader runs it once
    /// after all room files, with dics and houseJsonList filled.
    /// </summary>
    public Action<QCLoaderRequest> action;
    public Texture2D texture2D;
    public string text;
    public byte[] byteData;
    public AssetBundle assetBundle;

    public string id = string.Empty;
    public List<string> houseJsonList = new List<string>();
   public  Dictionary<string, Dictionary<string, string>> dics = new Dictionary<string, Dictionary<string, string>>();

    /// <summary>
    /// 添加一个新的加载器请求
    /// </summary>
    /// <param name="url"></param>
    /// <param name="assetType">资源类型</param>
    /// <param name="action"></param>
    /// <param name="name"></param>
    public QCLoaderRequest(string url, QCResourceType.AssetType assetType = QCResourceType.AssetType.JSON,
       Action<QCLoaderRequest> action = null, string name = "",string id="")
    {
        this.name = name;
        this.url = url;
        // The field's Texture2D initializer is always overwritten here, and this parameter
        // defaults to JSON.
        this.resourceType = assetType;
        this.action = action;
        this.id = id;
    }
}
