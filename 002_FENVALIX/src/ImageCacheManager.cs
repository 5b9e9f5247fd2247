/*
 * Caches images at three levels: decoded textures in TextureCacheDict keyed by URL, raw bytes in
 * ImageDict keyed by a file name derived from the URL, and files in a folder under the
 * extended-storage path. ReadImageByUrl tries these in that order and hands anything missing to
 * ImageDownloadManager. Finished downloads come back through WriteImage and WriteTexture, which
 * fill the disk, byte and texture caches. Only the byte cache has a size limit; this class never
 * trims TextureCacheDict.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// 图片缓存管理器
/// </summary>
public class ImageCacheManager : TSingleton<ImageCacheManager>
{
    #region 成员变量
    /// <summary>
    /// 图片储存路径的一级根目录
    /// </summary>
    const string DirPath = "/fimgcache/";
    /// <summary>
    /// 扩展名
    /// </summary>
    public const string fileExtension = ".png";
    /// <summary>
    /// 图片的最大缓存数量
    /// </summary>
    const int ImageMaxCount = 10;

    /// <summary>
    /// File写入的目录根路径
    /// </summary>
    string tempPath = FilesPathUtil.GetLocalFilePathInExtendStorage();

    /// <summary>
    /// DirPath begins and ends with '/', so file names are appended directly to this folder path.
    /// </summary>
    private string dirFilePath = FilesPathUtil.GetLocalFilePathInExtendStorage() + DirPath;

    /// <summary>
    /// 文件名对应的图片字节缓存
    /// </summary>
    public Dictionary<string, byte[]> ImageDict = new Dictionary<string, byte[]>();

    /// <summary>
    /// url，filename
    /// </summary>
    private Dictionary<string, string> StrCacheDict = new Dictionary<string, string>();

    /// <summary>
    /// 用于缓存Texture的字典
    /// </summary>
    public Dictionary<string, ImageLoaderData> TextureCacheDict = new Dictionary<string, ImageLoaderData>();
    #endregion

    #region 成员方法
    /// <summary>
    /// 获取图片缓存目录，不存在时创建
    /// </summary>
    /// <returns></returns>
    private string GetFileDirRootPath()
    {
        // Creates the folder on first use. Every disk read and write in this class gets its folder
        // through here.
        if (!Directory.Exists(dirFilePath))
        {
            Directory.CreateDirectory(dirFilePath);
        }
        return dirFilePath;
    }

    /// <summary>
    /// 写图片bytes流
    /// </summary>
    /// <param name="bytes"></param>
    /// <param name="fileName"></param>
    public void WriteImage(byte[] bytes, string fileName)
    {
        //获得根目录
        string rootDirPath = GetFileDirRootPath();
        // The same file name serves as the disk file name and as the byte-cache key.
        string imgHash = fileName;
        string path = rootDirPath + fileName;
        try
        {

            using (var fileStream = new FileStream(path, FileMode.OpenOrCreate, FileAccess.Write))
            {
                fileStream.Write(bytes, 0, bytes.Length);
            }
            //存入字典缓存
            SaveImage(imgHash, bytes);
        }
        catch (Exception)
        {
            // Any exception ends the call silently. The byte cache is updated only after the write
            // has succeeded.
            return;
        }
    }

    /// <summary>
    /// 根据url读取图片信息：依次查找Texture缓存、字节缓存、本地文件，都没有时下载
    /// </summary>
    public void ReadImageByUrl(string url, string modelName, Action<bool, ImageLoaderData> rAction)
    {
        if (string.IsNullOrEmpty(url))
        {
            rAction(false, null);
            return;
        }

        //优先使用内存中已加载的Texture
        ImageLoaderData loaderData;
        // A texture hit increments the reference count and refreshes its timestamp, and the
        // callback runs before this method returns.
        if (TextureCacheDict.TryGetValue(url, out loaderData))
        {
            loaderData.AddRefrence();
            rAction(true, loaderData);
            return;
        }

        string fileName;
        // The URL-to-file-name conversion is computed once per URL and then reused.
        if (!StrCacheDict.TryGetValue(url, out fileName))
        {
            fileName = UrlToFileName(url);
            StrCacheDict.Add(url, fileName);
        }

        //字节缓存中查找
        byte[] cachedBytes;
        if (ImageDict.TryGetValue(fileName, out cachedBytes))
        {
            // The 10×10 size is only a placeholder, because LoadImage resizes the texture to the
            // decoded image. The new ImageLoaderData starts with RefCount 1 and is cached by URL
            // after the callback has run.
            Texture2D texture = new Texture2D(ImageMaxCount, ImageMaxCount);
            texture.LoadImage(cachedBytes);
            ImageLoaderData imageLoaderData = new ImageLoaderData(url, modelName, texture);
            rAction(true, imageLoaderData);
            TextureCacheDict.Add(url, imageLoaderData);
            return;
        }

        //本地缓存文件中查找，不存在则加入下载队列
        try
        {
            string filePath = GetFileDirRootPath() + fileName;
            // A disk hit also refills the byte cache. Otherwise the request is queued, and rAction
            // runs later from the download coroutine.
            if (File.Exists(filePath))
            {
                byte[] fileBytes = File.ReadAllBytes(filePath);
                SaveImage(fileName, fileBytes);
                Texture2D texture = new Texture2D(ImageMaxCount, ImageMaxCount);
                texture.LoadImage(fileBytes);
                ImageLoaderData imageLoaderData = new ImageLoaderData(url, modelName, texture);
                rAction(true, imageLoaderData);
                TextureCacheDict.Add(url, imageLoaderData);
            }
            else
            {
                TMonoSingleton<ImageDownloadManager>.Instance.AddDownLoad(new ImageDownLoadData(rAction)
                {
                    ModelName = modelName,
                    Url = url,
                    FileName = fileName,
                });
            }
        }
        catch (Exception)
        {
            // An exception while reading the file or queuing the download is reported as failure
            // through the callback.
            rAction(false, null);
        }
    }

    /// <summary>
    /// url转文件名  ":" ==》 "~"，"/" ==》 "!"
    /// </summary>
    public string UrlToFileName(string url)
    {
        // For example, "a:b/c.png" becomes "a~b!c.png". FileNameToUrl reverses this exactly only
        // when the URL itself contains no '~' or '!'.
        string result = url.Replace(":", "~").Replace("/", "!");
        return result;
    }

    /// <summary>
    /// 文件名还原为url
    /// </summary>
    public string FileNameToUrl(string imageName)
    {
        string result = imageName.Replace("~", ":").Replace("!", "/");
        return result;
    }

    /// <summary>
    /// 保存到二级缓存
    /// </summary>
    /// <param name="key"></param>
    /// <param name="value"></param>
    public void SaveImage(string key, byte[] value)
    {
        //已存在直接覆盖
        if (ImageDict.ContainsKey(key))
        {
            ImageDict[key] = value;
        }
        else
        {
            // Because the test is "greater than 10", the dictionary grows to 11 entries. After
            // that, each new key first removes one entry in Dictionary enumeration order, which is
            // not insertion order. The immediate break stops enumeration right after the removal.
            if (ImageDict.Count > ImageMaxCount)
            {
                foreach (KeyValuePair<string, byte[]> keys in ImageDict)
                {
                    ImageDict[keys.Key] = null;
                    ImageDict.Remove(keys.Key);
                    break;
                }
            }
            ImageDict.Add(key, value);
        }
    }

    /// <summary>
    /// 写图片Texture
    /// </summary>
    public void WriteTexture(string url, string modelName, Texture2D texture)
    {
        // An existing entry for the URL is kept, and the new texture is ignored.
        if (TextureCacheDict.ContainsKey(url) == false)
        {
            TextureCacheDict.Add(url, new ImageLoaderData(url, modelName, texture));
        }
    }
    #endregion
}
