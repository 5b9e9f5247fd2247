/*
 * Caches text entries by ID and returns them as plain or formatted strings for QCConfig.language.
 * The first Instance access fills the cache from a language-specific table through
 * ReloadAllInTable. ReloadAll instead rebuilds the cache from the binary data file named by
 * FileName. Missing IDs are logged at Assert level and yield an empty string.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// 文字数据管理类
/// </summary>
public class TextDataManager
{
    public static readonly string FileName = "Text";
    private static TextDataManager _instance;

    /// <summary>
    /// 获得主动加载的次数
    /// </summary>
    public static int ReloadCount
    {
        get;
        private set;
    }

    /// <summary>
    /// 资源ID 对文字数据
    /// </summary>
    private Dictionary<int, TextData> _dict = new Dictionary<int, TextData>();

    /// <summary>
    /// 获得单利
    /// </summary>
    public static TextDataManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new TextDataManager();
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
    public void ReloadAll()
    {
        _dict.Clear();
        // The file starts with an Int32 record count, followed by that many records in the layout
        // TextData.Read expects.
        byte[] cc = RALNOZA.Core.Manager.Resource.QCResourceManager.Instance.LoadDataFile(FileName);

        using (MemoryStream ms = new MemoryStream(cc))
        {
            using (BinaryReader br = new BinaryReader(ms))
            {
                int count = br.ReadInt32();
                for (int i = 0; i < count; i++)
                {
                    TextData text = new TextData();
                    text.Read(br);
                    // A repeated ID replaces the earlier entry.
                    _dict[text.ID] = text;
                    text.AutoInit();
                }
            }
        }

        // The count is raised only after every record has been read, whereas ReloadAllInTable
        // raises it first.
        ReloadCount++;
    }

    /// <summary>
    /// 重新加载
    /// </summary>
    public void ReloadAllInTable()
    {
        ReloadCount++;
        _dict.Clear();
        List<TextData> dics = null;
        switch (RALNOZA.Core.Main.QCConfig.language)
        {
            case RALNOZA.Core.Main.QCDefaults.Language.ZH_CN:
                // The table query depends on the language: "zh" for ZH_CN and "en" for EN_US.
                dics = DataTool.FindMoreInTable<TextData>("zh", true);
                break;
            case RALNOZA.Core.Main.QCDefaults.Language.EN_US:
                dics = DataTool.FindMoreInTable<TextData>("en", true);
                break;
            default:
                break;
        }
       
        for (int i = 0; i < dics.Count; i++)
        {
            // Table rows carry only ID and TextZH, so entries loaded here serve TextZH from
            // GetText and GetTextFormat.
            _dict[dics[i].ID] = dics[i];
        }
    }

    public int Count
    {
        get
        {
            return _dict.Count;
        }
    }

    public Dictionary<int, TextData> GetAll()
    {
        return _dict;
    }

    /// <summary>
    /// 通过ID 获得文字数据
    /// </summary>
    /// <param name="id">资源ID</param>
    /// <returns>文字数据</returns>
    public TextData GetRow(int id)
    {
        TextData data;
        if (_dict.TryGetValue(id, out data))
        {
            return data;
        }
        return null;
    }

    /// <summary>
    /// 通过ID 获得文字
    /// </summary>
    /// <param name="id">资源ID</param>
    /// <returns>文字</returns>
    public string GetText(int id)
    {
        TextData data;
        // An absent id is logged and returns an empty string, never null.
        if (_dict.TryGetValue(id, out data))
        {
            return data.GetText();
        }
        DebugConsole.Log(LogType.Assert, string.Format("文字ID:{0}不存在", id));
        return string.Empty;
    }

    /// <summary>
    /// 获得文字并格式化
    /// </summary>
    /// <param name="id">文字ID</param>
    /// <param name="args">需要替换的字符</param>
    /// <returns>返回格式化的文字</returns>
    public string GetTextFormat(int id, params object[] args)
    {
        TextData data;
        if (_dict.TryGetValue(id, out data))
        {
            // args go to string.Format, which fills placeholders such as {0} in the stored text. A
            // placeholder index beyond args throws FormatException.
            return data.GetTextFormat(args);
        }
        DebugConsole.Log(LogType.Assert, string.Format("文字ID:{0}不存在", id));
        return string.Empty;
    }
}
