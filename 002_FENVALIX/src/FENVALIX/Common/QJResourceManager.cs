/*
 * Loads assets through a memory cache, falling back first to a serialized disk cache and then to a
 * download, and records who holds each asset so it can be freed. Init hooks VersionController
 * callbacks. After the main bundles load, IsMainAssetReady becomes true and LoadMainAsset searches
 * those bundles. Two dictionaries move together: cached maps a key (url or asset name) to its
 * CacheAsset, and cachedKey maps the asset's hash code back to that key, so UnloadAsset can find
 * the entry from the asset alone. An entry is cleared once its count is zero and it has no live
 * referencer.
 */
using UnityEngine;
using System;
using System.Text;
using System.Collections.Generic;

namespace FENVALIX.Common {
	public static class QJResourceManager {
		/// <summary>
		/// Root of every path built by ConvertToDiskPath. ClearDiskCache deletes this whole folder.
		/// </summary>
		private const string CACHE_ROOT_FOLDER = "/cache";
		private static Dictionary<string, CacheAsset> cached = new Dictionary<string, CacheAsset>();
		/// <summary>
		/// Reverse index filled in SaveToCache. Every path that removes an entry from cached also
		/// removes its hash code here, so lookups by hash never lead to a key that is gone.
		/// </summary>
		private static Dictionary<int, string> cachedKey = new Dictionary<int, string>(); 

		public static bool IsMainAssetReady { get; private set; }
		/// <summary>
		/// Maps a bundle's hash code to the hash codes of assets loaded from it. CacheAsset.Clear
		/// removes codes from these lists and unloads the bundle when its list becomes empty.
		/// </summary>
		private static Dictionary<int, List<int>> mainBundleLoadedAsset = new Dictionary<int, List<int>>();

		/// <summary>
		/// Handlers are registered before VersionController.Init, so callbacks raised during Init
		/// are already heard. The caller's onAssetLoaded is added after the internal handler.
		/// </summary>
		public static void Init(
			// For main bundles
			string localVersionPath, string serverVersionPath,
			Action onAssetLoaded = null, Action<float> onVersionProgress = null
		) {
			VersionController.localAssetVersionFilePath = localVersionPath;
			VersionController.remoteAssetVersionFilePath = serverVersionPath;
			VersionController.onInitializedDone += OnVersionControllerInitialized;
			VersionController.onBundleLoaded += OnVersionedAssetLoaded;
			if (onAssetLoaded != null) { VersionController.onBundleLoaded += onAssetLoaded; }
			if (onVersionProgress != null) { VersionController.onBundleDownloadProgress += onVersionProgress; }
			VersionController.Init();
		}

		/// <summary>
		/// Only the three events are reset. IsMainAssetReady and both caches keep their current
		/// state.
		/// </summary>
		public static void Destroy() {
			VersionController.onInitializedDone = null;
			VersionController.onBundleDownloadProgress = null;
			VersionController.onBundleLoaded = null;
		}

		// Initializing main bundles
		private static void OnVersionControllerInitialized() {
			// The event is cleared first, so a later raise cannot start a second update or local
			// load.
			VersionController.onInitializedDone = null;
			if (VersionController.HasNewVersion()) {
				VersionController.UpdateAssetVersion();
			} else {
				VersionController.LoadLocalVersion();
			}
		}

		private static void OnVersionedAssetLoaded() {
			// Clearing the event inside its own invocation does not stop the other handlers
			// already in that invocation, such as onAssetLoaded from Init. It only makes later
			// raises do nothing.
			VersionController.onBundleLoaded = null;
			IsMainAssetReady = true;
		}
		// End

		// Main load function for using's scripts
		/// <summary>
		/// To load main assets
		/// </summary>
		/// <typeparam name="T">Asset type</typeparam>
		/// <param name="assetName">Name of asset. For example: "file1" (file name)</param>
		/// <param name="onDone">Callback function</param>
		/// <param name="onError">Error in return</param>
		public static void LoadMainAsset<T>(
			UnityEngine.Object referencer, string assetName,
			Action<T> onDone, Action<EProgressState, string> onError = null
		) where T : class {
			// Each failure path sends the message to onError and then calls onDone(null), so a
			// caller can rely on onDone as a completion signal.
			if (!IsMainAssetReady) {
				if (onError != null) { onError(EProgressState.LoadingFromDisk, "QJResourceManager: Main assets are not yet ready"); }
				if (onDone != null) { onDone(null); }
				return;
			}

			if (VersionController.bundles == null) {
				if (onError != null) { onError(EProgressState.LoadingFromDisk, "QJResourceManager: Error in loading main assets"); }
				if (onDone != null) { onDone(null); }
				return;
			}

			CacheAsset cacheAsset = null;
			// Main assets are cached under their bare name with the current local version, so a
			// version change purges them on the next lookup.
			uint version = VersionController.localVersion.version;

			// A cache hit calls onDone synchronously. A bundle load calls it later, from the
			// request's completed event.
			if (LoadFromCache(assetName, version, ref cacheAsset)) {
				AddReferenceToCache(referencer, cacheAsset);
				onDone(cacheAsset.asset as T);
			} else {
				AssetBundleRequest request = null;
				AssetBundle bundle = null;
				// The first bundle that reports containing the name is used, and later bundles are
				// never checked.
				for (int i = 0; i < VersionController.bundles.Length; i++) {
					if (!VersionController.bundles[i].Contains(assetName)) { continue; }

					bundle = VersionController.bundles[i];
					request = bundle.LoadAssetAsync<T>(assetName);
					break;
				}

				if (request != null) {
					request.completed += (op) => {
						if (request.asset != null) {
							T asset = request.asset as T;
							// Save the info so that the assets loaded from main bundles can be removed when the bundle is no longer used
							int bundleCode = bundle.GetHashCode();
							int assetCode = asset.GetHashCode();
							if (!mainBundleLoadedAsset.ContainsKey(bundleCode)) {
								mainBundleLoadedAsset.Add(bundleCode, new List<int>());
							}

							mainBundleLoadedAsset[bundleCode].Add(assetCode);

							// Add it to the cache system
							cacheAsset = SaveToCache(assetName, version, ref asset, bundle);
							AddReferenceToCache(referencer, cacheAsset);
							onDone(cacheAsset.asset as T);
						} else {
							if (onError != null) { onError(EProgressState.LoadingFromCache, string.Format("QJResourceManager: asset ({0}) of type ({1}) is not found", assetName, typeof(T).Name)); }
							if (onDone != null) { onDone(null); }
						}
					};
				} else {
					if (onError != null) { onError(EProgressState.LoadingFromCache, string.Format("QJResourceManager: asset ({0}) of type ({1}) is not found", assetName, typeof(T).Name)); }
					if (onDone != null) { onDone(null); }
				}
			}
		}
		// End

		public static void LoadAsset<T>(
			UnityEngine.Object referencer, string url, uint version,
			Action<T> onDone, Action<EProgressState, string> onError = null, Action<EProgressState, float> onProgress = null
		) where T : class {
			// Lookup order is memory, then disk, then remote. The disk error is dropped and only
			// starts the remote load, so just remote failures reach the caller's onError.
			CacheAsset cacheAsset = null;
			if (LoadFromCache(url, version, ref cacheAsset)) {
				AddReferenceToCache(referencer, cacheAsset);
				onDone(cacheAsset.asset as T);
			} else {
				LoadFromDisk<T>(url, version, (asset, cache) => {
					AddReferenceToCache(referencer, cache);
					onDone(asset);
				}, (state, error) => {
					LoadFromRemote<T>(url, version, (asset, cache) => {
						AddReferenceToCache(referencer, cache);
						onDone(asset);
					}, onError, onProgress);
				}, onProgress);
			}
		}

		/// <summary>
		/// The caller's variable is always reset to default. Example: two distinct referencers give
		/// count 2; unloading one leaves count 1, so the entry stays.
		/// </summary>
		public static void UnloadAsset<T>(UnityEngine.Object referencer, ref T asset) {
			if (asset == null || !cachedKey.ContainsKey(asset.GetHashCode())) { asset = default(T); return; }
			
			string url = cachedKey[asset.GetHashCode()];
			
			cached[url].referenceCount--;
			asset = default(T);
			if (referencer != null) { cached[url].RemoveReferencer(referencer); }
			CheckAndClearCache(url);
		}

		/// <summary>
		/// Every entry is cleared no matter its count, so assets held elsewhere are unloaded or
		/// destroyed too.
		/// </summary>
		public static void ClearMemoryCache() {
			foreach (var pair in cached) {
				pair.Value.Clear();
			}
			
			cached.Clear();
			cachedKey.Clear();
			Resources.UnloadUnusedAssets();
		}

		public static void ClearDiskCache() {
			FileUtility.DeleteDirectory(CACHE_ROOT_FOLDER);
		}

		#region Internal Storages
		/// <summary>
		/// One cached item. Referencers and the source bundle are held through WeakReference, so
		/// this entry does not keep them alive.
		/// </summary>
		private class CacheAsset {
			public object asset;
			public uint version;
			public int referenceCount;
			public List<WeakReference> referencers;
			public WeakReference assetBundleSource;

			public CacheAsset(object cachingAsset, uint version = 0) {
				this.asset = cachingAsset;
				this.version = version;
				this.referenceCount = 0;
				this.referencers = new List<WeakReference>();
			}

			public void Clear() {
				if (QJDownloader.IsAssetMissing(asset)) { return; }

				// A bundle entry is unloaded with false, which leaves objects already loaded from
				// it alive, and then unused assets are released.
				if (asset.GetType() == typeof(AssetBundle)) {
					(asset as AssetBundle).Unload(false);
					Resources.UnloadUnusedAssets();
				}

				// Case with main assets (asset came from an asset bundle)
				if (assetBundleSource != null && assetBundleSource.Target != null) {
					// Unload(true) also destroys every object loaded from the bundle, so it runs
					// only after the last recorded asset of that bundle is cleared.
					int bundleCode = assetBundleSource.Target.GetHashCode();
					if (QJResourceManager.mainBundleLoadedAsset != null && 
						QJResourceManager.mainBundleLoadedAsset.ContainsKey(bundleCode)) {
						QJResourceManager.mainBundleLoadedAsset[bundleCode].Remove(asset.GetHashCode());
						if (QJResourceManager.mainBundleLoadedAsset[bundleCode].Count == 0) {
							(assetBundleSource.Target as AssetBundle).Unload(true);
						}
					}
				} else if (asset is UnityEngine.Object) {
					UnityEngine.Object.Destroy(asset as UnityEngine.Object);
				}
				asset = null;
				
				// Once referencers is null, any other member call throws. Every caller therefore
				// removes the entry from cached right after Clear.
				referencers = null;
				assetBundleSource = null;
			}

			/// <summary>
			/// A referencer that is already listed returns false, so AddReferenceToCache does not
			/// count it twice. The argument must be non-null, because Equals is called on it.
			/// </summary>
			public bool AddReferencer(UnityEngine.Object referencer) {
				for (int i = 0; i < referencers.Count; i++) {
					if (referencer.Equals(referencers[i].Target)) {
						return false;
					}
				}

				referencers.Add(new WeakReference(referencer));
				return true;
			}

			public void RemoveReferencer(UnityEngine.Object referencer) { 
				for (int i = 0; i < referencers.Count; i++) {
					if (referencer.Equals(referencers[i].Target)) {
						referencers.RemoveAt(i);
						return;
					}
				}
			}
			
			/// <summary>
			/// Weak references whose targets have been collected are pruned first, so they do not
			/// keep the entry alive.
			/// </summary>
			public bool IsUnused() {
				RemoveLostReferencers();
				return referencers.Count <= 0;
			}

			private void RemoveLostReferencers() {
				for (int i = referencers.Count - 1; i>= 0; i--) {
					if (referencers[i].Target == null) {
						referencers.RemoveAt(i);
					}
				}
			}
		}
		#endregion

		#region Internal Operations
		private static bool LoadFromCache(string url, uint version, ref CacheAsset cacheAsset) {
			if (!cached.ContainsKey(url)) { return false; }

			if (QJDownloader.IsAssetMissing(cached[url].asset)) {
				// A missing asset may already be null, so the hash lookup is guarded before the
				// reverse index is cleaned.
				if (cached[url].asset != null && cachedKey.ContainsKey(cached[url].asset.GetHashCode())) {
							cachedKey.Remove(cached[url].asset.GetHashCode()); 
				}
				cached[url].Clear();
				cached.Remove(url);
				return false;
			}
			
			// On a version mismatch the stale entry is purged, so SaveToCache can store the new
			// version for this url.
			if (cached[url].version != version ){
				// The purge ignores the reference count: for example, an entry stored at version 3
				// and requested at version 4 is destroyed even while other holders use it.
				if (cachedKey.ContainsKey(cached[url].asset.GetHashCode())) {
					cachedKey.Remove(cached[url].asset.GetHashCode());
				}
				cached[url].Clear();
				cached.Remove(url);
				return false;
			}
			cacheAsset = cached[url];
			return true;
		}
		
		/// <summary>
		/// Save asset in cache memory
		/// </summary>
		/// <typeparam name="T">Asset type</typeparam>
		/// <param name="url">url to be stored</param>
		/// <param name="version">version of asset within bundles</param>
		/// <param name="asset">asset</param>
		/// <param name="bundleSource">Asset Bundle source, whether the asset is a part of an asset bundle. NULL by default</param>
		/// <returns>Cached asset</returns>
		private static CacheAsset SaveToCache<T>(string url, uint version, ref T asset, AssetBundle bundleSource = null) {
			// When the key already exists, its current entry is returned unchanged, and the new
			// asset and version are not stored.
			if (asset == null) { return null; }

			if (cached.ContainsKey(url)) { return cached[url]; }
			
			CacheAsset newCachedAsset = new CacheAsset(asset, version);
			cached.Add(url, newCachedAsset);

			cachedKey.Add(asset.GetHashCode(), url);
				
			if (bundleSource != null) { newCachedAsset.assetBundleSource = new WeakReference(bundleSource); }

			return newCachedAsset;
		} 

		/// <summary>
		/// The key is read back through cachedKey, so the entry must be registered in both
		/// dictionaries first.
		/// </summary>
		private static void AddReferenceToCache(UnityEngine.Object referencer, CacheAsset cacheAsset) {
			int assetCode = cacheAsset.asset.GetHashCode();
			string url = cachedKey[assetCode];
			// A null referencer always raises the count. A non-null referencer raises it only the
			// first time it is added, so the count tracks distinct referencers plus anonymous
			// loads.
			if (referencer != null && !cached[url].AddReferencer(referencer)) {
				return;
			}
			cached[url].referenceCount ++;
		}

		private static void CheckAndClearCache(string url) {
			// Clears only when the count is at most zero and no live referencer remains.
			if (cached[url].referenceCount > 0 || !cached[url].IsUnused()) { return; }
			
			// If the asset is already null, GetHashCode throws. The error is logged, and finally
			// still clears and removes the entry.
			try {
				if (cachedKey.ContainsKey(cached[url].asset.GetHashCode())) { 
					cachedKey.Remove(cached[url].asset.GetHashCode()); 
				}
			} catch (Exception e) { Debug.LogError("QJResourceManager: " + e.Message); } finally {
				cached[url].Clear();
				cached.Remove(url);
			}
		}

		private static void LoadFromDisk<T>(
			string url, uint version, Action<T, CacheAsset> onDone, 
			Action<EProgressState, string> onError = null, Action<EProgressState, float> onProgress = null
		) where T : class {
			// Unsupported for AssetBundle
			if (typeof(T) == typeof(AssetBundle)) { 
				LoadFromRemote<T>(url, version, onDone, onError, onProgress); 
				return; 
			}

			// The wrappers exist only when the caller passed a callback, so FileUtility gets null
			// otherwise. Progress arrives as a percentage, so 50 is passed on as 0.5.
			Action<Exception> wrappedOnError = SetNullableAction<Exception, string>(onError, (ex) => onError(EProgressState.LoadingFromDisk, ex.Message));
			Action<int> wrappedOnProgress = SetNullableAction<int, float>(onProgress, (progress) => onProgress(EProgressState.LoadingFromDisk, progress*0.01f));

			string path = ConvertToDiskPath(url, version);
			FileUtility.LoadFromDisk(path, (data) => {
				T asset = default(T); 
				// A disk hit goes into memory but is not written back, since it is already on
				// disk.
				if (DeserializeObject(data, out asset)) {
					CacheAsset cached = SaveToCache(url, version, ref asset);
					onDone(asset, cached);
				}
			}, wrappedOnError, wrappedOnProgress);
		}

		private static void SaveToDisk<T>(string url, uint version, ref T asset) where T : class {
			string path = ConvertToDiskPath(url, version);
			byte[] bytes;
			// When serialization fails, nothing is written, and the error has already been logged.
			if (SerializeObject(asset, out bytes)) {
				FileUtility.SaveToDisk(path, bytes);
			}
		}

		/// <summary>
		/// The directory part of the url plus the version padded to four digits is hashed into one
		/// folder name. For example, version 7 adds "0007". The file name is then appended, so each
		/// version of a url gets its own folder.
		/// </summary>
		private static string ConvertToDiskPath(string url, uint version = 0) {
			string relativeUrl = System.IO.Path.GetDirectoryName(url) + version.ToString("D4");
			string encryptFolderName = GetMD5(relativeUrl);

			return string.Format("{0}/{1}/{2}", CACHE_ROOT_FOLDER, encryptFolderName, System.IO.Path.GetFileName(url));
		}

		private static string GetMD5(string str) {
			UTF8Encoding ue = new UTF8Encoding();
			byte[] bytes = ue.GetBytes(str);

			System.Security.Cryptography.MD5CryptoServiceProvider md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
			// BitConverter.ToString gives hyphen-separated hex pairs, so the 16-byte MD5 becomes a
			// 47-character name.
			return BitConverter.ToString(md5.ComputeHash(bytes));
		}

		private static bool SerializeObject<T>(T obj, out byte[] bytes) where T : class {
			bytes = null;
			// Types are matched exactly: Texture2D is stored as PNG, StringContainer as text
			// bytes, and any other [Serializable] type through FileUtility.Serialize.
			if (typeof(T) == typeof(Texture2D)) {
				bytes = (obj as Texture2D).EncodeToPNG();
			} else if (typeof(T) == typeof(StringContainer)) {
				bytes = FileUtility.StringToBytes((obj as StringContainer).text);
			} else if (obj.GetType().IsSerializable) {
				bytes = FileUtility.Serialize(obj);
			} else {
				Debug.LogErrorFormat("QJResourceManager: type {0} is not serializable", typeof(T));
				return false;
			}

			return true;
		}
		
		private static bool DeserializeObject<T>(byte[] bytes, out T obj) where T : class {
			obj = null;
			if (typeof(T) == typeof(Texture2D)) {
				// LoadImage resizes the 1x1 placeholder to the decoded image's size.
				Texture2D temp = new Texture2D(1, 1);
				temp.LoadImage(bytes);
				obj = temp as T;
			} else if (typeof(T) == typeof(StringContainer)) {
				string text = FileUtility.BytesToString(bytes);
				obj = (new StringContainer(text)) as T;
			} else if (typeof(T).IsSerializable) {
				obj = FileUtility.Deserialize<T>(bytes);
			} else {
				Debug.LogErrorFormat("QJResourceManager: type {0} is not deserializable", typeof(T));
				return false;
			}

			return true;
		}

		/// <summary>
		/// Downloaded bundles are cached only in memory, while text and other assets are also
		/// written to disk for the next disk lookup.
		/// </summary>
		private static void LoadFromRemote<T>(
			string url, uint version, Action<T, CacheAsset> onDone,
			Action<EProgressState, string> onError = null, Action<EProgressState, float> onProgress = null
		) where T : class {
			Action<string> wrappedOnError = SetNullableAction<string, string>(onError, (error) => onError(EProgressState.Downloading, error));
			Action<float> wrappedOnProgress = SetNullableAction<float, float>(onProgress, (progress) => onProgress(EProgressState.Downloading, progress));

			if (typeof(T) == typeof(AssetBundle)) {
				QJDownloader.LoadAssetBundle(url, version, (bundle) => {
					CacheAsset cached = SaveToCache(url, version, ref bundle);
					onDone(bundle as T, cached);
				}, wrappedOnError, wrappedOnProgress);
			} else if (typeof(T) == typeof(StringContainer)) {
				// Text downloads as a plain string and is wrapped in a StringContainer, which fits
				// the class constraint and the disk format.
				QJDownloader.LoadRawAsset<string>(url, (text) => {
					StringContainer container = new StringContainer(text);
					CacheAsset cached = SaveToCache(url, version, ref container);
					SaveToDisk(url, version, ref container);
					onDone(container as T, cached);
				}, wrappedOnError, wrappedOnProgress);
			} else {
				QJDownloader.LoadRawAsset<T>(url, (asset) => { 
					CacheAsset cached = SaveToCache(url, version, ref asset);
					SaveToDisk(url, version, ref asset);
					onDone(asset, cached); 
				}, wrappedOnError, wrappedOnProgress);
			}
		}

		/// <summary>
		/// Returns the wrapper, which calls actualAction, only when actualAction is not null.
		/// Otherwise it returns null, so the wrapper is never called without a target.
		/// </summary>
		private static Action<TypeFrom> SetNullableAction<TypeFrom, TypeTo>(Action<EProgressState, TypeTo> actualAction, Action<TypeFrom> wrapperAction) {
			return actualAction == null ? null : wrapperAction;
		}
		#endregion

		#region Serializable String
		[Serializable]
		public class StringContainer {
			public string text;
			public StringContainer(string str) { this.text = str; }
		}
		#endregion

		/// <summary>
		/// Tells callbacks which stage raised an error or a progress value.
		/// </summary>
		public enum EProgressState {
			LoadingFromCache,
			LoadingFromDisk,
			Downloading
		}
	}
}
