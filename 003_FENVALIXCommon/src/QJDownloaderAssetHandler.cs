/*
 * Downloads textures and audio clips with a plain GET whose download handler is chosen from the
 * requested type, then caches the resulting object. For any other type the request keeps its
 * default handler and OnCacheHandling returns null, which the base class reports through onError.
 * Clearing the cache only drops the references; it does not destroy the textures or clips.
 */
using UnityEngine;
using UnityEngine.Networking;

namespace FENVALIX.Common
{
    internal class QJDownloaderAssetHandler : QJDownloaderBasehandler<UnityEngine.Object>
    {
        protected override UnityWebRequest OnRequestUnityWebRequest<T>(string url, uint version)
        {
            var request = UnityWebRequest.Get(url);

            var type = typeof(T);
            if(type == typeof(Texture2D))
            {
                request.downloadHandler = new DownloadHandlerTexture();
            }
            else if(type == typeof(AudioClip))
            {
                request.downloadHandler = new DownloadHandlerAudioClip(url, AudioType.UNKNOWN);
            }

            return request;
        }

        protected override UnityEngine.Object OnCacheHandling<T>(UnityWebRequest www)
        {
            var type = typeof(T);
            if(type == typeof(Texture2D))
            {
                return (www.downloadHandler as DownloadHandlerTexture).texture;
            }
            else if(type == typeof(AudioClip))
            {
                return (www.downloadHandler as DownloadHandlerAudioClip).audioClip;
            }

            return null;
        }

        public override void UnloadAllCachedAsset()
        {
            this.cachedAsset.Clear();
        }
    }
}
