using System.Collections.Generic;
using UnityEngine;

namespace FENVALIX.Common
{
    /// <summary>
    /// Maps asset paths to objects that were serialized beforehand, so assets can be looked up by
    /// path at runtime without Resources.
    /// </summary>
    [CreateAssetMenu(fileName = "ReferenceLoader", menuName = "FENVALIX/Common/ReferenceLoader/Create", order = 100)]
    public class ReferenceLoader : ScriptableObject
    {
        [SerializeField] string filter = "t:ScriptableObject";

        [SerializeField, Tooltip("The \"path\" that will be use as part of the input")]
        string resourcePath = "";

        #region Auto generated fields
        // This section is auto-genrated due to the ReferenceLoader editor.

        [SerializeField] string[] folderPaths = null;
        [SerializeField] string[] excludedPaths = null;
        /// <summary>
        /// Parallel to refAssetObjects: index i of one belongs to index i of the other.
        /// </summary>
        [SerializeField] string[] refAssetPaths = null;
        [SerializeField] Object[] refAssetObjects = null;

        #endregion

        Dictionary<string, Object> refAssets = new Dictionary<string, Object>();

        public T LoadAsset<T>(string id) where T : UnityEngine.Object
        {
            Object tmp = null;
            // Found entries are memoized in refAssets. Misses are not memoized, so they scan the
            // array and warn on every call.
            if (refAssets.TryGetValue(id, out tmp))
            {
                return tmp as T;
            }
            else
            {
                // Running a for loop instead of a LINQ, because the for loop is more optimized
                for (var i = 0; i < refAssetPaths.Length; i++)
                {
                    if (refAssetPaths[i] == id)
                    {
                        refAssets.Add(refAssetPaths[i], refAssetObjects[i]);
                        return refAssetObjects[i] as T;
                    }
                }
                Debug.LogWarning($"ReferenceLoader: Unable to find reference asset: {id}");
            }

            return null;
        }

        /// <summary>
        /// Load all assets of the given type. No caching will be used
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public IEnumerable<T> LoadAllAssets<T>() where T : UnityEngine.Object
        {
            List<T> results = new List<T>();
            // Running a for loop instead of a LINQ, because the for loop is more optimized
            for (var i = 0; i < refAssetPaths.Length; i++)
            {
                // Exact type match only: subclasses of T are not returned. A null entry is
                // skipped.
                if (refAssetObjects[i] != null && refAssetObjects[i].GetType() == typeof(T))
                {
                    results.Add(refAssetObjects[i] as T);
                }
            }
            return results;
        }
    }
}
