/*
 * Upgrades a QJO JSON object one version step at a time, up to a target version. After each step
 * the "Version" field is read again, and the chain stops once it reaches the target. The 4-to-5
 * step loads the JSON into the old object model and replaces the caller's JObject with the
 * converted one, which is why jo is passed by ref.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using OldObjectBuilder = FENVALIX.ObjectBuilder;

namespace FENVALIX.QJO.Version
{
    public static class QJOVersionHelper
    {
        public const int LATEST_VERSION = 5;

        public static void ConvertToVersion(ref JObject jo, int targetVersion)
        {
            // jo must hold an integer "Version", or the cast throws. An object already at or above
            // the target is returned untouched.
            var currentVersion = (int)jo["Version"];
            if (currentVersion >= targetVersion)
            {
                return;
            }

            // Worked case: a version-1 object with target 5 runs the 1-to-2 step and reads Version
            // again. It then passes each later check while Version stays below the target, and
            // finally reaches ConvertVersion4To5, which produces version 5.
            if (currentVersion < 2)
            {
                ConvertVersion1To2(ref jo);
                currentVersion = (int)jo["Version"];
                if (currentVersion >= targetVersion)
                {
                    return;
                }
            }
            if (currentVersion < targetVersion && currentVersion < 3)
            {
                ConvertVersion2To3(ref jo);
                currentVersion = (int)jo["Version"];
                if (currentVersion >= targetVersion)
                {
                    return;
                }
            }
            if (currentVersion < targetVersion && currentVersion < 4)
            {
                ConvertVersion3To4(ref jo);
                currentVersion = (int)jo["Version"];
                if (currentVersion >= targetVersion)
                {
                    return;
                }
            }
            if (currentVersion < targetVersion && currentVersion < 5)
            {
                ConvertVersion4To5(ref jo);
                currentVersion = (int)jo["Version"];
            }
        }

        private static void ConvertVersion1To2(ref JObject jo)
        {
        }

        private static void ConvertVersion2To3(ref JObject jo)
        {
        }

        private static void ConvertVersion3To4(ref JObject jo)
        {
        }

        private static void ConvertVersion4To5(ref JObject jo)
        {
            // The JObject is written back to text so that Json.NET can read it through the old
            // model's QJObjectConverter.
            string iniSerialized = jo.ToString();
            var settings = new JsonSerializerSettings();
            settings.Converters.Add(new OldObjectBuilder.QJObjectConverter());
            var v4 = JsonConvert.DeserializeObject<OldObjectBuilder.QJObject>(iniSerialized, settings);
            var v5 = QJOVersion4To5Converter.Convert(v4);
            // Reassigning jo through ref points the caller at the new version-5 object.
            jo = JObject.FromObject(v5);
        }
    }

}
