/*
 * Downloads a file as text and wraps it in a TextContainer so it fits the base cache, which holds
 * only UnityEngine.Object values. Clearing the cache just drops the containers.
 */
using UnityEngine;
using UnityEngine.Networking;

namespace FENVALIX.Common
{
    internal class QJDownloaderTextHandler : QJDownloaderBasehandler<UnityEngine.Object>
    {
        internal class TextContainer : Object
        {
            public string text;
        }

        protected override UnityWebRequest OnRequestUnityWebRequest<T>(string url, uint version)
        {
            return UnityWebRequest.Get(url);
        }

        protected override UnityEngine.Object OnCacheHandling<T>(UnityWebRequest www)
        {
            return new TextContainer()
            {
                text = www.downloadHandler.text
            };
        }

        public override void UnloadAllCachedAsset()
        {
            this.cachedAsset.Clear();
        }
    }
}
