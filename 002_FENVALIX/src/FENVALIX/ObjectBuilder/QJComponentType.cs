/*
 * String keys naming each component kind. They key QJObject's components dictionary, are returned
 * by each type's ComponentType, and are the values QJObjectConverter switches on to choose a
 * concrete type.
 */
using UnityEngine;

namespace FENVALIX.ObjectBuilder
{
    public class QJComponentType
    {
        // Struct Defines
        public const string QJ_OBJECT = "QJObject";
        public const string PART = "Part";
        public const string SLOT = "Slot";
        public const string SLOT_GROUP = "SlotGroup";
        public const string MATERIAL_PART = "MaterialPart";
        public const string MATERIAL_GROUP = "MaterialGroup";
        public const string MATERIAL_COMPONENT = "Material";
        public const string MATERIAL_COMPONENT_MATCH = "MaterialMatch";
        public const string SLOT_WITH_TRANSFORM = "SlotWithTransform";
    }
}
