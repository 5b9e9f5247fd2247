using System.Collections;
using System.Linq;
using System.IO;
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.Networking;


namespace FENVALIX.Common
{
	/// <summary>
	/// A utility tool to download any file from internet as RawAsset such as string,
	/// image files, and also UnityEngine.Object such as GameObjects.
	/// </summary>
	public class QJDownloader : MonoBehaviour
	{
		private QJDownloaderAssetBundleHandler assetBundleHandler;
		private QJDownloaderAssetHandler assetHandler;

		/// <summary>
		/// This singleton class
		/// </summary>
		internal static QJDownloader Instance
		{
			get
			{
				if (_instance == null)
				{
					// The host object is created lazily on first use and kept across scene loads,
					// so downloads and the cache outlive scene changes.
					_instance = new GameObject().AddComponent<QJDownloader>();
					_instance.name = "QJDownloader";
					DontDestroyOnLoad(_instance.gameObject);
				}

				return _instance;
			}
		}
		private static QJDownloader _instance = null;

		/// <summary>
		/// Download any raw asset as either string, bytes, UnityEngine.Texture2D,
		/// and UnityEngine.AudioClip.
		/// </summary>
		/// <param name="url"> The URL of the asset to download. </param>
		/// <param name="onDone"> The callback when the downloading is finished. </param>
		/// <param name="onError"> The callback when the downloading finished with error. </param>
		/// <param name="onProgress"> The callback to track the progress of the downloading. </param>
		public static void LoadRawAsset<T>
		(
			string url,
			Action<T> onDone,
			Action<string> onError = null,
			Action<float> onProgress = null
		) where T : class
		{
			Debug.Log("Downloading: " + url);
			Instance.assetHandler.LoadAsset(url, 0, onDone, onError, onProgress);
		}

		/// <summary>
		/// Download any asset from any AssetBundle file from internet, and retrieve
		/// the content of the AssetBundle. Use this if the file doesn't not contains
		/// the name of the asset, or the asset name in the file is unknown.
		/// </summary>
		/// <param name="url"> The URL of the AssetBundle's file </param>
		/// <param name="version"> The version of the AssetBundle file </param>
		/// <param name="onDone"> The callback when the downloading is finished. </param>
		/// <param name="onError"> The callback when the downloading finished with error. </param>
		/// <param name="onProgress"> The callback to track the progress of the downloading. </param>
		public static void LoadFromAssetBundle<T>
		(
			string url,
			uint version,
			Action<T> onDone,
			Action<string> onError = null,
			Action<float> onProgress = null
		)
			where T : UnityEngine.Object
		{
			// Without an asset name, the lower-cased file name from the url is used as the asset
			// name.
			string assetName = Path.GetFileName(url).ToLower();
			LoadFromAssetBundle<T>(url, assetName, version, onDone, onError, onProgress);
		}

		/// <summary>
		/// Download any asset inside the AssetBundle file from internet with
		/// known asset name and type.
		/// </summary>
		/// <param name="url"> The URL of the AssetBundle's file </param>
		/// <param name="assetName"> The specific name of asset inside AssetBundle. If failed to identify the 
		/// asset name, please use LoadFromAssetBundle without specific asset name.</param>
		/// <param name="version"> The version of the AssetBundle file </param>
		/// <param name="onDone"> The callback when the downloading is finished. </param>
		/// <param name="onError"> The callback when the downloading finished with error. </param>
		/// <param name="onProgress"> The callback to track the progress of the downloading. </param>
		public static void LoadFromAssetBundle<T>
		(
			string url,
			string assetName,
			uint version,
			Action<T> onDone,
			Action<string> onError = null,
			Action<float> onProgress = null
		)
			where T : UnityEngine.Object
		{
			//Because we do not know what is inside the AssetBundle file, we have to load the whole file as AssetBundle file first
			Instance.assetBundleHandler.LoadAsset<AssetBundle>(url, version, (asset) =>
			{
				//Now create coroutine to retreive the target asset from the assetbundle file.
				//Note, this cannot be done in background.
				Instance.StartCoroutine(Instance.LoadAssetBundleAsync
				(
					asset, assetName, onDone,
					(progress) =>
					{
						if (onProgress != null)
						{
							// The second half of progress maps loading from 0 to 1 onto 0.5 to 1;
							// 0.4 becomes 0.7.
							onProgress(progress * 0.5f + 0.5f);
						}
					}
				));
			}, onError, (progress) =>
			{
				//Track the progress of the AssetBundle downloading
				if (onProgress != null)
				{
					// The download fills the first half of the overall progress; 0.6 becomes 0.3.
					onProgress(progress * 0.5f);
				}
			});
		}

		/// <summary>
		/// Download the AssetBundle file from the internet
		/// </summary>
		/// <param name="url"> The URL of the AssetBundle's file </param>
		/// <param name="version"> The version of the AssetBundle file </param>
		/// <param name="onDone"> The callback when the downloading is finished. </param>
		/// <param name="onError"> The callback when the downloading finished with error. </param>
		/// <param name="onProgress"> The callback to track the progress of the downloading. </param>
		public static void LoadAssetBundle
		(
			string url,
			uint version, 
			Action<AssetBundle> onDone,
			Action<string> onError = null,
			Action<float> onProgress = null
		)
		{
			Instance.assetBundleHandler.LoadAsset<AssetBundle>(url, version, onDone, onError, onProgress); 
		}

		/// <summary>
		/// Download the file from internet as string
		/// </summary>
		/// <param name="url"> The URL of the text file to load </param>
		/// <param name="onDone"> The callback when the downloading is finished. </param>
		/// <param name="onError"> The callback when the downloading finished with error. </param>
		/// <param name="onProgress"> The callback to track the progress of the downloading. </param>
		public static void LoadText
		(
			string url,
			Action<string> onDone,
			Action<string> onError = null,
			Action<float> onProgress = null
		)
		{
			LoadRawAsset(url, onDone, onError, onProgress);
		}

		/// <summary>
		/// Unload all UnityEngine.Object from the file path which had been loaded before
		/// </summary>
		[Obsolete("Wrong naming... Use UnloadAllCachedAsset instead")]
		public static void UnloadAllAssetBundle()
		{
			UnloadAllCachedAsset();
		}

		/// <summary>
		/// Unload all asset bundles that had been cached in memory. After calling this method,
		/// all cached asset can be re-downloaded.
		/// </summary>
		public static void UnloadAllCachedAsset()
		{
			Instance.assetBundleHandler.UnloadAllCachedAsset();
			Instance.assetHandler.UnloadAllCachedAsset();
		}

		public static string[] GetCachedBundleIds()
		{
			List<string> ids = new List<string>();
			ids.AddRange(Instance.assetBundleHandler.GetCachedAssetIds());
			ids.AddRange(Instance.assetHandler.GetCachedAssetIds());

			return ids.ToArray();
		}

		/// <summary>
		/// Returns true if currently still downloading an asset
		/// </summary>
		public static bool IsDownloading()
		{ 
		    return Instance.assetBundleHandler.IsDownloading() || Instance.assetHandler.IsDownloading();
		}

		/// <summary>
		/// Returns true if the asset is Missing. This method returns the opposite of C# checking method `==` ,
		/// because c# thinks `GameObject() == null` as false, even the gameobject is destroyed.
		/// Use this to check if the asset is avaliable to use or not (i.e: Not destroyed).
		/// </summary>
		public static bool IsAssetMissing<T>(T asset) where T : class
		{
			bool isna = asset == null;
			if (isna)
			{
				return true;
			}

			//This checking method is valid for all types of classes
			var type = asset.GetType();
			// Every type that derives from UnityEngine.Object, directly or through a subclass such as
			// MonoBehaviour or Texture, gets the destroyed check.
			if (typeof(UnityEngine.Object).IsAssignableFrom(type))
			{
				//If it throws error, it means the class is no more existed
				//Because GameObject it self is a class type, thus this method
				//is still vaild for GameObjects uniquely.
				try
				{
					var name = (asset as UnityEngine.Object).name;
				}
				catch
				{
					isna = true;
				}
			}

			return isna;
		}

		#region Class Methods

		//Called when instantiate
		void Awake()
		{
			//Initialize
			assetBundleHandler = new QJDownloaderAssetBundleHandler();
			// The handlers are created in Awake, which runs inside AddComponent, so they exist
			// before Instance returns.
			assetHandler = new QJDownloaderAssetHandler();
		}

		//Called when destroyed
		void OnDestroy()
		{
			//Call OnDestroy method in the other handling classes
			assetBundleHandler.OnDestroy();
			assetHandler.OnDestroy();
		}

		#endregion

		#region Asset Loading

		/// <summary>
		/// Non-thread co-routine loading asset from AssetBundle, have to run this in coroutine because
		/// AssetBundle.LoadAssetAsync cannot be executed in separate thread.
		/// </summary>
		private IEnumerator LoadAssetBundleAsync<T>
		(
			AssetBundle bundle,
			string assetName,
			Action<T> onDone,
			Action<float> onProgress = null
		) where T : UnityEngine.Object

		{
			//Start getting asset asynchronously
			AssetBundleRequest request = bundle.LoadAssetAsync(assetName);

			//Wait until its finished and progress to each frame
			while (!request.isDone)
			{
				if (onProgress != null)
				{
					onProgress(request.progress);
				}
				yield return null;
			}

			//Ensure the progress going to 1 for the last frame
			if (onProgress != null)
			{
				// A final 1 is reported because the loop ends as soon as isDone is true and may
				// never report full progress.
				onProgress(1f);
			}

			//Return the asset by invoking the callback
			onDone(request.asset as T);
		}

		#endregion
	}

	/// <summary>
	/// Manage loading and caching of AssetBundle.
	/// </summary>
	internal class QJDownloaderAssetBundleHandler : QJDownloaderBasehandler<AssetBundle>
	{
		protected override UnityWebRequest OnRequestUnityWebRequest<T>(string url, uint version)

		{
			// The version is passed through to Unity's bundle cache, and the CRC 0 skips the
			// checksum check.
			return UnityWebRequest.GetAssetBundle(url, version, 0);
		}

		protected override AssetBundle OnCacheHandling<T>(UnityWebRequest www)
		{
			return ((DownloadHandlerAssetBundle) www.downloadHandler).assetBundle;
		}

		public override void UnloadAllCachedAsset()
		{
			//Start from last to index 0
			for (int i = cachedAsset.Count - 1; i >= 0; i--)
			{
				var pair = cachedAsset.ElementAt(i);
				// Unload(false) frees the bundle but keeps assets already loaded from it, so
				// objects made from it stay in the scene.
				pair.Value.asset.Unload(false);
				UnityEngine.Object.Destroy(pair.Value.asset);
			}

			cachedAsset.Clear();
		}
	}

	/// <summary>
	/// Manage loading and caching of raw assets such as Texture, AudioClip and text.
	/// </summary>
	internal class QJDownloaderAssetHandler : QJDownloaderBasehandler<object>
	{
		protected override UnityWebRequest OnRequestUnityWebRequest<T>(string url, uint version)
		{
			//UnityWebRequest does not support more than version 0
			UnityWebRequest result = UnityWebRequest.Get(url);

			//Check what type asset to load and setup the UnityWebRequest param accordingly
			Type type = typeof(T);
			if (type == typeof(Texture2D))
			{
				result.downloadHandler = new DownloadHandlerTexture();
			}
			else if (type == typeof(AudioClip))
			{
				// AudioType.UNKNOWN leaves the audio format to Unity to work out from the data.
				result.downloadHandler = new DownloadHandlerAudioClip(url, AudioType.UNKNOWN);
			}

			return result;
		}

		protected override object OnCacheHandling<T>(UnityWebRequest www)
		{
			Type type = typeof(T);
			if (type == typeof(Texture2D))
			{
				return ((DownloadHandlerTexture) www.downloadHandler).texture;
			}

			if (type == typeof(AudioClip))
			{
				return ((DownloadHandlerAudioClip) www.downloadHandler).audioClip;
			}

			if (type == typeof(string))
			{
				return www.downloadHandler.text;
			}

			Debug.LogErrorFormat("QJDownloader: type {0} is not supported", type.Name);
			// Types other than texture, audio clip and string fall back to the raw bytes, after an
			// error is logged.
			return www.downloadHandler.data;
		}

		public override void UnloadAllCachedAsset()
		{
			//Start from last to index 0
			for (int i = cachedAsset.Count - 1; i >= 0; i--)
			{
				var pair = cachedAsset.ElementAt(i);
				// Only Unity objects are destroyed; strings and byte arrays are simply dropped
				// from the cache.
				if (pair.Value.asset is UnityEngine.Object)
				{
					UnityEngine.Object.Destroy(pair.Value.asset as UnityEngine.Object);
				}
			}

			cachedAsset.Clear();
		}
	}
}
