/*
 * Wraps DataTool calls on the SQLite table that links URLs and house ids to local file paths, and
 * returns lookup results through callbacks that run synchronously before each method returns.
 * FileHelper relies on this when it reads a local assigned inside those callbacks. Add inserts a
 * new row or updates the existing one for a URL.
 */
using System.Collections.Generic;
using System;
public class ResourceSpliteOperation 
{
    private static ResourceSpliteOperation _instance;

    public static ResourceSpliteOperation Instance
    {
        get
        {
            // Lazily creates the single instance and sets DataTool.FilePath on first access, so
            // the database file is chosen before any query made through this instance.
            if (_instance == null)
            {
                _instance = new ResourceSpliteOperation();
                DataTool.FilePath = "qchome.sqlite";
            }
            return _instance;
        }
    }

    public void ReadPathByUrl(string url, Action<string> path = null)
    {
        House_Asset asset = new House_Asset(url);
        // With no callback, an error is logged and the null-conditional invoke does nothing.
        if (path != null)
        {
            var b = DataTool.FindTable("path", asset);
            path?.Invoke(b);
        }
        else
        {
            UnityEngine.Debug.LogError("path  action  is null");
            path?.Invoke(string.Empty);
        }
    }
    public bool HasOneKey(string url, string houseId = null)
    {
        House_Asset asset = new House_Asset(url, houseId);
        // True whenever FindTable returns any non-null value for the path column.
        var b = DataTool.FindTable("path", asset);
        if (b != null)
        {
            return true;
        }
        else
        {
            return false;
        }
    }
    public void ReadAllPathByHouseId(string houseId, Action<string> allDataPath = null)
    {
        List<House_Asset> assetList = new List<House_Asset>();
        assetList = DataTool.FindMoreInTable<House_Asset>("houseid", houseId);


        string jsonData = string.Empty;
        // With no rows, the method returns without invoking the callback, so callers keep whatever
        // default they set.
        if (assetList.Count > 0)
        {
            foreach (var item in assetList)
            {
                jsonData += item.path + ",";
            }

            if (allDataPath != null)
            {
                // The paths are joined with trailing commas and the last comma is cut off. For
                // example, rows "a.json" and "b.json" give "a.json,b.json".
                allDataPath?.Invoke(jsonData.Substring(0, jsonData.Length - 1));
            }
        }
        else
        {
            return;
        }
    }
    public void Add(string url, string path, string houseId)
    {
        DebugConsole.Log("add:" + url + ",path:" + path);
        House_Asset asset = new House_Asset(url, path, houseId);
        // The existence check uses only the URL, so a repeated URL updates its row instead of
        // adding a duplicate.
        if (HasOneKey(url))
        {
            ModifyByUrl(url, path, houseId);
        }
        else
        {
            DataTool.InsertTable(asset);
        }
    }

    public void Add(House_Asset table)
    {
        if (table != null)
        {
            DataTool.InsertTable(table);
        }

    }
    public void Delete()
    { }
    public void ModifyByPath(string url, string path, string houseId)
    {
        House_Asset asset = new House_Asset(url, path, houseId);
        DataTool.UpdateTable(asset, new SearchCondition<House_Asset>((House_Asset obj) =>
        {
            obj.path = path;
            return obj;
        }));



    }
    public void ModifyByUrl(string url, string path, string houseId)
    {
        House_Asset asset = new House_Asset(url, path, houseId);
        DataTool.UpdateTable(asset, new SearchCondition<House_Asset>((House_Asset obj) =>
        {
            obj.url = url;
            return obj;
        }));
    }
}
