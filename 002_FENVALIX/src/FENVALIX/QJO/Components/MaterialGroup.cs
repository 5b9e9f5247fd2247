/*
 * A layered group that names its active and default members by hash and keeps name-keyed lists of
 * member hashes; Slot-like and material-part subclasses reuse this state.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace FENVALIX.QJO.Components
{
    public class MaterialGroup : IQJGroup
    {
        #region Constructors
        /// <summary>
        /// Used by the JSON converter; ComponentHashes stays null and the hashes stay 0 until
        /// serialization populates them.
        /// </summary>
        public MaterialGroup()
        {
        }

        /// <summary>
        /// layerIndex defaults to 0; unlike ColorSet, LayerIndex here is serialized.
        /// </summary>
        public MaterialGroup(string groupName, int layerIndex = 0)
        {
            DisplayName = groupName;
            LayerIndex = layerIndex;
            Hash = GetHashCode();
            // -1 means no active or default member has been chosen yet.
            ActiveComponentHash = -1;
            DefaultComponentHash = -1;
            ComponentHashes = new Dictionary<string, List<int>>();
        }
        #endregion

        #region IQJObject
        public virtual string ComponentType { get { return "MaterialGroup"; } set { } }
        #endregion

        #region IQJChildComponent
        public int Hash { get; set; }
        #endregion

        #region IQJGroup
        public virtual string DisplayName { get; set; }
        public int LayerIndex { get; set; }
        public int ActiveComponentHash { get; set; }
        public int DefaultComponentHash { get; set; }
        public Dictionary<string, List<int>> ComponentHashes { get; set; }
        #endregion
    }
}
