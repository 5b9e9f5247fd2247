/*
 * Downloads assets through UnityWebRequest and caches the converted results by URL. LoadAsset
 * answers from the cache when an entry exists and is not reported missing; otherwise it starts a
 * coroutine on QJDownloader.Instance. Callers that ask for the same URL while it is downloading
 * are merged into one combined delegate in activeDLs, and at most five URLs download at once. When
 * a request finishes, its activeDLs entry is removed and the combined delegate is invoked. The
 * first successful caller caches the result of the subclass's OnCacheHandling, and entries above
 * ten are evicted by oldest access time.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Networking;


namespace FENVALIX.Common
{
    public abstract class QJDownloaderBasehandler<U> where U : class
    {
        /// <summary>
        /// Eviction starts only after an add raises the count above this limit, that is, at the
        /// eleventh entry.
        /// </summary>
        private const int maxCacheCount = 10;
        private const int maxConcurrentActiveDownload = 5;
        /// <summary>
        /// The key is the URL alone, so a later request for the same URL with a different version
        /// is served from the cache.
        /// </summary>
        protected Dictionary<string, CachedAsset> cachedAsset = new Dictionary<string, CachedAsset>();

        /// <summary>
        /// Reading asset refreshes lastAccessed, so every read through the getter counts as a use
        /// for eviction order.
        /// </summary>
        protected class CachedAsset
        {
            public CachedAsset(U asset)
            {
                _asset = asset;
                lastAccessed = Time.realtimeSinceStartup;
            }
            public float lastAccessed { get; private set; }
            private U _asset;
            public U asset
            {
                get
                {
                    lastAccessed = Time.realtimeSinceStartup;
                    return _asset;
                }
            }
        }


        /// <summary>
        /// Maps each URL being downloaded to a combined delegate holding every waiting caller's
        /// callback.
        /// </summary>
        private Dictionary<string, Action<Status, UnityWebRequest>> activeDLs = new Dictionary<string, Action<Status, UnityWebRequest>>();

        protected QJDownloaderBasehandler() { }


        /// <summary>
        /// The cached U is cast with "as", so if it is not a T the callbacks receive null.
        /// </summary>
        public void LoadAsset<T>(string url, uint version, Action<T> onDone, Action<string> onError = null, Action<float> onProgress = null) where T : class
        {
            if (cachedAsset.ContainsKey(url))
            {
                // This read refreshes the access time. If the asset is reported missing, the entry
                // is dropped and the URL is downloaded again.
                if (QJDownloader.IsAssetMissing<U>(cachedAsset[url].asset))
                {
                    cachedAsset.Remove(url);
                }
                else
                {
                   // On a cache hit both callbacks run synchronously, before LoadAsset returns.
                   if(onProgress!=null) onProgress(1);
                    onDone(cachedAsset[url].asset as T);
                    return;
                }
            }
            QJDownloader.Instance.StartCoroutine(DownloadAssetCoroutine<T>(url, version, (Status status, UnityWebRequest www) =>
            {
                switch (status)
                {
                    case Status.Success:
                        if (onProgress != null) onProgress(1);
                        // With merged callers, the combined delegate runs each caller's lambda in
                        // turn. Only the first one converts and caches the asset; the rest find
                        // the entry and reuse it.
                        if (!cachedAsset.ContainsKey(url))
                        {
                            U asset = OnCacheHandling<T>(www);
                            // A null conversion reports through onError and then still calls
                            // onDone with null, and nothing is cached.
                            if (asset == null)
                            {
                                if (onError != null) onError("Error trying to cached a null asset from: " + url);
                                if (onDone != null) onDone(null);
                                break;
                            }
                            cachedAsset.Add(url, new CachedAsset(asset));
                            if (cachedAsset.Count > maxCacheCount)
                            {
                                UnloadOldestAccessedCache();
                            }
                        }
                        // Reading through the getter marks the entry as just used.
                        T tempAsset = cachedAsset[url].asset as T;
                        if (onDone != null) onDone(tempAsset);
                        break;
                    case Status.InProgress:
                        if (onProgress != null) onProgress(www.downloadProgress);
                        break;
                    case Status.Error:
                        // The error is logged only in debug builds, but onError is invoked in
                        // every build.
                        if (Debug.isDebugBuild) Debug.LogError("Download error: " + url + "\n" + www.error);
                        if (onError != null) onError(www.error);
                        break;
                }
            }));
        }

        IEnumerator DownloadAssetCoroutine<T>(string downloadPath, uint version, Action<Status, UnityWebRequest> progress)
        {
            // A second request for a URL adds its callback to the running download and starts no
            // new request.
            if (activeDLs.ContainsKey(downloadPath)) // already downloading.
            {
                activeDLs[downloadPath] += progress;
                yield break;
            }
            if (activeDLs.Count >= maxConcurrentActiveDownload) // there are to many active downloads.
            {
                yield return new WaitUntil(() => activeDLs.Count < maxConcurrentActiveDownload); // wait for one to finish.
                // Another coroutine may have started this URL during the wait, so the check is
                // repeated before adding.
                if (activeDLs.ContainsKey(downloadPath)) // already downloading after waiting.
                {
                    activeDLs[downloadPath] += progress;
                    yield break;
                }
            }
            activeDLs.Add(downloadPath, progress);
            using (UnityWebRequest www = OnRequestUnityWebRequest<T>(downloadPath, version))
            {
                www.SendWebRequest();
                while (!www.isDone)
                {
                    // The current combined delegate is read on each frame, so callers merged
                    // mid-download also get InProgress reports.
                    activeDLs[downloadPath](Status.InProgress, www);
                    yield return null;
                }
                OnActiveDownloadComplete(downloadPath, www);
            }
        }

        void OnActiveDownloadComplete(string url, UnityWebRequest www)
        {
            // Success is decided only by an empty or null error string.
            Status status = string.IsNullOrEmpty(www.error) ? Status.Success : Status.Error;
            var action = activeDLs[url];
            // The entry is removed before the callbacks run, so a callback that requests the same
            // URL again starts a new download rather than joining the finished one.
            activeDLs[url] = null;
            activeDLs.Remove(url);
            action(status, www);
        }

        public string[] GetCachedAssetIds()
        {
            return cachedAsset.Keys.ToArray();
        }

        public bool IsDownloading()
        {
            return activeDLs.Count > 0;
        }


         protected abstract UnityWebRequest OnRequestUnityWebRequest<T>(string url, uint version);

        /// <summary>
        /// Returning null here sends every merged caller down the null-asset path in LoadAsset.
        /// </summary>
        protected abstract U OnCacheHandling<T>(UnityWebRequest www);

        public abstract void UnloadAllCachedAsset();

        /// <summary>
        /// Only logs a warning listing the URLs still in the cache; it does not unload anything.
        /// </summary>
        internal void OnDestroy()
        {
            if (cachedAsset.Count > 0)
            {
                string log = "The following asset bundle(s) wasn't unloaded. This may cause memory leak:\n";
                foreach (KeyValuePair<string, CachedAsset> kp in cachedAsset)
                {
                    log += "-  " + kp.Key + "\n";
                }
                Debug.LogWarning(log);
            }
        }

        /// <summary>
        /// Scans for the smallest lastAccessed value, reading the property rather than the asset
        /// getter so the scan does not refresh times. The scan starts from the current time, so
        /// only entries used strictly earlier qualify. With entries at 3.0, 5.5 and 7.2 seconds,
        /// the one at 3.0 is removed.
        /// </summary>
        void UnloadOldestAccessedCache()
        {
            if (cachedAsset.Count <= maxCacheCount)
            {
                return;
            }
            string oldestUrl = string.Empty;
            float oldestTime = Time.realtimeSinceStartup;
            foreach (var kvp in cachedAsset)
            {
                if (kvp.Value.lastAccessed < oldestTime)
                {
                    oldestTime = kvp.Value.lastAccessed;
                    oldestUrl = kvp.Key;
                }
            }
            if (string.IsNullOrEmpty(oldestUrl))
            {
                return;
            }
            cachedAsset.Remove(oldestUrl);
        }

        protected enum Status { Success, InProgress, Error }
    }
}
