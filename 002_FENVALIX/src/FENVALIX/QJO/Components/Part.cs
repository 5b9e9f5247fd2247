/*
 * Holds the ComponentType strings that tag each JSON entry and the Part base class. The JSON
 * converter switches on these strings to choose a class, and the assembler asks its reader for
 * components by them, so each string must match the matching class's ComponentType getter. Part is
 * the groupable unit that the assembler instantiates from the asset dictionary.
 */
using Newtonsoft.Json;
using UnityEngine;

namespace FENVALIX.QJO.Components
{
    /// <summary>
    /// Constants
    /// </summary>
    public class QJComponentType
    {
        /// <summary>
        /// Changing any value breaks loading of existing files that carry the old tag.
        /// </summary>
        public const string QJ_OBJECT = "QJObject";
        public const string PART = "Part";
        public const string SLOT = "Slot";
        public const string SLOT_GROUP = "SlotGroup";
        public const string MATERIAL_PART = "MaterialPart";
        public const string MATERIAL_GROUP = "MaterialGroup";
        public const string MATERIAL_COMPONENT = "Material";
        public const string COLOR_SET = "ColorSet";
        public const string COLOR_SET_GROUP = "ColorSetGroup";
        public const string MATERIAL_COMPONENT_MATCH = "MaterialMatch";
        public const string SLOT_WITH_TRANSFORM = "SlotWithTransform";
    }

    /// <summary>
    /// Part is root class for part
    /// </summary>
    public class Part : IQJGroupable
    {
        #region Constructors

        public Part()
        {
        }

        public Part(Transform partTransform, IQJGroup grp, int layerIndex = 0)
        {
            DisplayName = partTransform.name;
            LayerIndex = layerIndex;
            // The hash is taken from the new instance, so two parts with the same name still get
            // different identifiers.
            Hash = GetHashCode();
        }

        #endregion

        #region IQJObject
        public virtual string ComponentType { get { return QJComponentType.PART; } set { } }
        #endregion

        #region IQJChildComponent 
        public int Hash { get; set; }
        #endregion

        #region IQJGroupable
        public string DisplayName { get; set; }
        public int LayerIndex { get; set; }
        #endregion

        #region QJO Part
        /// <summary>
        /// For a plain Part the template name is the display name and assignments are dropped, so
        /// the assembler looks up the prefab under DisplayName. QJObject overrides this with a
        /// stored value.
        /// </summary>
        public virtual string TemplateName { get { return DisplayName; } set { } }
        #endregion
    }
}
