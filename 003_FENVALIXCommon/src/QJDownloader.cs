using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Networking;

namespace FENVALIX.Common
{
    /// <summary>
    /// A lazily created singleton that holds the coroutines and the three typed caches. It survives
    /// scene loads.
    /// </summary>
    public class QJDownloader : MonoBehaviour
    {
        static QJDownloader _instance = null;
        internal static QJDownloader Instance
        {
            get
            {
                if (_instance == null)
                {
                    // The first access from a static call creates the object. Awake runs inside
                    // AddComponent, so the handlers exist before this returns.
                    _instance = new GameObject().AddComponent<QJDownloader>();
                    _instance.name = "QJDownloader";
                    DontDestroyOnLoad(_instance.gameObject);
                }
                return _instance;
            }
        }

        /// <summary>
        /// Load and return a unity raw asset, such as <see cref="Texture2D"/>
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="url"></param>
        /// <param name="onDone">Will be called when the asset finished loading</param>
        /// <param name="onError">Will be called when there is any error</param>
        /// <param name="onProgress">Will be called on every frame as the loading progress. <br/>
        /// Normalized value between 0 to 1</param>
        public static void LoadRawAsset<T>(string url, System.Action<T> onDone, System.Action<string> onError = null, Action<float> onProgress = null) where T : UnityEngine.Object
        {
            // Version 0 is passed because only asset bundle requests use the version. The type T
            // selects the download handler.
            Instance.assetHandler.LoadAsset(url, 0, onDone, onError, onProgress);
        }

        /// <summary>
        /// Load and return a unity asset bundle asserts
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="url"></param>
        /// <param name="version"></param>
        /// <param name="onDone">Will be called when the asset finished loading</param>
        /// <param name="onError">Will be called when there is any error. Error contains detail of the error.</param>
        /// <param name="onProgress">Will be called on every frame as the loading progress. <br/>
        /// Normalized value between 0 to 1</param>
        public static void LoadFromAssetBundle<T>(string url, uint version, System.Action<T> onDone, System.Action<string> onError = null, Action<float> onProgress = null) where T : UnityEngine.Object
        {
            // The asset name defaults to the lower-cased file name of the URL, for example
            // ".../Hero.Bundle" gives "hero.bundle".
            string assetName = Path.GetFileName(url).ToLower();

            LoadFromAssetBundle(url, assetName, version, onDone, onError, onProgress);
        }

        /// <summary>
        /// Load and return a unity asset bundle asserts
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="url"></param>
        /// <param name="assetName"></param>
        /// <param name="version"></param>
        /// <param name="onDone">Will be called when the asset finished loading</param>
        /// <param name="onError">Will be called when there is any error. Error contains detail of the error.</param>
        /// <param name="onProgress">Will be called on every frame as the loading progress. <br/>
        /// Normalized value between 0 to 1</param>
        public static void LoadFromAssetBundle<T>(string url, string assetName, uint version, System.Action<T> onDone, System.Action<string> onError = null, Action<float> onProgress = null) where T : UnityEngine.Object
        {
            // The bundle is cached by URL, and the asset is extracted again on every call,
            // including cache hits.
            Instance.assetBundleHandler.LoadAsset<AssetBundle>(url, version, (asset) => onDone(asset.LoadAsset<T>(assetName)), onError, onProgress);
        }


        /// <summary>
        /// Load and return a unity asset bundle asserts 
        /// </summary>
        /// <param name="url"></param>
        /// <param name="version"></param>
        /// <param name="onDone">Will be called when the asset finished loading</param>
        /// <param name="onError">Will be called when there is any error. Error contains detail of the error.</param>
        /// <param name="onProgress">Will be called on every frame as the loading progress. <br/>
        /// Normalized value between 0 to 1</param>
        public static void LoadAssetBundle(string url, uint version, System.Action<AssetBundle> onDone, System.Action<string> onError = null, Action<float> onProgress = null)
        {
            Instance.assetBundleHandler.LoadAsset<AssetBundle>(url, version, onDone, onError, onProgress);
        }

        /// <summary>
        /// Load and Return raw text of a file
        /// </summary>
        public static void LoadText(string url, System.Action<string> onDone, System.Action<string> onError = null, Action<float> onProgress = null)
        {
            // Text is wrapped in a container object so it can share the base cache, which stores
            // UnityEngine.Object values.
            Instance.textHandler.LoadAsset<QJDownloaderTextHandler.TextContainer>(url, 0, (textContainer) => onDone(textContainer.text), onError, onProgress);
        }

        /// <summary>
        /// Unload all cached asset bundles. This will destroy all loaded assets
        /// </summary>
        public static void UnloadAllAssetBundle()
        {
            // This clears every cache, not only bundles. Bundles are unloaded with false, so
            // assets already loaded from them stay alive.
            Instance.assetBundleHandler.UnloadAllCachedAsset();
            Instance.assetHandler.UnloadAllCachedAsset();
            Instance.textHandler.UnloadAllCachedAsset();
        }

        public static string[] GetCachedBundleIds()
        {
            List<string> cacheIdList = new List<string>();
            cacheIdList.AddRange(Instance.assetBundleHandler.GetCachedAssetIds());
            cacheIdList.AddRange(Instance.assetHandler.GetCachedAssetIds());
            cacheIdList.AddRange(Instance.textHandler.GetCachedAssetIds());
            return cacheIdList.ToArray();
        }

        public static bool IsDownloading()
        {
            return Instance.assetBundleHandler.IsDownloading() ||
                Instance.assetHandler.IsDownloading() ||
                Instance.textHandler.IsDownloading();
        }


        QJDownloaderAssetBundleHandler assetBundleHandler;
        QJDownloaderAssetHandler assetHandler;
        QJDownloaderTextHandler textHandler;

        /// <summary>
        /// The handlers are per instance. If the instance is destroyed and recreated, all caches
        /// start empty.
        /// </summary>
        private void Awake()
        {
            this.assetBundleHandler = new QJDownloaderAssetBundleHandler();
            this.assetHandler = new QJDownloaderAssetHandler();
            this.textHandler = new QJDownloaderTextHandler();
        }

        /// <summary>
        /// This only warns about cached entries that are still held. It unloads nothing.
        /// </summary>
        private void OnDestroy()
        {
            assetBundleHandler.OnDestroy();
            assetHandler.OnDestroy();
            textHandler.OnDestroy();
        }
    }
}
