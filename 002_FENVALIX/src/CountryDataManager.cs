/*
 * Loads every Country row once into a dictionary keyed by id and serves it through a lazily
 * created shared instance. Later Instance calls skip loading because ReloadCount is already
 * nonzero.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 国家数据管理类
/// </summary>
public class CountryDataManager
{
    public static readonly string FileName = "Country";
    private static CountryDataManager _instance;

    /// <summary>
    /// 获得主动加载的次数
    /// </summary>
    public static int ReloadCount
    {
        get;
        private set;
    }

    /// <summary>
    /// 资源id 对应 资源数据
    /// </summary>
    private Dictionary<int, Country> _dict = new Dictionary<int, Country>();

    /// <summary>
    /// 获得单利
    /// </summary>
    public static CountryDataManager Instance
    {
        get
        {
            if(_instance == null)
            {
                _instance = new CountryDataManager();
            }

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
        // The count is raised before loading, so from this point on the Instance getter treats the
        // table as loaded.
        ReloadCount++;
        _dict.Clear();
        List<Country> newlist = DataTool.FindAllInTable<Country>();
        for (int i = 0; i < newlist.Count; i++)
        {
            // A later row with the same id replaces an earlier one.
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
    /// Returns the live dictionary, not a copy, so callers share and can change the manager's data.
    /// </summary>
    public Dictionary<int, Country> GetAll()
    {
        return _dict;
    }

    /// <summary>
    /// 通过资源id 获得资源数据
    /// </summary>
    /// <param name="id">资源id</param>
    /// <returns>资源数据</returns>
    public Country GetRow(int id)
    {
        Country data;
        if (_dict.TryGetValue(id, out data))
        {
            return data;
        }
        return null;
    }
}
