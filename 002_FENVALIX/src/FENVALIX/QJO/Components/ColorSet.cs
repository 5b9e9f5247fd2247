/*
 * A named, hashed component that records a list of material names; it is serialized with its
 * display name and hash, while LayerIndex stays out of the JSON.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace FENVALIX.QJO.Components
{
    public class ColorSet : IQJGroupable
    {
        public List<string> Materials = new List<string>();

        public ColorSet()
        {

        }

        public ColorSet(string colorSetName)
        {
            DisplayName = colorSetName;
            // The object's own hash code, taken at construction, becomes its stored identifier and
            // is serialized.
            Hash = GetHashCode();
            LayerIndex = -1;
        }

        #region IQJObject

        /// <summary>
        /// The setter discards input, so a deserialized "ComponentType" value never changes the
        /// reported "ColorSet".
        /// </summary>
        public virtual string ComponentType { get { return "ColorSet"; } set { } }

        #endregion

        #region IQJChildComponent

        public int Hash { get; set; }

        #endregion

        #region IQJGroupable

        public string DisplayName { get; set; }

        [JsonIgnore]
        public int LayerIndex { get; set; }

        #endregion
    }
}
