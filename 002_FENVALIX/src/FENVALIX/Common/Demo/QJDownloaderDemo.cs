/*
 * Downloads a text file and a texture, then requests one AssetBundle many times and instantiates
 * its asset at random positions around the origin. The loading runs in two rounds driven by
 * loadedCounter. When every first-round callback has arrived, OnDone lists the cache, clears it
 * and starts a smaller second round. At the end of the second round, OnDone2 leaves the cache
 * loaded and applies the texture again.
 */
using System;
using UnityEngine;

namespace FENVALIX.Common.Demo
{
    public class QJDownloaderDemo : MonoBehaviour
    {
        [SerializeField]
        private string url = string.Empty;

        [SerializeField]
        private string textureUrl = "https://via.placeholder.com/600/92c952";

        [SerializeField]
        private string textUrl = "https://jsonplaceholder.typicode.com/todos/1";

        /// <summary>
        /// Size of the first round only. OnDone overwrites it with 5 before the second round
        /// starts.
        /// </summary>
        [SerializeField]
        private int multipleLoadCount = 10;

        private Texture2D texture;
        /// <summary>
        /// Counts finished callbacks in the current round and is reset to 0 between rounds.
        /// </summary>
        private int loadedCounter;

        void Start()
        {
            QJDownloader.LoadText(textUrl, (text) =>
            {
                Debug.Log("Text loaded: " + text);
            });

            QJDownloader.LoadRawAsset<Texture2D>(textureUrl, (tex) =>
            {
                texture = tex;
                SetTexture();

                Debug.Log("Texture loaded: " + (texture != null));
            });

            // The url field holds a path relative to Application.dataPath. The prefix is added
            // here once, and the second round reuses the full path.
            url = Application.dataPath + "/" + url;
            for (int i = 0; i < multipleLoadCount; i++)
            {
                // Version 0 is passed and the asset name comes from the lowercased file name of
                // url, so a path ending in "Cube" looks up "cube".
                QJDownloader.LoadFromAssetBundle<GameObject>(url, 0, OnDone, OnError, Progress);
            } 
        }

        private void OnDone(GameObject go)
        {
            Debug.Log("Done " + loadedCounter + ": " + go.name);
            GameObject obj = Instantiate(go);
            obj.name = "First: " + loadedCounter;
            obj.transform.position = UnityEngine.Random.insideUnitSphere * 5f;

            loadedCounter++;
            // The cache is listed before and after UnloadAllCachedAsset so that the log shows what
            // the unload removed.
            if (loadedCounter >= multipleLoadCount)
            {
                //Show all cached asset bundles
                ShowCachedAssetBundle();

                //Test the unload asset bundle after finished
                QJDownloader.UnloadAllCachedAsset();
                Debug.Log("Unload all asset bundle caches");

                ShowCachedAssetBundle();


                loadedCounter = 0;
                multipleLoadCount = 5;
                //And now load the same AssetBundle several times at once and it should only load once
                for (int i = 0; i < multipleLoadCount; i++)
                {
                    // This round passes no error or progress callbacks.
                    QJDownloader.LoadFromAssetBundle<GameObject>(url, 0, OnDone2);
                }
            }
        }

        private void OnError(string error)
        {
            Debug.Log("Error: " + error);
        }

        private void Progress(float p)
        {
            Debug.Log("Progress: " + p);
        }

        private void OnDone2(GameObject go)
        {
            Debug.Log("Done2: " + go.name);
            GameObject obj = Instantiate(go);
            obj.name = "Second: " + loadedCounter;
            obj.transform.position = UnityEngine.Random.onUnitSphere * 5f;

            loadedCounter++;
            if (loadedCounter >= multipleLoadCount)
            {
                //Show all cached asset bundles
                ShowCachedAssetBundle();

                Debug.Log("Forgot to unload asset!!\nLook out for memory leak warning upon destroyed!");

                //Test Asset if exists even after destroyed
                SetTexture();
            }
        }

        private void ShowCachedAssetBundle()
        {
            string[] ids = QJDownloader.GetCachedBundleIds();
            // A null array and an empty array both log "No cache found".
            if (ids != null && ids.Length > 0)
            {
                string log = "Cached Asset Bundle Ids:\n";
                foreach (var id in ids)
                {
                    log += "-  " + id + "\n";
                }
                Debug.Log(log);
            }
            else
            {
                Debug.Log("No cache found");
            }
        }

        private void SetTexture()
        {
            if (texture == null)
            {
                return;
            }

            // Only active MeshRenderers are found, and each gets its own material instance through
            // renderer.material.
            var renderers = GameObject.FindObjectsOfType<MeshRenderer>();
            for (int i = 0; i < renderers.Length; ++i)
            {
                renderers[i].material.SetTexture("_MainTex", texture);
            }
        }
    }
}
