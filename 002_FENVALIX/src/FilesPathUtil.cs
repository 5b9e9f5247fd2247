using System.IO;
using RALNOZA.Core.Manager;
using RALNOZA.Core.Manager.Resource;
using UnityEngine;

public class FilesPathUtil
{
    //手机上资源路径
    public static readonly string PathURL = "jar:file://" + UnityEngine.Application.dataPath + "!/assets/";

    //自动打包资源路径头
    private static string FilePathPreFix = "jar:file://";

    public FilesPathUtil()
    {
    }

    /// <summary>
    /// 获取资源包加载前缀
    /// </summary>
    /// <returns>The file path pre fix.</returns>
    public static string GetFilePathPreFix()
    {
        // Appends the platform folder under PathURL's qcjAsset directory, always ending in a slash
        // so a bundle name can be appended directly, e.g. Android gives PathURL +
        // "qcjAsset/Android/".
        if (UnityEngine.Application.platform ==  UnityEngine.RuntimePlatform.WindowsPlayer
            || UnityEngine.Application.platform ==  UnityEngine.RuntimePlatform.WindowsEditor)
        {
            return PathURL + "qcjAsset/Win64/";
        }
        else if (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.Android)
        {
            return PathURL + "qcjAsset/Android/";
        }
        else if (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.IPhonePlayer
                 || UnityEngine.Application.platform == UnityEngine.RuntimePlatform.OSXEditor)
        {
            return PathURL + "qcjAsset/IOS/";
        }
        else if (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.OSXPlayer)
        {
            return PathURL + "qcjAsset/Mac/";
        }
        else if (Application.platform == UnityEngine.RuntimePlatform.WebGLPlayer)
        {
            return PathURL + "qcjAsset/Webgl/";
        }
        // Any other platform, such as Linux, gets the bare qcjAsset folder.
        return PathURL + "qcjAsset/";
    }

    /// <summary>
    /// 加载excel文件，根据是否读取本地已更新excel，确认加载路径
    /// </summary>
    /// <param name="fileName">File name.</param>
    /// <returns>The file path in package.</returns>
    public static string GetLocalFilePathInPackage(string fileName)
    {
        // Candidate downloaded copy, e.g. on Android persistentDataPath + "/Android/" + fileName.
        string _localPath = GetLocalAssetBundleFilePathInExtendStorage() + fileName;
        // With dynamic Excel loading off, the file is read straight from PathURL, with no qcjAsset
        // or platform folder in between.
        if (TMonoSingleton<QCResourceManager>.Instance.DynamicLoadExcelFlag)
        {
            if (TMonoSingleton<QCResourceManager>.Instance.LoadResFromLocalFlag)
            {
                // LoadResFromLocalFlag forces the packaged copy even when a downloaded file
                // exists.
                return GetFilePathPreFix() + fileName;
            }
            else
            {
                return System.IO.File.Exists(_localPath) ? ("file:///" + _localPath) : GetFilePathPreFix() + fileName;
            }
        }
        else
        {
            return PathURL + fileName;
        }
    }

    /// <summary>
    /// 获取长期数据的读取路径，即Application.persistentDataPath
    /// </summary>
    public static string GetLocalFilePathInExtendStorage()
    {
        // Both branches return persistentDataPath with no trailing separator, so the result is the
        // same on every platform.
        if (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.Android
            || UnityEngine.Application.platform == UnityEngine.RuntimePlatform.IPhonePlayer
            || UnityEngine.Application.platform == UnityEngine.RuntimePlatform.WebGLPlayer)
        {
            return Application.persistentDataPath;
        }
        return Application.persistentDataPath;
    }

    /// <summary>
    /// 获取生成bundle的读取路径 本地的assetbundle需要的数据;Android data目录下相同
    /// </summary>
    public static string GetLocalAssetBundleFilePathInExtendStorage()
    {
        // Same platform grouping as GetFilePathPreFix, rooted at persistentDataPath with a
        // trailing slash so a file name can be appended directly.
        if (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.WindowsPlayer
            || UnityEngine.Application.platform == UnityEngine.RuntimePlatform.WindowsEditor)
        {
            return Application.persistentDataPath + "/Win64/";
        }
        else if (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.Android)
        {
            return Application.persistentDataPath + "/Android/";
        }
        else if (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.IPhonePlayer
                 || UnityEngine.Application.platform == UnityEngine.RuntimePlatform.OSXEditor)
        {
            return Application.persistentDataPath + "/IOS/";
        }
        else if (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.OSXPlayer)
        {
            return Application.persistentDataPath + "/Mac/";
        }
        else if (Application.platform == UnityEngine.RuntimePlatform.WebGLPlayer)
        {
            return Application.persistentDataPath + "/Webgl/";
        }
        // Other platforms get persistentDataPath with no platform folder and no trailing
        // separator.
        return Application.persistentDataPath;
    }

    /// <summary>
    /// 获取生成bundle的存放文件夹
    /// </summary>
    /// <returns></returns>
    public static string GetLocalAssetBundleFilePathInExtendStorageDir()
    {
        // Folder form of the paths above, mostly without the trailing slash.
        if (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.WindowsPlayer
            || UnityEngine.Application.platform == UnityEngine.RuntimePlatform.WindowsEditor)
        {
            return Application.persistentDataPath + "/Win64";
        }
        else if (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.Android)
        {
            return Application.persistentDataPath + "/Android";
        }
        else if (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.IPhonePlayer
                 || UnityEngine.Application.platform == UnityEngine.RuntimePlatform.OSXEditor)
        {
            return Application.persistentDataPath + "/IOS";
        }
        else if (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.OSXPlayer)
        {
            return Application.persistentDataPath + "/Mac";
        }
        else if (Application.platform == UnityEngine.RuntimePlatform.WebGLPlayer)
        {
            return Application.persistentDataPath + "/Webgl/";
        }
        return Application.persistentDataPath;
    }

    /// <summary>
    /// 获取父层清单打包文件路径
    /// </summary>
    /// <returns></returns>
    public static string GetLocalAssetBundleManifestPath()
    {
        // The manifest bundle is named after its platform folder, so Android resolves to
        // persistentDataPath + "/Android/Android".
        if (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.WindowsPlayer
            || UnityEngine.Application.platform == UnityEngine.RuntimePlatform.WindowsEditor)
        {
            return GetLocalAssetBundleFilePathInExtendStorage() + "Win64";
        }
        else if (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.Android)
        {
            return GetLocalAssetBundleFilePathInExtendStorage() + "Android";
        }
        else if (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.IPhonePlayer
                 || UnityEngine.Application.platform == UnityEngine.RuntimePlatform.OSXEditor)
        {
            return GetLocalAssetBundleFilePathInExtendStorage() + "IOS";
        }
        else if (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.OSXPlayer)
        {
            return GetLocalAssetBundleFilePathInExtendStorage() + "Mac";
        }
        else if (Application.platform == UnityEngine.RuntimePlatform.WebGLPlayer)
        {
            return GetLocalAssetBundleFilePathInExtendStorage() + "Webgl";
        }

        // Other platforms get the bare persistentDataPath.
        return GetLocalAssetBundleFilePathInExtendStorage();
    }

    /// <summary>
    /// 获取父层清单打包文件路径From Stream
    /// </summary>
    /// <returns></returns>
    public static string GetLocalAssetBundleManifestPathStream()
    {
        // Packaged manifest location, which differs by platform because StreamingAssets is reached
        // differently. Windows uses dataPath/StreamingAssets, Android reads inside the APK through
        // the jar URL, the iPhone player uses dataPath/Raw, and the macOS player uses
        // streamingAssetsPath.
        if (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.WindowsPlayer
            || UnityEngine.Application.platform == UnityEngine.RuntimePlatform.WindowsEditor)
        {
			return Application.dataPath + "/StreamingAssets/qcjAsset/Win64/Win64";
        }
        else if (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.Android)
        {
            return PathURL + "qcjAsset/Android/Android";
        }
        else if (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.IPhonePlayer)
        {
			return UnityEngine.Application.dataPath + "/Raw/qcjAsset/IOS/IOS";
        }
        else if (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.OSXEditor)
        {
			// The macOS editor reads the IOS manifest from the project's StreamingAssets folder,
			// matching the IOS grouping used elsewhere.
			return UnityEngine.Application.dataPath + "/StreamingAssets//qcjAsset/IOS/IOS";
        }
        else if (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.OSXPlayer)
        {
			return UnityEngine.Application.streamingAssetsPath + "/qcjAsset/Mac/Mac";
        }
        else if (Application.platform == UnityEngine.RuntimePlatform.WebGLPlayer)
        {
            return PathURL + "qcjAsset/Webgl/Webgl";
        }

        // The fallback is the qcjAsset folder URL, not a manifest file.
        return PathURL + "qcjAsset/";
    }

    // 获取StreamingAssets的打包路径
    public static string GetLocalAssetBundleStreamAssetsFilePath()
    {
        if (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.WindowsPlayer
            || UnityEngine.Application.platform == UnityEngine.RuntimePlatform.WindowsEditor)
        {
			return Application.dataPath + "/StreamingAssets/qcjAsset/Win64/";
        }
        else if (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.Android)
        {
			return UnityEngine.Application.dataPath + "!assets/qcjAsset/Android/";
        }
        else if (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.IPhonePlayer)
        {
			return UnityEngine.Application.dataPath + "/Raw/qcjAsset/IOS/";
        }
        else if (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.OSXEditor)
        {
			return Application.dataPath + "/StreamingAssets/qcjAsset/IOS/";
        }
        else if (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.OSXPlayer)
        {
			return Application.streamingAssetsPath + "/qcjAsset/Mac/";
        }
        else if (Application.platform == UnityEngine.RuntimePlatform.WebGLPlayer)
        {
            return Application.dataPath + "/StreamingAssets/qcjAsset/Webgl/";
        }

        // Platforms not listed fall back to the Win64 StreamingAssets folder.
        return Application.dataPath + "/StreamingAssets/qcjAsset/Win64/";
    }

    /// <summary>
    /// 返回当前平台的名称
    /// </summary>
    /// <returns></returns>
    public static string GetPlatform()
    {
        string platform = string.Empty;
        // Only the Android and iPhone players get their own names; editors and desktop players all
        // report "other".
        switch (Application.platform)
        {
            case UnityEngine.RuntimePlatform.Android:
                platform = "android";
                break;
            case UnityEngine.RuntimePlatform.IPhonePlayer:
                platform = "ios";
                break;
            default:
                platform = "other";
                break;
        }

        return platform;
    }
}
