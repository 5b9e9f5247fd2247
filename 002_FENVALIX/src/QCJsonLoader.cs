/*
 * Downloads a batch of JSON files one at a time through a coroutine and writes each one to local
 * storage. The first file of a batch whose name starts with "house" fixes the folder <extended
 * storage>/Json/House/<parent folder>/ and is handed to AnalysisHouseJsonVO; every other file is
 * written into jsonPath. Distinct texts are gathered in jsonFile. When the list empties,
 * HOUSELOAD_FAIL or HOUSELOAD_SUCCESSFUL, the latter with the texts and the folder name, is sent
 * through QCMessageManager and the batch state is reset.
 */
using BestHTTP;
using DG.Tweening;
using RALNOZA.Core.Manager;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;

public class QCJsonLoader : MonoBehaviour
{
    public static QCJsonLoader instance { get { return _instance; } }
    static QCJsonLoader _instance;
    /// <summary>
    /// 每一个solution 的House请求数据发送完毕时发出的消息  存储在 body
    /// </summary>
    public const string HOUSELOAD_SUCCESSFUL = "houseload_successful";
    /// <summary>
    /// 失败情况下发送消息
    /// </summary>
    public const string HOUSELOAD_FAIL = "houseload_fail";
    public const string HOUSELOAD_LOADING = "houseload_loading";
    void Awake()
    {
        _instance = this;
    }

    bool _isRunning = false;
    public bool isRunning { get { return _isRunning; } set { _isRunning = value; } }

    List<QCJsonLoaderRequest> list = new List<QCJsonLoaderRequest>();
    string jsonFileName;
    Queue<QCJsonLoaderRequest> renderRueue = new Queue<QCJsonLoaderRequest>();
    /// <summary>
    /// Only the first house file of a batch sets jsonPath. Every later file is written relative to it.
    /// </summary>
    public bool flag = true;

    public bool IsSuccess = true;

    public string jsonPath = string.Empty;
    private List<string> jsonFile = new List<string>();
    public void Add(QCJsonLoaderRequest req)
    {
        Add(req, false);
    }

    /// <summary>
    /// A high-priority request goes first in the list; a coroutine is started only when none is
    /// running, and otherwise the running one picks the request up later.
    /// </summary>
    public void Add(QCJsonLoaderRequest req, bool isHighPriority)
    {
        if (req == null)
            return;
        if (isHighPriority)
            list.Insert(0, req);
        else
            list.Add(req);
        Debug.Log(!isRunning);
        Debug.Log(list.Count);
        if (!isRunning)
            StartCoroutine(Load());
    }

    IEnumerator Load()
    {
        isRunning = true;
        var loadRequest = list[0];
        // An empty url is skipped without a download and is only removed from the list.
        if (loadRequest.url != string.Empty)
        {
            var www = new WWW(loadRequest.url);
            yield return www;
            var strJson = www.text;
            DebugConsole.Log(loadRequest.url);
            if (www.error != null)
            {
                // IsSuccess is cleared by any download error and set again only when a batch's
                // first house file is handled.
                IsSuccess = false;
                DebugConsole.LogWarning(www.error);
            }
            else if (strJson != null)
            {
                bool IsExitSameFile = false;
                // Texts are compared whole, so two files with identical content are kept once in
                // jsonFile, though both are still written to disk.
                for (int i = 0; i < jsonFile.Count; i++)
                {
                    if (jsonFile[i] == strJson)
                    {
                        IsExitSameFile = true;
                    }
                }

                if (IsExitSameFile == false)
                {
                    jsonFile.Add(strJson);
                }
                Debug.LogError("jsonLoader:" + loadRequest.url);
                // Drops the folder and the last five characters (".json"): ".../b12/house_a.json"
                // gives "house_a", and WriteJsonFile adds ".json" back.
                string jsonName = loadRequest.url.Substring(loadRequest.url.LastIndexOf('/') + 1, loadRequest.url.Length - 7 - loadRequest.url.LastIndexOf('/')+ 1);
                if (flag && jsonName.StartsWith("house"))
                {
                    IsSuccess = true;
                    string fullPath = FilesPathUtil.GetLocalFilePathInExtendStorage() + "/Json";
                    CreateDir(fullPath);
                    fullPath += "/House";
                    CreateDir(fullPath);
                    string url = loadRequest.url;
                    Debug.Log("下载的url：" + url);
                    url = url.Substring(0, url.LastIndexOf('/') + 1);
                    // Example: ".../b12/" gives folder "b12", so jsonPath becomes
                    // <storage>/Json/House/b12/.
                    jsonFileName = SubStringPath(url);
                    DebugConsole.Log("文件夹名字：" + jsonFileName);
                    CreateDir(fullPath + "/" + jsonFileName);
                    DebugConsole.Log("house文件名字：" + jsonName);
                    jsonPath = fullPath + "/" + jsonFileName + "/";
                    DebugConsole.Log("json文件夹地址：" + jsonPath);
                    WriteJsonFile(jsonPath + jsonName, strJson);
                    flag = false;
                    TSingleton<AnalysisHouseJsonVO>.Instance.Analysis(strJson, url);
                 }
                else
                {
                    WriteJsonFile(jsonPath + jsonName, strJson);
                }
            }
            else
            {
                DebugConsole.LogWarning($"QCJsonLoader -> Load：加载到的json文件为空！url = " + loadRequest.url);
            }
        }
        // Removal is by reference, not by index, because a high-priority Add may have put another
        // request at the front while this one was downloading.
        list.Remove(loadRequest);
        if (list.Count == 0)
        {
            isRunning = false;
            if (!IsSuccess)
            {
                QCMessageManager.instance.Dispatch(HOUSELOAD_FAIL);
            }
            else
            {
                QCMessageManager.instance.Dispatch(HOUSELOAD_SUCCESSFUL, jsonFile, jsonFileName);
            }
            DebugConsole.Log(jsonFileName);
            // A new list is made instead of clearing the old one, so the list handed to the
            // success message keeps its contents.
            jsonFile = new List<string>();
            jsonFileName = string.Empty;
            flag = true;
        }
        else
        {
            // Each file gets a new coroutine; isRunning stays true between them.
            StartCoroutine(Load());
        }
    }

    private void CreateDir(string path)
    {
        if (!Directory.Exists(path))
        {
            Directory.CreateDirectory(path);
        }
    }

    string SubStringPath(string urlpath)
    {
        int end = urlpath.LastIndexOf('/');
        string str2 = urlpath.Substring(0, end);
        int start = str2.LastIndexOf('/');
        return str2.Substring(start + 1);
    }
    private void WriteJsonFile(string Path, string str)
    {
        File.WriteAllText(Path + ".json", str, System.Text.UTF8Encoding.UTF8);
    }
}

/// <summary>
/// Describes one JSON download for QCJsonLoader, which reads only url.
/// </summary>
public class QCJsonLoaderRequest
{
    /// <summary>
    /// 获取资源路径
    /// </summary>
    public string url = string.Empty;
    /// <summary>
    /// 资源类型
    /// </summary>
    public QCResourceType.AssetType resourceType = QCResourceType.AssetType.JSON;
    public QCJsonLoaderRequest(string url = "", QCResourceType.AssetType resourceType = QCResourceType.AssetType.JSON)
    {
        this.url = url;
        this.resourceType = resourceType;
    }
}
