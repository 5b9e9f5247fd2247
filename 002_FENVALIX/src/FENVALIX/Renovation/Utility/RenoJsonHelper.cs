/*
 * Converts RenoData to and from indented JSON with Json.NET, which writes "$type" names where a
 * runtime type differs from the declared one. Before deserialising, every "$type" in the input is
 * checked. Only primitives, strings, arrays of allowed types, generics from
 * System.Collections.Generic or the program's namespaces with allowed arguments, and types under
 * the program's root namespace pass.
 */
using System;
using UnityEngine;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;


using HouseTools = FENVALIX.House.Utility;
using FENVALIX.Renovation.Models;

namespace FENVALIX.Renovation.Utility
{
    public static class RenoJsonHelper
    {
        public static string Serialise(RenoData data)
        {
            return JsonConvert.SerializeObject(data, Formatting.Indented, GetJsonSerialiserSettings());
        }

        public static RenoData Deserialise(string serialised)
        {
            // An empty or blank string skips the check and goes straight to DeserializeObject.
            if (!string.IsNullOrEmpty(serialised) && serialised.Trim().Length > 0)
            {
                CheckTypeNames(JToken.Parse(serialised));
            }
            return JsonConvert.DeserializeObject<RenoData>(serialised, GetJsonSerialiserSettings());
        }

        /// <summary>
        /// Walks objects and arrays depth first. A "$type" value that Type.GetType cannot resolve,
        /// or that IsAllowedType rejects, throws before any object is built.
        /// </summary>
        private static void CheckTypeNames(JToken token)
        {
            JObject obj = token as JObject;
            if (obj != null)
            {
                foreach (JProperty property in obj.Properties())
                {
                    if (property.Name == "$type")
                    {
                        string typeName = property.Value.ToString();
                        Type type = Type.GetType(typeName, false);
                        if (type == null || !IsAllowedType(type))
                        {
                            throw new JsonSerializationException("Type '" + typeName + "' is not allowed in renovation data.");
                        }
                    }
                    else
                    {
                        CheckTypeNames(property.Value);
                    }
                }
            }
            else if (token is JArray)
            {
                foreach (JToken child in token.Children())
                {
                    CheckTypeNames(child);
                }
            }
        }

        private static bool IsAllowedType(Type type)
        {
            // Unwraps nested arrays, so int[][] is judged as int.
            while (type.IsArray)
            {
                type = type.GetElementType();
            }

            if (type.IsPrimitive || type == typeof(string))
            {
                return true;
            }

            if (type.IsGenericType)
            {
                // Each generic argument must pass too: List<string> passes, while a Dictionary
                // whose value type comes from another namespace fails.
                if (type.Namespace != "System.Collections.Generic" && !IsProgramNamespace(type.Namespace))
                {
                    return false;
                }
                foreach (Type arg in type.GetGenericArguments())
                {
                    if (!IsAllowedType(arg))
                    {
                        return false;
                    }
                }
                return true;
            }

            return IsProgramNamespace(type.Namespace);
        }

        private static bool IsProgramNamespace(string ns)
        {
            // The root is the first namespace segment of RenoData, "FENVALIX". The dot in the
            // prefix test rejects a namespace that only starts with the same letters, such as
            // "FENVALIXTools".
            string root = typeof(RenoData).Namespace.Split('.')[0];
            return ns != null && (ns == root || ns.StartsWith(root + "."));
        }

        private static JsonSerializerSettings GetJsonSerialiserSettings()
        {
            // Both directions share these settings, so the "$type" names that Serialise writes are
            // the same ones Deserialise checks.
            return new JsonSerializerSettings
            {
                TypeNameHandling = TypeNameHandling.Auto
            };
        }
    }
}
