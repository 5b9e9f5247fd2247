/*
 * A material entry identified by its display name and a hash taken from the instance at
 * construction; its type tag "Material" is the string the JSON converter maps back to this class.
 */
using Newtonsoft.Json;

namespace FENVALIX.QJO.Components
{
    public class MaterialComponent : IQJGroupable
    {
        public MaterialComponent()
        {
        }

        public MaterialComponent(string materialName)
        {
            DisplayName = materialName;
            LayerIndex = -1;
            // Set after DisplayName but independent of it: the value is the object's default hash
            // code, not derived from the name.
            Hash = GetHashCode();
        }

        #region IQJObject

        public string ComponentType { get { return "Material"; } set { } }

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
