/*
 * A group component whose serialized state is only its active and default member hashes and the
 * name-keyed lists of member hashes. Hash, DisplayName and LayerIndex are excluded from JSON, so
 * after loading they keep the constructor values.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace FENVALIX.QJO.Components
{
    public class ColorSetGroup : IQJGroup
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public ColorSetGroup()
        {
            // ComponentType is virtual, so a subclass override supplies the display name here.
            DisplayName = ComponentType;
            LayerIndex = -1;
            // -1 marks "no identifier" and "no active/default member" until callers assign real
            // hashes.
            Hash = -1;
            ActiveComponentHash = -1;
            DefaultComponentHash = -1;
            ComponentHashes = new Dictionary<string, List<int>>();
        }

        #region IQJObject

        public virtual string ComponentType { get { return "ColorSetGroup"; } set { } }

        #endregion

        #region IQJChildComponent

        /// <summary>
        /// Ignored in JSON, so a loaded group always has Hash -1 from the constructor.
        /// </summary>
        [JsonIgnore]
        public int Hash { get; set; }

        #endregion

        #region IQJGroupable

        [JsonIgnore]
        public string DisplayName { get; set; }

        [JsonIgnore]
        public int LayerIndex { get; set; }

        #endregion

        #region IQJGroup

        public int ActiveComponentHash { get; set; }
        public int DefaultComponentHash { get; set; }
        public Dictionary<string, List<int>> ComponentHashes { get; set; }

        #endregion
    }
}
