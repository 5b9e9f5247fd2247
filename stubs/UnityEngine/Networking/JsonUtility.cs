// Stand-in for Unity's UnityEngine.JsonUtility over System.Text.Json (see README).
using System;
using System.Collections;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization.Metadata;

namespace UnityEngine
{
    // Unity's rules: an object's public fields and its [SerializeField] fields, not properties,
    // not static, [NonSerialized] or Unity object fields. A value that is not an object gives "{}".
    public static class JsonUtility
    {
        static readonly JsonSerializerOptions Compact = Options(false);
        static readonly JsonSerializerOptions Pretty = Options(true);

        static JsonSerializerOptions Options(bool indented)
        {
            var resolver = new DefaultJsonTypeInfoResolver();
            resolver.Modifiers.Add(FieldsOnly);
            return new JsonSerializerOptions { IncludeFields = true, WriteIndented = indented, TypeInfoResolver = resolver };
        }

        static void FieldsOnly(JsonTypeInfo info)
        {
            if (info.Kind != JsonTypeInfoKind.Object) return;
            info.Properties.Clear();
            for (Type t = info.Type; t != null && t != typeof(object); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
                    // Unity object fields are dropped here, while Unity writes them as a reference
                    // holding the object's instance ID.
                    if (f.IsNotSerialized || f.IsInitOnly || typeof(Object).IsAssignableFrom(f.FieldType)) continue;
                    if (typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
                    FieldInfo field = f;
                    // Field types get no [Serializable] check here, so a field of an unmarked
                    // class is written, while Unity leaves it out.
                    JsonPropertyInfo p = info.CreateJsonPropertyInfo(field.FieldType, field.Name);
                    p.Get = o => field.GetValue(o);
                    p.Set = (o, v) => field.SetValue(o, v);
                    info.Properties.Add(p);
                }
            }
        }

        static bool IsObjectType(Type t)
        {
            return !(t.IsPrimitive || t.IsEnum || t == typeof(string) || t == typeof(decimal) || typeof(IEnumerable).IsAssignableFrom(t));
        }

        public static string ToJson(object obj)
        {
            return ToJson(obj, false);
        }

        public static string ToJson(object obj, bool prettyPrint)
        {
            if (obj == null) return "";
            if (!IsObjectType(obj.GetType())) return "{}";
            return JsonSerializer.Serialize(obj, obj.GetType(), prettyPrint ? Pretty : Compact);
        }
    }
}
