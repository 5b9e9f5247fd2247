/*
 * Maps error codes to Error_Code rows and resolves them to display text through TextDataManager.
 * Rows are loaded once on the first Instance access. They are keyed by their code column, not by
 * id, so GetRow and GetText both take an error code.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 错误码数据管理类
/// </summary>
public class ErrorCodeDataManager
{
    public static readonly string FileName = "ErrorCode";
    private static ErrorCodeDataManager _instance;

    /// <summary>
    /// 获得主动加载的次数
    /// </summary>
    public static int ReloadCount
    {
        get;
        private set;
    }

    /// <summary>
    /// 资源code 对应 错误数据
    /// </summary>
    private Dictionary<int, Error_Code> _dict = new Dictionary<int, Error_Code>();

    /// <summary>
    /// 获得单利
    /// </summary>
    public static ErrorCodeDataManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new ErrorCodeDataManager();
            }

            // ReloadAllInTable raises ReloadCount before it loads, so this branch runs only on the
            // first access.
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
        List<Error_Code> newlist = DataTool.FindAllInTable<Error_Code>();
        for (int i = 0; i < newlist.Count; i++)
        {
            // Two rows with the same code keep only the later one.
            _dict[newlist[i].code] = newlist[i];
        }
    }

    public int Count
    {
        get
        {
            return _dict.Count;
        }
    }

    public Dictionary<int, Error_Code> GetAll()
    {
        return _dict;
    }

    /// <summary>
    /// 通过资源code 获得资源数据
    /// </summary>
    /// <param name="code">资源code</param>
    /// <returns>资源数据</returns>
    public Error_Code GetRow(int code)
    {
        Error_Code data;
        // An unknown code returns null rather than throwing.
        if (_dict.TryGetValue(code, out data))
        {
            return data;
        }
        return null;
    }

    /// <summary>
    /// 通过资源code 获得错误文字
    /// </summary>
    /// <param name="code">资源code</param>
    /// <returns>错误文字</returns>
    public string GetText(int code)
    {
        // An unknown code yields an empty string and nothing is logged. A known code whose textId
        // is missing also yields an empty string, but TextDataManager logs that case.
        Error_Code data;
        if (_dict.TryGetValue(code, out data))
        {
            return TextDataManager.Instance.GetText(data.textId);
        }
        return string.Empty;
    }
}
