/*
 * Turns a JSON object into the concrete class named by its "ComponentType" field, so lists typed
 * as IQJObject load with their real types. The converter first buffers the object, creates an
 * empty instance of the matched class, then lets the serializer fill its properties. Writing is
 * not supported.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using FENVALIX.QJO.Components;
using System;
using System.Linq;

namespace FENVALIX.QJO.Utility
{
    /// <summary>
    /// From json to C# 
    /// </summary>
    public class QJOJsonConverter : JsonConverter
    {
        /// <summary>
        /// CanConvert compares exact types, so it fires only for values declared as IQJObject and
        /// not for concrete classes. Populate on a concrete instance therefore does not re-enter
        /// this converter.
        /// </summary>
        private Type[] convertableTypes = new Type[] {
            typeof(IQJObject)
        };

        public override bool CanConvert(Type objectType)
        {
            return convertableTypes.Contains(objectType);
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            #region ReadJson
            var item = JObject.Load(reader);

            IQJObject result = null;

            // Recognizes the seven tags listed below; any other tag throws NotImplementedException
            // with the tag as message.
            switch (item["ComponentType"].Value<string>())
            {
                //QJO
                case QJComponentType.SLOT: result = new Slot(); break;
                case QJComponentType.SLOT_GROUP: result = new SlotGroup(); break;
                case QJComponentType.MATERIAL_PART: result = new MaterialPart(); break;
                case QJComponentType.MATERIAL_GROUP: result = new MaterialGroup(); break;
                case QJComponentType.PART: result = new Part(); break;
                case QJComponentType.QJ_OBJECT: result = new QJObject(); break;
                case QJComponentType.MATERIAL_COMPONENT: result = new MaterialComponent(); break;
                default:
                    throw new NotImplementedException(item["ComponentType"].Value<string>());
            }

            // The reader was consumed by JObject.Load, so the buffered item supplies a fresh
            // reader for filling the new instance.
            serializer.Populate(item.CreateReader(), result);

            return result;
            #endregion
        }

        /// <summary>
        /// Writing the json from C# object is not supported
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="value"></param>
        /// <param name="serializer"></param>
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            // Serializing an IQJObject through this converter always throws.
            throw new NotSupportedException();
        }

    }
}
