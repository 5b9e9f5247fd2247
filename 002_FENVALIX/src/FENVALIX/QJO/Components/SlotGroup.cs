using System.Collections.Generic;

namespace FENVALIX.QJO.Components
{
    /// <summary>
    /// This component is a group of slot, it holds all possible slot.
    /// </summary>
    public class SlotGroup : IQJGroup
    {
        #region Constructors

        public SlotGroup()
        {
        }

        /// <summary>
        /// ComponentHashes stays null and the active and default hashes stay 0 here, unlike
        /// MaterialGroup, which sets -1 and a new dictionary.
        /// </summary>
        public SlotGroup(string groupName, int layerIndex = 0)
        {
            DisplayName = groupName;
            LayerIndex = layerIndex;
            Hash = GetHashCode();
        }

        #endregion

        #region IQJObject
        public virtual string ComponentType { get { return "SlotGroup"; } set { } }
        #endregion

        #region IQJChildComponent
        public int Hash { get; set; }
        #endregion

        #region IQJGroupable
        //Name of the slot
        public string DisplayName { get; set; }

        //Layer index, start with 0 in ascending order
        public int LayerIndex { get; set; }
        #endregion

        #region IQJGroup

        /// <summary>
        /// Hash of the member currently selected from ComponentHashes.
        /// </summary>
        public int ActiveComponentHash { get; set; }
        public int DefaultComponentHash { get; set; }
        public Dictionary<string, List<int>> ComponentHashes { get; set; }

        #endregion
    }
}
