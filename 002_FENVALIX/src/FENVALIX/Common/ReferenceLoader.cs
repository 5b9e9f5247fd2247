/*
 * A ScriptableObject that maps string ids to objects stored in two parallel serialized arrays,
 * where refAssetObjects[i] belongs to refAssetPaths[i]. LoadAsset scans for an id and remembers
 * hits in refAssets. LoadAllAssets returns every stored object whose type is exactly T.
 * folderPaths, excludedPaths, filter and resourcePath are stored but never read here.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

namespace FENVALIX.Common {
	[CreateAssetMenu(fileName = "ReferenceLoader", menuName = "FENVALIX/Common/ReferenceLoader/Create", order = 100)]
	public class ReferenceLoader : ScriptableObject {
		// Serializable
		[SerializeField] private string[] folderPaths;
		[SerializeField] private string[] excludedPaths;
		[SerializeField] private string[] refAssetPaths;
		[SerializeField] private UnityEngine.Object[] refAssetObjects;
		[SerializeField] private string filter = "t:ScriptableObject";
		[SerializeField, Tooltip("The \"path\" that will be use as part of the input")] private string resourcePath = string.Empty;

		// Self variables
		private Dictionary<string, UnityEngine.Object> refAssets = new Dictionary<string, UnityEngine.Object>();

		// Operation: Load method.
		public T LoadAsset<T>(string id) where T : UnityEngine.Object {
			UnityEngine.Object refAsset = null;
			// A remembered hit is returned with as T. If the type differs, the result is null, and
			// the arrays are not scanned again.
			if (refAssets.TryGetValue(id, out refAsset)) {
				return refAsset as T;
			}

			// The first matching index wins. refAssetObjects needs at least as many entries as
			// refAssetPaths for each index to resolve.
			for (int i = 0; i < this.refAssetPaths.Length; i++) {
				if (this.refAssetPaths[i] == id) {
					this.refAssets.Add(this.refAssetPaths[i], this.refAssetObjects[i]);
					return this.refAssetObjects[i] as T;
				}
			}

			Debug.LogWarning("ReferenceLoader: Unable to find reference asset: " + id);
			return null;
		}

		public IEnumerable<T> LoadAllAssets<T>() where T : UnityEngine.Object {
			List<T> assets = new List<T>();

			for (int i = 0; i < this.refAssetPaths.Length; i++) {
				// Matches the exact type only, so subclasses of T are left out. A null entry
				// is skipped.
				if (this.refAssetObjects[i] != null && this.refAssetObjects[i].GetType() == typeof(T)) {
					assets.Add(this.refAssetObjects[i] as T);
				}
			}

			// Returns an empty list when nothing matches.
			return assets;
		}
	}
}
