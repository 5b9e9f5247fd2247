/*
 * Stores downloaded JSON text and textures under Application.persistentDataPath, and records in
 * ResourceSpliteOperation's SQLite table which local file belongs to which URL and house id.
 * SaveFileToLocal derives a file name from the URL, writes the file through WriteFileToLocal and
 * then stores the url/path/id row. The Get* methods go the other way: they look the path up in
 * that table and read the file back. Texture files carry their pixel size in the name, for example
 * "(1024_768)", and ParsePathGetWidthHight parses it out again when building a Texture2D or
 * Sprite. Every lookup relies on ResourceSpliteOperation running its callbacks before it returns.
 */
using System;
using System.IO;
using UnityEngine;
using Newtonsoft.Json;
using System.Collections.Generic;

public class FileHelper
{
    /// <summary>
    /// Folder roots under persistentDataPath. JSON saved by SaveFileToLocal goes to HouseJsonPath
    /// and textures go to normalTeturePath.
    /// </summary>
    private static readonly string NormalJsonPath = Application.persistentDataPath + "/Json/Normal";
    private static readonly string HouseJsonPath = Application.persistentDataPath + "/Json/House";
    private static readonly string normalTeturePath = Application.persistentDataPath + "/Texture/Normal";
    private static readonly string normalBytePath = Application.persistentDataPath + "/Byte";
    private static readonly string normalBundlePath = Application.persistentDataPath + "/Bundle";
    private static readonly string configPath = Application.persistentDataPath + "/Config";

    /// <summary>
    /// Creates the folder if it is missing. An existing folder only produces a warning, so this can
    /// be called before every write.
    /// </summary>
    private static void CreatDirectory(string path)
    {
        if (Directory.Exists(path))
        {
            Debug.LogWarning("FileHelper -> CreatDirectory：目录已存在！" + path);
            return;
        }
        Directory.CreateDirectory(path);
    }
    /// <summary>
    /// Deletes the folder together with all of its files and subfolders. A missing folder only logs
    /// a warning and returns.
    /// </summary>
    public static void DeleteDirectory(string path)
    {
        if (!Directory.Exists(path))
        {
            Debug.LogWarning("FileHelper -> CreatDirectory：目录不存在！" + path);
            return;
        }
        Directory.Delete(path, true);
    }
    /// <summary>
    /// Creates the parent folder, taken as everything before the last '/', and then writes through
    /// CreateText, which replaces any existing file. WriteLine adds a line break after the JSON.
    /// </summary>
    private static void SaveJsonToLocal(string path, string json)
    {
        if (!Directory.Exists(path.Substring(0, path.LastIndexOf('/'))))
        {
            Directory.CreateDirectory(path.Substring(0, path.LastIndexOf('/')));
        }

        FileInfo t = new FileInfo(path);
        StreamWriter sw = t.CreateText();

        sw.WriteLine(json);
        sw.Close();
        sw.Dispose();
    }
    /// <summary>
    /// The bytes written are PNG-encoded even though SaveFileToLocal names the file with a .data
    /// extension. FileMode.Create truncates an existing file first.
    /// </summary>
    private static void SaveTextureToLocal(Texture2D texture, string path)
    {
        byte[] bytes = texture.EncodeToPNG();
        using (var fileStream = new FileStream(path, FileMode.Create, FileAccess.Write))
        {
            fileStream.Write(bytes, 0, bytes.Length);
            fileStream.Close();
        }
    }

    /// <summary>
    /// 加载JSON=>string
    /// </summary>
    public static string GetJsonFromLocalByPath(string path)
    {
        // A missing file yields string.Empty rather than null, and GetHouseJsonByAllPath tests for
        // that empty string.
        if (!File.Exists(path))
        {
            Debug.LogWarning("FileHelper -> Load：文件不存在！" + path);
            return string.Empty;
        }
        FileStream fs = new FileStream(path, FileMode.Open);
        StreamReader sr = new StreamReader(fs);
        string result = sr.ReadToEnd();
        sr.Close();
        fs.Close();
        return result;
    }
    /// <summary>
    /// Resolves the URL to its recorded local path first. If the lookup yields an empty or null
    /// path, File.Exists returns false and string.Empty comes back.
    /// </summary>
    public static string GetJsonFromLocalByUrl(string url)
    {
        return GetJsonFromLocalByPath(GetLocalPathBySqlite(url));
    }

    /// <summary>
    /// allPath is a comma-separated list of file paths, as built by ReadAllPathByHouseId, and each
    /// file with non-empty content is added under its own path as key. Example: for "a.json,b.json"
    /// where only a.json exists, the callback gets a one-entry dictionary. If no file loads, or
    /// allPath is null, the callback gets null.
    /// </summary>
    private static void GetHouseJsonByAllPath(string allPath, Action<Dictionary<string, string>> onLoaded)
    {
        Dictionary<string, string> jsonDic = new Dictionary<string, string>();
        if (allPath != null)
        {
            string[] all = allPath.Split(',');
            foreach (string item in all)
            {
                if (GetJsonFromLocalByPath(item) != string.Empty && GetJsonFromLocalByPath(item) != null)
                {
                    jsonDic.Add(item, GetJsonFromLocalByPath(item));
                }
            }
            if (jsonDic.Count > 0)
            {
                onLoaded?.Invoke(jsonDic);
            }
            else
            {
                onLoaded?.Invoke(null);
            }
        }
        else
        {
            onLoaded?.Invoke(null);
        }
    }
    public static void GetHouseJsonByHouseId(string houseId, Action<Dictionary<string, string>> dic)
    {
        // When houseId or the callback is null, nothing is invoked at all.
        if (houseId != null && dic != null)
        {
            string allPath = GetLocalPathBySqlite(string.Empty, houseId);
            // When the house has no rows, the lookup leaves allPath as string.Empty, not null, so
            // the call still reaches GetHouseJsonByAllPath. There the single empty path fails to
            // load and the callback receives null.
            if (allPath == null)
            {
                dic?.Invoke(null);
                return;
            }
            //监测到存在本地json的时候才会调起获取json的方法
            GetHouseJsonByAllPath(allPath, dic);
        }
    }

    /// <summary>
    /// 删除文件
    /// </summary>
    public static bool DeleteFile(string path)
    {
        // Returns false, after logging, when the file is missing, so the result tells whether a
        // delete actually happened.
        if (!File.Exists(path))
        {
            Debug.LogWarning("FileHelper -> DeleteFile：文件不存在！" + path);
            return false;
        }

        File.Delete(path);
        return true;
    }
    /// <summary>
    /// 将url和path写入数据库
    /// </summary>
    private static void WriteUrlAndPathToLocal(string url, string path,string id)
    {
        // Inserts a new row, or updates the existing one when the URL is already recorded; see
        // ResourceSpliteOperation.Add.
        ResourceSpliteOperation.Instance.Add(url, path, id);
    }

    /// <summary>
    /// 根据url和房源id查询对应的本地路径
    /// </summary>
    public static string GetLocalPathBySqlite(string url, string id = null)
    {
        // The local is assigned inside the callbacks, which ResourceSpliteOperation invokes
        // synchronously, so it already holds the result when it is returned.
        string path = string.Empty;
        if (url != null && url != string.Empty)
        {
            ResourceSpliteOperation.Instance.ReadPathByUrl(url, (string a) =>
            {
                path = a;
            });
            return path;
        }
        else
        {
            //如果url=null hosueid=null/！null
            ResourceSpliteOperation.Instance.ReadAllPathByHouseId(id, (string a) =>
            {
                path = a;
            });
            // With no URL, the house id is queried and the result is all of its paths joined by
            // commas. If the house has no rows the callback never runs, and string.Empty is
            // returned.
            return path;
        }
    }
    /// <summary>
    /// Uses the same lookup as GetLocalPathBySqlite and returns true only for a non-empty result.
    /// When both arguments are null, the house-id query runs with null.
    /// </summary>
    public static bool CheckLocalPathIsContained(string url = null, string id = null)
    {
        string path = string.Empty;
        if (url != null && url != string.Empty)
        {
            ResourceSpliteOperation.Instance.ReadPathByUrl(url, (string a) =>
            {
                path = a;
            });
        }
        else
        {
            //如果url=null hosueid=null/！null
            ResourceSpliteOperation.Instance.ReadAllPathByHouseId(id, (string a) =>
            {
                path = a;
            });
        }

        if (string.IsNullOrEmpty(path))
        {
            return false;
        }
        return true;
    }
    /// <summary>
    /// url需附带参数
    /// </summary>
    public static void SaveFileToLocal(string url, QCResourceType.AssetType resourceType, Texture2D texture, string text, string id = "", bool saveSqlite = true)
    {
        // A null URL saves no file and records no row.
        if (url == null)
        {
            return;
        }
        string path = string.Empty;
        switch (resourceType)
        {
            case QCResourceType.AssetType.JSON:
                // JSON is stored under HouseJsonPath with a name from GetDirNameByUrl. For
                // example, "a/b/list_house.json?p=1" becomes HouseJsonPath + "/house.json".
                if (id != string.Empty)
                {
                    path = HouseJsonPath + @"/" + GetDirNameByUrl(url) + ".json";
                }
                else
                {
                    path = HouseJsonPath + @"/" + GetDirNameByUrl(url) + ".json";
                }
                WriteFileToLocal(path, url, text);
                break;
            // For a 1024×768 texture from "a/b/img_room.png", the file becomes normalTeturePath +
            // "/room(1024_768).data". The texture argument must be non-null here, because its
            // width and height are read.
            case QCResourceType.AssetType.Texture2D:
                //文件名中记录宽高（为前端进行裁切或放大操作）
                path = normalTeturePath + @"/" + GetDirNameByUrl(url) + "(" + texture.width + "_" + texture.height + ").data";
                WriteFileToLocal(path, url, null, texture);
                break;
            // Byte and AssetBundle write no file, so path stays string.Empty, and that empty path
            // is what gets recorded when saveSqlite is true.
            case QCResourceType.AssetType.Byte:
                break;
            case QCResourceType.AssetType.AssetBundle:
                break;
        }
        //加载时不需要写url与path的关系
        if (saveSqlite)
        {
            WriteUrlAndPathToLocal(url, path, id);
        }
    }

    /// <summary>
    /// Takes the last path segment before any query string, keeps the text after its last '_' and
    /// cuts at the first '.'. For example, "a/b/list_house.v2.json?p=1" gives "house". A null URL
    /// gives string.Empty. Different URLs ending in the same name map to the same file, so a later
    /// save overwrites an earlier one.
    /// </summary>
    private static string GetDirNameByUrl(string url)
    {
        string textureName = string.Empty;
        if (url != null)
        {
            string[] unSave = url.Split('?');
            string[] saveName = unSave[0].Split('/');
            string[] onlyName = saveName[saveName.Length - 1].Split('_');
            textureName = onlyName[onlyName.Length - 1].Split('.')[0];
        }
        return textureName;
    }

    /// <summary>
    /// 将文件写入本地
    /// </summary>
    /// <param name="path">本地路径</param>
    /// <param name="url">文件的URL地址</param>
    /// <param name="json">json 文本</param>
    /// <param name="texture2D">图片</param>
    private static void WriteFileToLocal(string path, string url, string json, Texture2D texture2D = null)
    {
        // A non-null json selects the JSON write. A null json means a texture write, which needs
        // texture2D.
        if(path==null)
        {
            Debug.Log("WriteFileToLocal: path is null");
            return;
        }

        // Both JSON folders are created, although only the given path is written. CreatDirectory
        // merely warns when they already exist.
        if (json != null)
        {
            CreatDirectory(NormalJsonPath);
            CreatDirectory(HouseJsonPath);
        }
        else
        {
            CreatDirectory(normalTeturePath);
        }

        // With a null URL the folders are still created, but no file is written.
        if (url != null)
        {
            if (json != null)
            {
                SaveJsonToLocal(path, json);
            }
            else
            {
                SaveTextureToLocal(texture2D, path);
            }
        }
        else
        {
            Debug.Log("url  is null");
        }
    }

    /// <summary>
    /// 读取本地路径下的图片字节
    /// </summary>
    /// <param name="path">本地路径</param>
    public static byte[] LoadImageFromLocal(string path)
    {
        // Returns null for a missing path, and both GetTexture2DByPath and GetTexture2DByUrl use
        // that as their not-found signal.
        if (!File.Exists(path))
        {
            Debug.LogWarning("FileHelper -> Load：文件不存在！" + path);
            return null;
        }
        FileStream fileStream = new FileStream(path, FileMode.Open, FileAccess.Read);

        fileStream.Seek(0, SeekOrigin.Begin);
        // The whole file is read into one buffer sized from the stream length.
        byte[] bytes = new byte[fileStream.Length];
        fileStream.Read(bytes, 0, (int)fileStream.Length);

        fileStream.Close();
        fileStream.Dispose();
        fileStream = null;

        return bytes;
    }
    public static Texture2D GetTexture2DByPath(string path)
    {
        byte[] bytes = LoadImageFromLocal(path);
        // The size defaults to 100×100 when the file name has no "(w_h)" part. LoadImage then
        // resizes the texture to the decoded image anyway.
        int width = 100;
        int height = 100;
        if (bytes != null)
        {
            ParsePathGetWidthHight(path,//传入路径，调取方法
            (int a) =>//获取宽
            {
                width = a;
            },
            (int b) =>//获取高
            {
                height = b;
            });
            Texture2D theTexture = new Texture2D(width, height);
            theTexture.LoadImage(bytes);

            return theTexture;
        }
        //如果不存，返回null
        return null;
    }
    public static Texture2D GetTexture2DByUrl(string url)
    {
        // Works like GetTexture2DByPath after resolving the URL to its recorded local path.
        string path = GetLocalPathBySqlite(url);
        byte[] bytes = LoadImageFromLocal(path);
        int width = 100;
        int height = 100;
        if (bytes != null)
        {
            ParsePathGetWidthHight(path,//传入路径，调取方法
            (int a) =>//获取宽
            {
                width = a;
            },
            (int b) =>//获取高
            {
                height = b;
            });
            Texture2D theTexture = new Texture2D(width, height);
            theTexture.LoadImage(bytes);

            return theTexture;
        }
        //如果不存，返回null
        return null;
    }

    /// <summary>
    /// 通过本地路径，转换为Sprite
    /// </summary>
    public static Sprite GetSprite(string path)
    {
        // The sprite rectangle uses the size stored in the file name, or 100×100 when there is
        // none.
        int width = 100;
        int height = 100;
        if (path != null)
        {
            ParsePathGetWidthHight(path,//传入路径，调取方法
            (int a) =>//获取宽
            {
                width = a;
                Debug.Log("width:" + a);
            },
            (int b) =>//获取高
            {
                height = b;
                Debug.Log("height:" + b);
            });
            Debug.Log("height:" + height + ",width:" + width);
            Texture2D theTexture = new Texture2D(width, height);
            // When the file can't be loaded, the blank texture created above is kept, so a missing
            // file still yields a blank sprite of the parsed size.
            if (GetTexture2DByPath(path) != null)
            {
                theTexture = GetTexture2DByPath(path);
            }


            // A pivot of Vector2.zero puts the sprite's origin at its bottom-left corner.
            return Sprite.Create(theTexture, new Rect(0, 0, width, height), Vector2.zero);
        }
        else
        {
            //如果传入的路径为null，则返回为null
            return null;
        }

    }

    /// <summary>
    /// 使用查询出来的本地文件名解析出图片的宽高
    /// </summary>
    public static void ParsePathGetWidthHight(string path, Action<int> width, Action<int> height)
    {
        // A null path, or one without a "(" part, leaves both callbacks uncalled, so callers keep
        // their defaults.
        if (path!=null)
        {
            if (path.Contains("("))
            {
                // Splitting on both brackets turns ".../room(1024_768).data" into ["…/room",
                // "1024_768", ".data"], so element 1 holds "width_height". The callbacks run only
                // when both numbers are present, and a non-numeric part makes float.Parse throw.
                string[] wh = path.Split('(', ')');
                if (wh.Length >= 2)
                {
                    string[] whArr = wh[1].Split('_');
                    if (whArr.Length > 1)
                    {
                        width?.Invoke((int)float.Parse(whArr[0]));
                        height?.Invoke((int)float.Parse(whArr[1]));
                    }
                    else Debug.Log("cao xiaoyu 1");
                }
                else Debug.Log("cao  xiao yu 2");
            }
            else Debug.LogError("cao meiyou (");
        }
    }

    /// <summary>
    /// 保存图片
    /// </summary>
    private static void SaveTexture2D(string path, Texture2D texture2D)
    {
        Debug.Log("Save Path:" + path);
        // Encodes as JPG and overwrites any existing file at path.
        byte[] bytes = texture2D.EncodeToJPG();
        File.WriteAllBytes(path, bytes);
    }
}
