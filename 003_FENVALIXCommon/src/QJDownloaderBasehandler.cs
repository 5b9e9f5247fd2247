/*
 * Holds the download and cache logic shared by the downloader's handlers, while subclasses build
 * the web request and turn a finished request into the object to cache. LoadAsset answers from an
 * in-memory cache keyed by URL, or starts a coroutine on the QJDownloader singleton. That
 * coroutine runs at most one request per URL and merges later callers' callbacks into the active
 * one. It also waits while five downloads are running. On completion every merged callback runs,
 * and the cache evicts its least recently read entry once it holds more than 100.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using UnityEngine;
using UnityEngine.Networking;
using Debug = UnityEngine.Debug;

namespace FENVALIX.Common
{
    public abstract class QJDownloaderBasehandler<U> where U : UnityEngine.Object
    {
        const int maxCacheCount = 100;
        const int maxConcurrentActiveDownload = 5;

        /// <summary>
        /// Keyed by URL only, so the version given for a later load of a cached URL is not looked
        /// at.
        /// </summary>
        protected Dictionary<string, CachedAsset> cachedAsset = new Dictionary<string, CachedAsset>();
        /// <summary>
        /// Maps each URL being downloaded to the combined callback of every caller waiting on it,
        /// from the start of the request until completion.
        /// </summary>
        Dictionary<string, Action<Status, UnityWebRequest>> activeDLs = new Dictionary<string, Action<Status, UnityWebRequest>>();

        protected struct CachedAsset
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public float lastAccessed { get; private set; }
            U _asset;

            public U asset
            {
                get
                {
                    // Reading the asset refreshes its access time. This works on the struct copy,
                    // so callers store the copy back into the dictionary to keep the refresh.
                    this.lastAccessed = Time.realtimeSinceStartup;
                    return _asset;
                }
            }

            public CachedAsset(U asset)
            {
                this._asset = asset;
                lastAccessed = Time.realtimeSinceStartup;
            }
        }

        protected enum Status
        {
            Success,
            InProgress,
            Error
        }

        protected abstract UnityWebRequest OnRequestUnityWebRequest<T>(string url, uint version);
        protected abstract U OnCacheHandling<T>(UnityWebRequest www);
        public abstract void UnloadAllCachedAsset();

        /// <summary>
        /// On a cache hit, onProgress and onDone run before this method returns; otherwise they run
        /// later from the coroutine. If the cached object is not a T, onDone receives null.
        /// </summary>
        public void LoadAsset<T>(string url, uint version, System.Action<T> onDone, System.Action<string> onError = null, Action<float> onProgress = null) where T : UnityEngine.Object
        {
            if (this.cachedAsset.ContainsKey(url))
            {
                if (onProgress != null)
                    onProgress(1);
                var cached = this.cachedAsset[url];
                var hit = cached.asset as T;
                this.cachedAsset[url] = cached;
                onDone(hit);
            }
            else
                QJDownloader.Instance.StartCoroutine(
                    this.DownloadAssetCoroutine<T>(url, version, (status, www) =>
                    {
                        switch (status)
                        {
                            case Status.Success:
                                if (onProgress != null)
                                    onProgress(1);

                                // Each caller that joined the same download runs this branch; only
                                // the first finds the URL uncached and builds the object, and the
                                // rest reuse it.
                                if (!this.cachedAsset.ContainsKey(url))
                                {
                                    var asset = this.OnCacheHandling<T>(www);

                                    // The cast to object checks the reference itself rather than
                                    // Unity's overloaded equality, so a container made with new
                                    // and lacking a native object, such as the text handler's, is
                                    // not counted as null. On null, onError runs and onDone does
                                    // not.
                                    if ((object)asset == null)
                                    {
                                        if (onError != null)
                                            onError($"Error trying to cached a null asset from: {url}");
                                        break;
                                    }
                                    this.cachedAsset.Add(url, new CachedAsset(asset));


                                    if (this.cachedAsset.Count > maxCacheCount)
                                    {
                                        // The entry just added has the newest access time, so
                                        // normally another entry is removed.
                                        this.UnloadOldestAccessedCache();
                                    }
                                }

                                var entry = this.cachedAsset[url];
                                var rtn = entry.asset as T;
                                this.cachedAsset[url] = entry;

                                onDone(rtn);
                                break;
                            case Status.InProgress:
                                if (onProgress != null)
                                    onProgress(www.downloadProgress);
                                break;
                            case Status.Error:
                                if (Debug.isDebugBuild)
                                    Debug.LogError($"Download error: {url}\n{www.error}");
                                if (onError != null)
                                    onError(www.error);
                                break;
                        }
                    })
                    );
        }

        IEnumerator DownloadAssetCoroutine<T>(string downloadPath, uint version, Action<Status, UnityWebRequest> progress)
        {
            // A second request for an active URL only adds its callback, so one web request serves
            // both callers, and the second caller's version is not used.
            if (activeDLs.ContainsKey(downloadPath))
            {
                activeDLs[downloadPath] += progress;
                yield break;
            }

            if (activeDLs.Count >= maxConcurrentActiveDownload)
            {
                // Waits while five downloads are running, then checks again because another caller
                // may have started the same URL meanwhile.
                yield return new WaitUntil(() => activeDLs.Count < maxConcurrentActiveDownload);

                if (activeDLs.ContainsKey(downloadPath))
                {
                    activeDLs[downloadPath] += progress;
                    yield break;
                }
            }

            activeDLs.Add(downloadPath, progress);

            // Start downloading request
            using (var www = OnRequestUnityWebRequest<T>(downloadPath, version))
            {
                www.SendWebRequest();
                while (!www.isDone)
                {
                    // Reads the entry each frame, so callbacks that join mid-download also receive
                    // progress.
                    activeDLs[downloadPath](Status.InProgress, www);
                    yield return null;
                }

                // Runs inside the using block so callbacks can read the response before the
                // request is disposed.
                OnActiveDownloadComplete(downloadPath, www);
            }
        }

        void OnActiveDownloadComplete(string url, UnityWebRequest www)
        {
            var downloadStatus = string.IsNullOrEmpty(www.error) ? Status.Success : Status.Error;
            var tmp = activeDLs[url];
            // The entry is removed before the callbacks run. A callback that loads the same URL
            // therefore starts a new download, and IsDownloading no longer counts this one.
            activeDLs[url] = null;
            activeDLs.Remove(url);
            tmp(downloadStatus, www);
        }

        public string[] GetCachedAssetIds()
        {
            return cachedAsset.Keys.ToArray();
        }

        public bool IsDownloading()
        {
            return activeDLs.Count > 0;
        }

        /// <summary>
        /// Only warns, listing every URL still cached; nothing is unloaded here.
        /// </summary>
        internal void OnDestroy()
        {
            if (cachedAsset.Count > 0)
            {
                var warning = "The following asset bundle(s) wasn't unloaded. This may cause memory leak:\n";
                foreach (var row in cachedAsset)
                {
                    warning += $"-  {row.Key}\n";
                }
                Debug.LogWarning(warning);
            }
        }

        /// <summary>
        /// Picks the entry with the smallest lastAccessed below the current time; if none is older,
        /// removeKey stays empty and nothing is removed. Asset bundles are unloaded with
        /// Unload(false) before removal, while other objects are only dropped from the cache.
        /// </summary>
        void UnloadOldestAccessedCache()
        {
            if (cachedAsset.Count <= maxCacheCount)
                return;

            string removeKey = "";
            var lastAccessedMin = Time.realtimeSinceStartup;

            foreach (var row in cachedAsset)
            {
                if (row.Value.lastAccessed < lastAccessedMin)
                {
                    lastAccessedMin = row.Value.lastAccessed;
                    removeKey = row.Key;
                }
            }

            if (string.IsNullOrEmpty(removeKey))
                return;

            if ((cachedAsset[removeKey].asset as AssetBundle) != null)
            {
                (cachedAsset[removeKey].asset as AssetBundle).Unload(false);
            }

            cachedAsset.Remove(removeKey);
        }
    }
}
