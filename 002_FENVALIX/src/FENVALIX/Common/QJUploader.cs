/*
 * Posts form data with UnityWebRequest and reports the outcome through callbacks. Each request
 * runs as a coroutine on one lazily created QJUploader object that survives scene loads. Both
 * Upload overloads build a POST request and hand it to Post, which sends it, waits for it, calls
 * back, and disposes it. On failure, onDone runs after onError, so callers can treat it as a
 * completion signal.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;

namespace FENVALIX.Common {
	public class QJUploader : MonoBehaviour {
		#region Singleton QJUploader
		static QJUploader _instance = null;
		internal static QJUploader Instance { get {
			// Create an instance in case it's not initialized
			if (_instance == null) {
				// Unity's == reports a destroyed component as null, so a destroyed uploader is
				// recreated on the next access.
				_instance = new GameObject().AddComponent<QJUploader>();
				_instance.name = "QJUploader";
				DontDestroyOnLoad(_instance.gameObject);
			}

			return _instance;
		} }
		#endregion

		#region Method Upload WWWForm
		public static void Upload(string url, WWWForm data, 
		Action onDone, Action<string> onError = null, Action<float> onProgress = null) {
			UnityWebRequest request = UnityWebRequest.Post(url, data);
			Instance.StartCoroutine(
				Instance.Post(request, onDone, onError, onProgress)
			);
		}
		#endregion

		#region Method Upload List<IMultipartFormSection>
		public static void Upload(string url, List<IMultipartFormSection> data, 
		Action onDone, Action<string> onError = null, Action<float> onProgress = null) {
			UnityWebRequest request = UnityWebRequest.Post(url, data);
			Instance.StartCoroutine(
				Instance.Post(request, onDone, onError, onProgress)
			);
		}
		#endregion

		#region Internal method for upload
		private IEnumerator Post(UnityWebRequest request, 
		Action onDone, Action<string> onError = null, Action<float> onProgress = null) {
			request.SendWebRequest();

			// Progress is reported once per frame from 0 to 1. The last value sent before isDone
			// may be below 1.
			if (onProgress != null) {
				while (!request.isDone) { 
					onProgress(request.uploadProgress); 
					yield return null; 
				}
			} else {
				yield return new WaitUntil(() => request.isDone);
			}

			// isHttpError covers responses with an error status code, and isNetworkError covers
			// failures to reach the server.
			if (request.isNetworkError || request.isHttpError) {
				string errorMessage = "Upload Error: " + request.error;

				if (onError != null) { onError(errorMessage); }
				if (onDone != null) { onDone(); }

				// The error is logged only in development builds, after the callbacks have run.
				if (Debug.isDebugBuild) { Debug.LogError(errorMessage); }
			} else {
				if (onDone != null) { onDone(); }
			}

			// The request is disposed only after the callbacks have run, and they never receive
			// it.
			request.Dispose();
			request = null;
		}
		#endregion


	}
}
