/*
 * Downloads the asset bundles a QJObject needs, one at a time, then hands the loaded assets to
 * QJOAssembler under the given parent. Progress and the result are reported through one
 * QJOAsyncOp. Execute starts work only once per instance: it wires the callbacks to the status,
 * builds the reader and starts the Do coroutine. Downloads fill reported progress from 0 to 0.9
 * and assembly fills it from 0.9 to 1. Terminate stops the coroutines, destroys the loaded assets
 * and disposes. Dispose clears all state and destroys the loader's own GameObject, so an instance
 * cannot be reused.
 */
using UnityEngine;
using System.Collections;
using FENVALIX.QJO.Components;
using System.Collections.Generic;
using System;
using FENVALIX.QJO.Utility;
using FENVALIX.Common;


namespace FENVALIX.QJO.View {
	public class QJOViewLoader : MonoBehaviour, IDisposable {
		/// <summary>
		/// The two weights sum to 1, so the download share and the assembly share together span the
		/// full progress range.
		/// </summary>
		const float DOWNLOAD_WEIGHT = 0.9f;
		const float ASSEMBLE_WEIGHT = 0.1f;

		QJOAsyncOp _status;
		QJObject _context;
		/// <summary>
		/// Keyed by the names from DemoGetAssetDownloadUrls and filled by the bundle callbacks. The
		/// same dictionary is passed to the assembler and destroyed entry by entry in Terminate.
		/// </summary>
		Dictionary<string, UnityEngine.Object> _assets = new Dictionary<string, UnityEngine.Object> ();
		QJOReader _reader;

		#region Public Functions

		/// <summary>
		/// Each loader gets its own new GameObject, so Dispose can destroy that object together
		/// with any running coroutines.
		/// </summary>
		public static QJOViewLoader GetNewInstance () {
			var go = new GameObject ( "QJOSceneLoader" );
			return go.AddComponent<QJOViewLoader> ();
		}

		public QJOAsyncOp GetStatus () {
			return _status;
		}

		public IQJObject GetContext () {
			return _context;
		}

		/// <summary>
		/// Only the first call starts loading. The status it creates is identified by the parent's
		/// instance id as a string, and the three callbacks are attached to that status.
		/// </summary>
		public QJOAsyncOp Execute ( QJObject context, Transform parent, Action<string, float> onProgress, Action<string, QJObject, UnityEngine.Object> onComplete, Action<string, string> onError ) {
			if ( _status == null ) {
				_status = new QJOAsyncOp ( parent.GetInstanceID ().ToString (), context );
				_context = context;
				_status.OnProgress += onProgress;
				_status.OnComplete += onComplete;
				_status.OnError += onError;
				_reader = new QJOReader ( context );
				StartCoroutine ( Do ( context, parent ) );
			} else {
				// A repeated call leaves the running load untouched. It returns a separate status
				// that is already finished, carries this error, and uses the parent id with "_err"
				// appended.
				var msg = "Execute has already be invoked. Use GetStatus () to get the status, or use QJOSceneLoader.GetNewInstance () to create a new loader instance.";
				var status = new QJOAsyncOp ( parent.GetInstanceID().ToString() + "_err", context );
				status.SetProgress ( 1 );
				status.SetErrorMsg ( msg );
				return status;
			}
			return _status;
		}

		public void Terminate() {
			StopAllCoroutines ();
			foreach ( var asset in _assets ) {
				Destroy ( asset.Value );
			}
			Dispose ();
		}
		#endregion

		#region Private Functions


		IEnumerator Do ( QJObject context, Transform parent ) {

			#region Download assets

			// Each entry maps an asset name to its bundle URL. The root object comes last.
			var downloadables = DemoGetAssetDownloadUrls ( context );
			var downloadableCount = downloadables.Count;
			var unitRatio = 1f / downloadableCount;
			int index = 0;
			bool isDone = false;


			foreach ( var kvp in downloadables ) {
				isDone = false;

				string assetExt = string.Empty;
				// Only material URLs lack "/parts/". Materials therefore load by their bare key,
				// while parts and the root template load by key plus ".prefab".
				if (kvp.Value.Contains ("/parts/")) {
					assetExt = ".prefab";
				}
				string assetName = kvp.Key + assetExt;

				QJResourceManager.LoadAsset<AssetBundle> ( this, kvp.Value, 0, 
				(AssetBundle bundle) => {
					var request = bundle.LoadAssetAsync<UnityEngine.Object> ( kvp.Key + assetExt );

					request.completed += ( (AsyncOperation op) => {
						if (_assets != null) {
							if(request.asset == null)
							{
								Debug.LogError( "request.asset is null!!!::\n" + kvp.Value);
							}
							// A missing asset is logged but still stored, as null. The check on
							// _assets skips the store and leaves isDone false once Dispose has
							// run.
							_assets.Add ( kvp.Key, request.asset );

							isDone = true;
						}
					});
				},
				(QJResourceManager.EProgressState state, string error) => {
					// A failed download does not end the loop. Releasing the wait lets the
					// coroutine move on to the next asset, and the error message stays on the
					// status.
					_status.SetErrorMsg ( error );
					isDone = true;
				},
				(QJResourceManager.EProgressState state, float progress) => {
					// With 4 downloads, unitRatio is 0.25. Halfway through the second download,
					// progress is (1*0.25 + 0.5*0.25) * 0.9 = 0.3375.
					_status.SetProgress ( ( index * unitRatio + progress * unitRatio ) * DOWNLOAD_WEIGHT );
				} );

				// The wait is checked every frame, so downloads run strictly one after another and
				// index still matches the current entry in the progress callback.
				yield return new WaitUntil ( () => {
					return isDone;
				} );
				index++;
			}
			#endregion

			#region Assemble Prefabs

			// The using block disposes the assembler once the result has been set on the status.
			using ( var ass = new QJOAssembler ( context, parent, _assets, this ) ) {
				ass.Execute ();
				// Polled once per frame. An assembler progress of 0.5, for example, reports 0.9 +
				// 0.05 = 0.95.
				while ( ass.Progress < 1 ) {
					_status.SetProgress ( DOWNLOAD_WEIGHT + ass.Progress * ASSEMBLE_WEIGHT );
					yield return null;
				}
				_status.SetResult ( ass.Result );
				yield return null;
			}
			#endregion
			yield return null;
			// Once the result is set, the loader tears itself down, including its GameObject.
			Dispose ();
		}

		/// <summary>
		/// Setting _assets to null is what the pending completed callbacks check before they store
		/// anything.
		/// </summary>
		public void Dispose () {
			_status.Dispose ();
			_status = null;
			_context = null;
			_assets.Clear ();
			_assets = null;
			Destroy ( gameObject );
		}

		

		/// <summary>
		/// Collects every Part and Material component plus the root object. Each entry uses a name
		/// and a folder chosen by its type, and the URL's last segment is that name lowercased
		/// while the key keeps its case. For example, a part named "Door" gives key "Door" and URL
		/// ".../android/parts/door".
		/// </summary>
		Dictionary<string, string> DemoGetAssetDownloadUrls ( QJObject qjo ) {
			var urlFormatStr = "https://assets-cn.example/assetbundles/{0}/{1}/{2}";
			var platformFolder = DemoGetPlatformFolder ();

			var urls = new Dictionary<string, string> ();
			var allParts = _reader.GetComponentsOfTypes ( "Part", "Material" );
			allParts.Add ( qjo );
			foreach ( var part in allParts ) {
				// Duplicates are checked on DisplayName, but entries are stored under a name that
				// may be different, so two parts can still map to the same key; it is downloaded once.
				if ( urls.ContainsKey ( part.DisplayName ) ) {
					continue;
				}
				var sub = "parts";
				if ( part.ComponentType == "Material" ) {
					sub = "materials";
				}
				var name = part.DisplayName;
				if ( part.ComponentType == "QJObject" ) {
					name = ((QJObject)part).TemplateName;
				} else if ( part.ComponentType == "Material" ) {
					name = QJOMaterialHelper.GetMaterial010Name ( part.DisplayName );
				}
				var url = string.Format ( urlFormatStr, platformFolder, sub, name.ToLower () );
				// This second check stops two components that resolve to the same name from being
				// added twice; the first one is kept.
				if ( !urls.ContainsKey ( name ) ) {
					urls.Add ( name, url );
				}
			}

			return urls;
		}

		/// <summary>
		/// The platform segment of every URL comes from here and is always "android".
		/// </summary>
		string DemoGetPlatformFolder () {
			return "android";
		}
		#endregion
	}
}
