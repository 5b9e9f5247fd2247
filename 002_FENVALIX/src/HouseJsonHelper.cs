//作为解析Json的需要的一些辅助函数

using UnityEngine;

/// <summary>
/// String helpers for the house and room JSON URLs that HouseLoader, QCLoader and QCJsonLoader work
/// with.
/// </summary>
public class HouseJsonHelper
{
    /// <summary>
    /// 当存在Json没有后缀名.json时，拼接字符串
    /// </summary>
    /// <param name="jsonUrl">modern2</param>
    /// <param name="pathUrl">所在目录的url</param>
    /// <returns></returns>
    public static string JoinUrl(string jsonUrl, string pathUrl)
    {
        pathUrl += "room_" + jsonUrl + ".json";
        return pathUrl;
    }
    /// <summary>
    /// 根据一个经过处理json路径获取id
    /// </summary>
    /// <param name="url">json文件的url</param>
    /// <returns></returns>
    public static string GetIdFromMainUrl(string url)
    {
        if (url!=null)
        {
            //去掉路径最后一个房间RoomID后的内容
            url = url.Substring(0, url.LastIndexOf('/')+1);

            return SubStringPath(url);
        }
        return string.Empty;
    }

    /// <summary>
    /// 获取文件夹的名字 用于新建文件夹存Json文件
    /// </summary>
    /// <param name="urlpath"></param>
    /// <returns></returns>
    private static string SubStringPath(string urlpath)
    {
        // Drops the trailing '/' and returns what follows the previous '/'; a string with no '/'
        // makes Substring throw.
        int end = urlpath.LastIndexOf('/');
        string str2 = urlpath.Substring(0, end);
        int start = str2.LastIndexOf('/');
        string str3 = str2.Substring(start + 1);
        return str3;
    }

    /// <summary>
    /// 通过URL判断文件名是否是 house开头
    /// </summary>
    /// <param name="url"></param>
    /// <returns></returns>
    public static bool CheckUrlIsMainHouse(string url)
    {
        if (url!=null)
        {
            // Takes the file name minus its last five characters: "house_a.json" gives "house_a"
            // and passes, while "room_modern2.json" gives "room_modern2" and fails.
            string threeNumbers = url.Substring(url.LastIndexOf('/')+1, url.Length- 7 - url.LastIndexOf('/')+1);
            if(threeNumbers.StartsWith("house"))
            {
                return true;
            }
            else
            {
                return false;
            }

        }
        return false;
    }

    public string GetUrlByHouseId(string houseId)
    {
        if (houseId!=null)
        {
        }

        return string.Empty;
    }
}
