/*
 * Start instantiates one GameObject that the ReferenceLoader finds by the serialized id. It then
 * instantiates every entry in the loader whose type is exactly GameObject, and logs each name.
 */
using System;
using UnityEngine;

namespace FENVALIX.Common.Demo {
	public class ReferenceLoaderDemo : MonoBehaviour {
		// SerializeField variables
		[SerializeField] private ReferenceLoader loader;
		[SerializeField] private string assetToLoad = string.Empty;

		// Monobehavior
		private void Start() {
			// Load single asset using id
			GameObject go = this.loader.LoadAsset<GameObject>(this.assetToLoad);
			GameObject instance = GameObject.Instantiate(go);
			Debug.Log(instance.name + " loaded!");

			// Load all existing asset from reference
			var assets = this.loader.LoadAllAssets<GameObject>();
			foreach (var asset in assets) {
				// onUnitSphere * 5f puts each copy at a random point on a sphere of radius 5
				// centred on the origin.
				GameObject res = GameObject.Instantiate(asset, UnityEngine.Random.onUnitSphere * 5f, Quaternion.identity);
				Debug.Log(res.name + " loaded!");	
			}
		}
	}
}
