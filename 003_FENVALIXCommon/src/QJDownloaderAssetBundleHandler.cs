/*
 * Downloads asset bundles through Unity's versioned bundle request and caches the bundle itself.
 * Clearing the cache calls Unload(false) on each bundle, which frees the bundle but leaves objects
 * already loaded from it alive.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;
using System.Linq;

namespace FENVALIX.Common
{
    internal class QJDownloaderAssetBundleHandler : QJDownloaderBasehandler<AssetBundle>
    {
        protected override UnityWebRequest OnRequestUnityWebRequest<T>(string url, uint version)
        {
            return UnityWebRequest.GetAssetBundle(url, version);
        }

        protected override AssetBundle OnCacheHandling<T>(UnityWebRequest www)
        {
            return (www.downloadHandler as DownloadHandlerAssetBundle).assetBundle;
        }

        public override void UnloadAllCachedAsset()
        {
            // Walks backwards by position because entries are removed during the loop.
            for (int i = cachedAsset.Count - 1; i >= 0; i--)
            {
                var row = cachedAsset.ElementAt(i);
                row.Value.asset.Unload(false);
                cachedAsset.Remove(row.Key);
            }
        }
    }
}
