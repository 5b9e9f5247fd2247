using System;
using UnityEngine;
using UnityEngine.UI;

namespace RALNOZA.Core.Manager.Resource
{
    /// <summary>
    /// Loads packaged assets (Resources paths such as "Prefabs/QiFriends/QiFriendsPfb" or
    /// "Textrue/..."), and remote pictures and house files by url.
    /// </summary>
    public class QCResourceManager : TMonoSingleton<QCResourceManager>
    {
        /// <summary>
        /// Data files are read from downloaded copies (see FilesPathUtil).
        /// </summary>
        public bool DynamicLoadExcelFlag;

        /// <summary>
        /// With DynamicLoadExcelFlag, read the packaged copies anyway.
        /// </summary>
        public bool LoadResFromLocalFlag;

        /// <summary>
        /// The prefab asset itself, not an instance; callers instantiate it.
        /// </summary>
        public static GameObject Load(string path)
        {
            return Resources.Load<GameObject>(path);
        }

        public static T Load<T>(string path) where T : UnityEngine.Object
        {
            return Resources.Load<T>(path);
        }

        /// <summary>
        /// Shows the picture at url on the image once it is loaded (from the cache or downloaded). A
        /// server path ("/portrait/...", "/house/...") is read from the static resource host
        /// (ToolHelp.GetTextruePath); a full URL is used as it is.
        /// </summary>
        public void SetSprite(string url, Image image, bool preserveAspect = false)
        {
            if (!string.IsNullOrEmpty(url) && url.StartsWith("/"))
            {
                url = ToolHelp.GetTextruePath(url);
            }
            ImageCacheManager.Instance.ReadImageByUrl(url, typeof(QCResourceManager).Name, (ok, data) =>
            {
                if (!ok || data == null || data.Texture == null || image == null)
                {
                    return;
                }
                Texture2D texture = data.Texture;
                image.sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
                image.preserveAspect = preserveAspect;
            });
        }

        /// <summary>
        /// Downloads a house JSON file; QCJsonLoader stores it and announces the result with its
        /// houseload_* notifications.
        /// </summary>
        public void GetJson(string url, Action<string> onDone = null)
        {
            if (QCJsonLoader.instance == null)
            {
                gameObject.AddComponent<QCJsonLoader>();
            }
            QCJsonLoader.instance.Add(new QCJsonLoaderRequest(url, QCResourceType.AssetType.JSON));
        }

        /// <summary>
        /// The bytes of a packaged data file, or null when there is none.
        /// </summary>
        public byte[] LoadDataFile(string fileName)
        {
            TextAsset asset = Resources.Load<TextAsset>(fileName);
            return asset == null ? null : asset.bytes;
        }
    }
}
