/*
 * Turns QJObject trees into JSON and back. Each load overload narrows its input to a JSON string
 * and returns null for null or empty input. It then upgrades the parsed JSON to the latest format
 * version, and only after that deserializes it with QJOJsonConverter. Saving uses Json.NET's
 * default settings.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using FENVALIX.QJO.Components;
using FENVALIX.QJO.Version;
using UnityEngine;

namespace FENVALIX.QJO.Utility
{
    public static class QJOJsonHelper
    {
        public static string Serialise(QJObject qjo)
        {
            return JsonConvert.SerializeObject(qjo);
        }

        public static QJObject DeserializeQJO(Object asset)
        {
            if (asset == null)
            {
                return null;
            }

            // A Unity object that is not a TextAsset becomes null through the cast, so the call
            // returns null.
            return DeserializeQJO(asset as TextAsset);
        }

        public static QJObject DeserializeQJO(TextAsset asset)
        {
            if (asset == null)
            {
                return null;
            }

            return DeserializeQJO(asset.text);
        }

        public static QJObject DeserializeQJO(string serialisedQJO)
        {
            if (string.IsNullOrEmpty(serialisedQJO))
            {
                return null;
            }

            var jo = JObject.Parse(serialisedQJO);
            // Upgrading first means the typed read below only sees JSON already brought to the
            // latest version. JObject.Parse throws on malformed text.
            QJOVersionHelper.ConvertToVersion(ref jo, QJOVersionHelper.LATEST_VERSION);
            var settings = new JsonSerializerSettings();
            settings.Converters.Add(new QJOJsonConverter());
            var qjo = jo.ToObject<QJObject>(JsonSerializer.Create(settings));
            return qjo;
        }
    }
}
