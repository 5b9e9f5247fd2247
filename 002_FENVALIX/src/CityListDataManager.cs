/*
 * Keeps every City row in memory, keyed by id, behind a lazily created shared instance. The first
 * Instance access loads the table through ReloadAllInTable. Later lookups either index or scan
 * that dictionary, and a reload replaces its contents in place.
 */
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// 城市列表数据管理类
/// </summary>
public class CityListDataManager
{
    public static readonly string FileName = "CityList";
    private static CityListDataManager _instance;

    /// <summary>
    /// 获得主动加载的次数
    /// </summary>
    public static int ReloadCount
    {
        get;
        private set;
    }

    /// <summary>
    /// 最近一次加载的城市列表
    /// </summary>
    private List<City> newlist;

    /// <summary>
    /// 资源id 对应 资源数据
    /// </summary>
    private Dictionary<int, City> dic = new Dictionary<int, City>();

    /// <summary>
    /// 获得单利
    /// </summary>
    public static CityListDataManager Instance
    {
        get
        {
            if(_instance == null)
            {
                _instance = new CityListDataManager();
            }

            // ReloadAllInTable raises ReloadCount at its start, so only the first access triggers
            // the load.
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
        dic.Clear();
        newlist = DataTool.FindAllInTable<City>();
        for (int i = 0; i < newlist.Count; i++)
        {
            // Rows that share an id overwrite earlier ones, so the last row wins.
            dic[newlist[i].id] = newlist[i];
        }
    }

    public int Count
    {
        get
        {
            return dic.Count;
        }
    }

    /// <summary>
    /// Returns the live dictionary, not a copy, so changes made by callers alter the manager's
    /// data.
    /// </summary>
    public Dictionary<int, City> GetAll()
    {
        return dic;
    }

    /// <summary>
    /// 通过资源id 获得资源数据
    /// </summary>
    /// <param name="id">资源id</param>
    /// <returns>资源数据</returns>
    public City GetRow(int id)
    {
        City data;
        if (dic.TryGetValue(id, out data))
        {
            return data;
        }
        return null;
    }

    /// <summary>
    /// 按拼音排序
    /// </summary>
    public Dictionary<string, List<City>> GetCityGroupOrderByLetterDict()
    {
        Dictionary<string, List<City>> dictCityDistrict = new Dictionary<string, List<City>>();
        // Groups cities by their sort string and sorts each group by id. Example: sort "A" with
        // ids 5 and 2 plus sort "B" with id 3 gives {"A": [2, 5], "B": [3]}. Add never meets a
        // duplicate key because GroupBy yields each key once.
        var cc = GetAll().Values.ToList().OrderBy(item => { return item.sort; })
            .GroupBy(item => new { item.sort }, item => item, (key, data) => new { Key = key, Source = data });
        foreach (var item in cc)
        {
            dictCityDistrict.Add(item.Key.sort, item.Source.OrderBy(t => { return t.id; }).ToList());
        }
        return dictCityDistrict;
    }

    /// <summary>
    /// 根 据城市名获取
    /// </summary>
    /// <param name="cityName"></param>
    /// <returns></returns>
    public List<City> GetContainsCityName(string cityName)
    {
        List<City> dics = new List<City>();
        foreach (var kv in GetAll())
        {
            // This is an ordinal substring match on remarks, so an empty cityName matches every
            // city.
            if (kv.Value.remarks.Contains(cityName))
            {
                dics.Add(kv.Value);
            }
        }
        return dics;
    }

    /// <summary>
    /// 根据城市编号获取
    /// </summary>
    /// <param name="cityCode"></param>
    /// <returns></returns>
    public City GetDataByCityCode(string cityCode)
    {
        // int.Parse throws for text that is not a whole number, so callers must pass a numeric
        // code. The first match found while enumerating the dictionary is returned.
        int code = int.Parse(cityCode);
        foreach (var kv in GetAll())
        {
            if (kv.Value.cityCode == code)
            {
                return kv.Value;
            }
        }
        return null;
    }

    /// <summary>
    /// 根据城市编号获取
    /// </summary>
    /// <param name="cityCode"></param>
    /// <returns></returns>
    public City NewGetDataByCityCode(int cityCode)
    {
        foreach (var kv in GetAll())
        {
            if (kv.Value.cityCode == cityCode)
            {
                return kv.Value;
            }
        }
        return null;
    }
}
