/*
 * Wraps one loaded AssetBundle and tracks who still uses assets taken from it. GetObject loads or
 * instantiates the named asset and records each user through AddReference as a weak reference.
 * isUnused drops dead references and reports the entry idle once none remain and MINLIFETIME
 * seconds have passed since the last AddReference. Non-prefab assets are loaded once and cached in
 * RefObject, while prefabs are instantiated anew on every call. GetSprite and GetSprites read
 * sprites straight from the bundle and record no references.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using RALNOZA.Core.Main;

public class AssetBundleLoaderData
{
    /// <summary>
    /// Grace period in seconds after the last AddReference during which isUnused is always false.
    /// </summary>
    private const float MINLIFETIME = 5f;
    /// <summary>
    /// Time.time of the most recent AddReference call, set even when that call rejects a null
    /// object.
    /// </summary>
    private float _realyTime = 0;
    private List<WeakReference> _references = new List<WeakReference>();

    public AssetBundleLoaderData()
    {

    }

    public EAssetBundleResType ResType
    {
        get;
        set;
    }
    public string AssetBundleName
    {
        get;
        set;
    }

    public string LoadAssetsName
    {
        get;
        set;
    }
    public AssetBundle AssetBundle
    {
        get;
        set;
    }
    public int RefCount
    {
        get;
        set;
    }

    private UnityEngine.Object RefObject
    {
        get;
        set;
    }

    public List<WeakReference> References
    {
        get
        {
            return _references;
        }
        set
        {
            _references = value;
        }
    }
    /// <summary>
    /// References are pruned first, so destroyed users no longer count. Example: if the last
    /// AddReference ran at Time.time 10 and every user has since been destroyed, this stays false
    /// until Time.time passes 15.
    /// </summary>
    public bool isUnused
    {
        get
        {
            UpdateReferences();
            return _references.Count <= 0 && Time.time > _realyTime + MINLIFETIME;
        }
    }

    private void UpdateReferences()
    {
        // The index advances only when an entry is kept, because RemoveAt shifts the next entry
        // into slot i.
        for (int i = 0; i < _references.Count; )
        {
            UnityEngine.Object obj = _references[i].Target as UnityEngine.Object;
            // Unity's bool conversion is false both for a collected target and for a destroyed
            // object, so both are removed.
            if (!obj)
            {
                _references.RemoveAt(i);
            }
            else
            {
                i++;
            }
        }
    }

    /// <summary>
    /// Returns null when no bundle is set, for a ResType not listed below, or when any exception is
    /// thrown, which is only logged.
    /// </summary>
    public T GetObject<T>(UnityEngine.Object obj) where T : UnityEngine.Object
    {
        try
        {
            if (AssetBundle != null)
            {
                switch (ResType)
                {
                    case (EAssetBundleResType.PREFAB):
                        {
                            // Each call loads the prefab and makes a new copy. RefObject and the
                            // recorded reference both point at that copy, so the obj argument is
                            // ignored here.
                            T go = UnityEngine.Object.Instantiate<T>(AssetBundle.LoadAsset<T>(LoadAssetsName));
                            RefObject = go;
                            AddReference(RefObject);
                            return go;
                        }
                    case (EAssetBundleResType.MAT):
                    case (EAssetBundleResType.PNG):
                    case (EAssetBundleResType.SHADER):
                    case (EAssetBundleResType.FBX):
                    case (EAssetBundleResType.TGA):
                    case (EAssetBundleResType.ANIMATION):
                    case (EAssetBundleResType.ANIMATOR):
                    case (EAssetBundleResType.AUDIO_MP3):
                    case (EAssetBundleResType.AUDIO_WAV):
                    case (EAssetBundleResType.AUDIO_OGG):
                    case (EAssetBundleResType.JPG):
                    case (EAssetBundleResType.ASSET):
                        {
                            // Later calls reuse the cached asset without touching the bundle. The
                            // caller's obj, when given, is what keeps the entry alive; otherwise
                            // the asset itself is referenced.
                            if (RefObject != null)
                            {
                                if (obj != null)
                                {
                                    AddReference(obj);
                                }
                                else
                                {
                                    AddReference(RefObject);
                                }
                                return (RefObject as T);
                            }
                            else
                            {
                                T texture = AssetBundle.LoadAsset<T>(LoadAssetsName);
                                RefObject = texture;
                                if (obj != null)
                                {
                                    AddReference(obj);
                                    return texture;
                                }
                                else
                                {
                                    AddReference(RefObject);
                                }
                                return texture;
                            }
                        }
                    default:
                        break;
                }
            }
        }
        catch (Exception ex)
        {
            UnityEngine.Debug.Log(ex.Message);
        }
        return null;
    }


    /// <summary>
    /// A target already present by Equals is not added again, so repeated calls with one object
    /// keep a single entry but still refresh the timestamp.
    /// </summary>
    public void AddReference(UnityEngine.Object obj)
    {
        _realyTime = Time.time;
        if (obj == null)
        {
            DebugConsole.Log(LogType.Log, "reference error");
            return;
        }
        for (int i = 0; i < _references.Count; i++)
        {
            if (obj.Equals(_references[i].Target))
            {
                return;
            }
        }
        WeakReference weakReferences = new WeakReference(obj, true);
        _references.Add(weakReferences);
    }

    public UnityEngine.Sprite GetSprite(string spriteName)
    {
        if (AssetBundle != null)
        {
            // Loads every sprite in the bundle on each call and returns the first whose name
            // matches exactly, or null.
            Sprite[] sprites = AssetBundle.LoadAllAssets<Sprite>();
            for (int i = 0; i < sprites.Length; i++)
            {
                if (sprites[i].name == spriteName)
                {
                    return sprites[i];
                }
            }
        }
        return null;
    }

    public UnityEngine.Sprite[] GetSprites()
    {
        if (AssetBundle != null)
        {
            return AssetBundle.LoadAllAssets<UnityEngine.Sprite>();
        }
        return null;
    }
}

public class AssetBundleVersion
{
    /// <summary>
    /// 资源名称
    /// </summary>
    public string FileName;
    /// <summary>
    /// 本地资源版本号
    /// </summary>
    public int ResVersion;
    /// <summary>
    /// 本地记录资源大小 用于打包依赖资源对应关系
    /// </summary>
    public System.Collections.Generic.List<int> ResSize;
    /// <summary>
    /// 服务器资源版本号
    /// </summary>
    public int ServerVersion;
}
