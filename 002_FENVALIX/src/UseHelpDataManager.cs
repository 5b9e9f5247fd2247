/*
 * Loads every Help row once into a dictionary keyed by id and returns rows by id through a lazily
 * created shared instance.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 使用帮助数据管理类
/// </summary>
public class UseHelpDataManager
{
    public static readonly string FileName = "UseHelp";
    private static UseHelpDataManager _instance;
    /// <summary>
    /// 获得主动加载的次数
    /// </summary>
    public static int ReloadCount
    {
        get;
        private set;
    }

    /// <summary>
    /// 资源ID 对帮助数据
    /// </summary>
    private Dictionary<int, Help> _dict = new Dictionary<int, Help>();

    /// <summary>
    /// 获得单利
    /// </summary>
    public static UseHelpDataManager Instance
    {
        get
        {
            if(_instance == null)
            {
                _instance = new UseHelpDataManager();
            }

            // Loading runs only while ReloadCount is 0, and ReloadAllInTable raises it first, so
            // later accesses return the cached data.
            if (ReloadCount == 0)
            {
                _instance.ReloadAllInTable();
            }
            return _instance;
        }
    }


    /// <summary>
    /// 重新加载
    /// </summary>
    public void ReloadAllInTable()
    {
        ReloadCount++;
        _dict.Clear();
        List<Help> newlist = DataTool.FindAllInTable<Help>();
        for (int i = 0; i < newlist.Count; i++)
        {
            // Rows with a repeated id keep only the last one.
            _dict[newlist[i].id] = newlist[i];
        }
    }

    public int Count
    {
        get
        {
            return _dict.Count;
        }
    }

    /// <summary>
    /// Returns the live dictionary, not a copy, so callers that change it change the manager's
    /// data.
    /// </summary>
    public Dictionary<int, Help> GetAll()
    {
        return _dict;
    }

    /// <summary>
    /// 通过ID 获得帮助数据
    /// </summary>
    /// <param name="id">资源ID</param>
    /// <returns>帮助数据</returns>
    public Help GetRow(int id)
    {
        Help data;
        // An unknown id returns null rather than throwing.
        if (_dict.TryGetValue(id, out data))
        {
            return data;
        }
        return null;
    }
}
