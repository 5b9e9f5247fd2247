/*
 * The root of a QJO: a Part that also carries a format version, a stored template name and all
 * components grouped by string key.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using UnityEngine;

namespace FENVALIX.QJO.Components
{
    /// <summary>
    /// This is the root component of QJO - FENVALIX.Object
    /// </summary>
    public class QJObject : Part
    {
        /// <summary>
        /// Written into Version for every newly built root; files with older numbers are handled by
        /// the version converter.
        /// </summary>
        private const int VERSION = 5;

        public QJObject()
        {

        }

        public QJObject(string qjoName, Transform partTransform)
        {
            //Init part
            DisplayName = qjoName;
            LayerIndex = 0;
            Version = VERSION;
            // Unlike Part, the template key comes from the transform name and can differ from
            // DisplayName.
            TemplateName = partTransform.name;
            Hash = GetHashCode();
            Components = new Dictionary<string, List<IQJObject>>();
        }

        #region IQJObject
        public override string ComponentType { get { return QJComponentType.QJ_OBJECT; } set { } }
        #endregion

        #region QJO QJObject
        public int Version { get; set; }
        /// <summary>
        /// The override turns TemplateName back into a stored, serializable property.
        /// </summary>
        public override string TemplateName { get; set; }
        public Dictionary<string, List<IQJObject>> Components { get; set; }
        #endregion
    }
}
