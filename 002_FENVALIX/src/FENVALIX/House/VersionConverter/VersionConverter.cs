/*
 * Reads the version number from a .qjo JSON root and routes a main JSON plus secondary JSONs to
 * the conversion step for a target version. ExtractVersion and ConvertVersion are independent: a
 * caller passes the result of the first into the second as jsonVersion. Unsupported version pairs
 * are only logged, and the caller gets an empty list back.
 */
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using UnityEngine;
using static FENVALIX.House.VersionConverter.Version2To3;

namespace FENVALIX.House.VersionConverter
{
    /// <summary>
    /// Convert a version of *.qjo to the expected target version
    /// Reference FENVALIX.QJO.Components.QJObject.VERSION
    /// </summary>
    public static class VersionConverter
    {
        /// <summary>
        /// To be known as "Version", "version" at the root of a json
        /// </summary>
        /// <param name="json">*.qjo json</param>
        /// <returns>Version number</returns>
        public static int ExtractVersion(string json)
        {
            JObject jobj = JObject.Parse(json);

            JToken token;
            // Lowercase "version" is tried first; "Version" is only looked up when the lowercase
            // key is absent.
            if (!jobj.TryGetValue("version", out token))
            {
                jobj.TryGetValue("Version", out token);
            }

            // -1 is what the caller receives when the version cannot be read.
            int version = -1;

            try
            {
                // The value is read as a float and truncated by the int cast, so 2.7 becomes 2 and
                // "3" (a numeric string) becomes 3.
                version = (int)token.Value<float>();
            }
            catch (System.Exception e)
            {
                Debug.Log("Error extracting version: " + e.Message);
            }

            return version;
        }

        /// <summary>
        /// The returned list holds either the unchanged inputs, one merged JSON, or nothing when
        /// the pair is not handled.
        /// </summary>
        public static List<string> ConvertVersion(int jsonVersion, int expectedVersion, string mainJson, params string[] secondaryJsons) 
        {
            List<string> result = new List<string>();

            switch (expectedVersion)
            {
                case 2:
                    //Expected version 2
                    if (jsonVersion == 1)
                    {
                        // Version 1 to 2 needs no rewrite, so main and secondary JSONs are passed
                        // through in order, main first.
                        result.Add(mainJson);
                        result.AddRange(secondaryJsons);
                    }
                    else
                    {
                        Debug.LogFormat("Conversion from version {0} to {1} is not supported", jsonVersion, expectedVersion);
                    }
                    break;
                case 3:
                    //Expected version 3
                    switch (jsonVersion)
                    {
                        case 2:
                        case 1:
                            // Both version 1 and version 2 input go through Convert, imported
                            // statically from Version2To3, which folds main and secondaries into a
                            // single JSON entry.
                            result.Add(Convert(mainJson, secondaryJsons));
                            break;
                        default:
                            Debug.LogFormat("Conversion from version {0} to {1} is not supported", jsonVersion, expectedVersion);
                            break;
                    }
                    break;
                default:
                    Debug.LogFormat("Conversion from version {0} to {1} is not supported", jsonVersion, expectedVersion);
                    break;
            }

            return result;
        }
    }
}
