/*
 * A static registry, keyed by the parent transform's instance id as a string, that allows at most
 * one loaded object per parent. _loaders holds loads still in progress and _sceneQjos holds
 * finished results through their QJOSceneTag. LoadQJO reuses a finished result whose hash matches,
 * or a running loader working on the same object. Otherwise it unloads or terminates the old entry
 * and starts a fresh QJOViewLoader. The completion and error callbacks remove the loader entry,
 * and completion records the result's scene tag.
 */
using UnityEngine;
using FENVALIX.QJO.Components;
using System.Collections.Generic;
using System;

namespace FENVALIX.QJO.View
{
	/// <summary>
	/// prototype. more modularize
	/// </summary>
	public static class QJOViewManager {
		public static Dictionary<string, QJOViewLoader> _loaders = new Dictionary<string, QJOViewLoader> ();
		public static Dictionary<string, QJOSceneTag> _sceneQjos = new Dictionary<string, QJOSceneTag> ();

		public static QJOAsyncOp LoadQJO ( string serialisedQjo, Transform parent ) {
			var qjo = Utility.QJOJsonHelper.DeserializeQJO ( serialisedQjo );
			return LoadQJO ( qjo, parent );
		}

		/// <summary>
		/// When a finished object with the same Hash is already under this parent, a new status is
		/// returned that is already complete and holds the existing transform, so nothing is loaded
		/// again.
		/// </summary>
		public static QJOAsyncOp LoadQJO ( QJObject qjo, Transform parent ) {

			// Check if there's an existing qjo under the same parent
			var parentId = parent.GetInstanceID ().ToString();
			if ( _sceneQjos.ContainsKey ( parentId ) ) {
				// Check if it's just a template change
				if ( qjo.Hash == _sceneQjos[parentId].hash ) {
					var status = new QJOAsyncOp ( parent.GetInstanceID ().ToString (), qjo );
					status.SetResult(_sceneQjos[parentId].transform);
					status.SetProgress(1);
					return status;
				} else {
					UnloadQJO ( _sceneQjos[parentId] );
				}
			}
			if ( _loaders.ContainsKey ( parentId ) ) {
				// Check if we're loading the same qjo, if yes return corresponding status
				if ( _loaders[parentId].GetContext () == qjo ) {
					return _loaders[parentId].GetStatus ();
				} else {
					// Terminate destroys the old loader's assets and its GameObject before the
					// entry is removed.
					_loaders [ parentId ].Terminate ();
					_loaders [ parentId ] = null;
					_loaders.Remove ( parentId );
				}
			}

			var loader = QJOViewLoader.GetNewInstance ();
			_loaders.Add ( parentId, loader );
			return loader.Execute ( qjo, parent, ProgressHandler, CompleteHandler, ErrorHandler );
		}

		public static void UnloadQJO ( QJOSceneTag qjoTag ) {
			// The key comes from the tag's own parent, so it matches LoadQJO's key only when the
			// tag object sits directly under the parent that was loaded into.
			var parentId = qjoTag.transform.parent.GetInstanceID ().ToString();

			if ( _loaders.ContainsKey ( parentId ) ) {
				_loaders [ parentId ].Terminate ();
				_loaders [ parentId ] = null;
				_loaders.Remove ( parentId );
			}

			if ( _sceneQjos.ContainsKey ( parentId ) ) {
				GameObject.Destroy ( _sceneQjos[parentId].gameObject );
				_sceneQjos [ parentId ] = null;
				_sceneQjos.Remove ( parentId );
			}
			// Frees assets that are no longer referenced once the object has been destroyed.
			Resources.UnloadUnusedAssets ();
		}

		/// <summary>
		/// Progress is not recorded here; it is only available from the status that LoadQJO
		/// returns.
		/// </summary>
		private static void ProgressHandler ( string parentId, float progrss ) {
		}

		private static void ErrorHandler ( string parentId, string error ) {
			if ( _loaders.ContainsKey ( parentId ) ) {
				_loaders [ parentId ] = null;
				_loaders.Remove ( parentId );
			}
		}

		/// <summary>
		/// If the result is not a Transform, GetComponent is called on null and throws; the
		/// exception is caught and logged, and no scene entry is made. If the Transform has no
		/// QJOSceneTag, null is stored under the key.
		/// </summary>
		private static void CompleteHandler ( string parentId, QJObject context, UnityEngine.Object result ) {
			if ( _loaders.ContainsKey ( parentId ) ) {
				_loaders [ parentId ] = null;
				_loaders.Remove ( parentId );
			}
			try {
				var handle = ( result as Transform ).GetComponent<QJOSceneTag> ();
				if ( _sceneQjos.ContainsKey ( parentId ) ) {
					Debug.LogError ( "This is not supposed to be..." );
				}
				_sceneQjos [ parentId ] = handle;
			} catch ( Exception ex ) {
				Debug.LogException ( ex );
			}
		}
	}

}
