/*
 * Holds the name prefixes used to classify transforms, plus a Json.NET converter for
 * interface-typed components. The converter loads each JSON object and reads its ComponentType
 * string. It then creates the matching empty component through its parameterless constructor and
 * lets the serializer fill in the fields.
 */
using System;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace FENVALIX.ObjectBuilder
{
    #region Text Parser ( Simplifier )
    public class QJObjectStartsChar
    {
        public const string GLibMat = "G";
        public const string ALibMat = "A";
        public const string BLibMat = "B";
        public const string CLibMat = "C";

        /// <summary>
        /// QJObject.Init tests this prefix before the material ones, so a name beginning with "SHS"
        /// also matches it and is read as a slot.
        /// </summary>
        public const string Slot = "S";

        public const string NormalMat = "FF";
        public const string NormalMatPart = "MH";
        /// <summary>
        /// Either of these two prefixes marks a material part; "MH" without the underscore matches
        /// neither.
        /// </summary>
        public const string MaterialPart1 = "MH_";
        public const string MaterialPart2 = "M_";

        public const string SlotHouse = "SHS";
    }
    #endregion

    #region Json Component
    public class QJObjectConverter : JsonConverter
    {
        private Type[] convertableTypes = { typeof(IQJObject) };
        /// <summary>
        /// Matches the exact type only: members declared as IQJObject use this converter, but
        /// concrete types such as Slot do not.
        /// </summary>
        public override bool CanConvert(Type objectType)
        {
            return convertableTypes.Contains(objectType);
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            JObject jsonObject = JObject.Load(reader);
            IQJObject target = null;

            // Any other string, including the Material and SlotWithTransform keys, throws
            // NotSupportedException.
            switch (jsonObject["ComponentType"].Value<string>())
            {
                case QJComponentType.SLOT:
                    target = new Slot();
                    break;
                case QJComponentType.SLOT_GROUP:
                    target = new SlotGroup();
                    break;
                case QJComponentType.MATERIAL_PART:
                    target = new MaterialPart();
                    break;
                case QJComponentType.MATERIAL_GROUP:
                    target = new MaterialGroup();
                    break;
                case QJComponentType.PART:
                    target = new Part();
                    break;
                case QJComponentType.QJ_OBJECT:
                    target = new QJObject();
                    break;
                case QJComponentType.MATERIAL_COMPONENT_MATCH:
                    target = new MaterialMatch();
                    break;
                default:
                    throw new NotSupportedException();
            }

            // Populate fills the instance already created, so constructor work such as hashing and
            // registering with a context does not run on load.
            serializer.Populate(jsonObject.CreateReader(), target);
            return target;
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            throw new NotSupportedException();
        }
    }
    #endregion
}
