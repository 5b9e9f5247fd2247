/*
 * A MonoBehaviour that attaches a component to a scene object and copies its hash, name and layer
 * into public fields, which the scene lookup helpers match against.
 */
using UnityEngine;
using FENVALIX.QJO.Components;

namespace FENVALIX.QJO.View
{
	public class QJOSceneTag : MonoBehaviour 
	{
        #region Fields
        /// <summary>
        /// Unity does not serialise this private field, so only the copied fields below persist
        /// with the scene.
        /// </summary>
        private IQJObject obj;
		public int hash;
		public string displayName;
		public int layer;
        #endregion

        #region Methods
        public void Init(IQJObject obj)
        {
            this.obj = obj;
            hash = obj.Hash;
            displayName = obj.DisplayName;
            layer = obj.LayerIndex;
        }
        public IQJObject GetComponent()
        {
            return obj;
        }
        private bool IsObject(IQJObject obj)
        {
            return (this.obj.Hash == obj.Hash);
        }
        #endregion
    }
}
