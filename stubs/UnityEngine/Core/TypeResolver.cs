// Stand-in for the Unity engine: finds component and script types by simple or namespaced name over every loaded
// assembly (the engine stand-in, the plug-ins, the app) (see README).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class TypeResolver
    {
        static readonly Dictionary<string, Type> cache = new Dictionary<string, Type>();
        static bool loadedKnown;

        static IEnumerable<Assembly> Assemblies()
        {
            if (!loadedKnown)
            {
                loadedKnown = true;
                foreach (string n in new[] { "FENVALIX", "Plugins" })
                {
                    try { Assembly.Load(n); }
                    catch (Exception) { }
                }
            }
            return AppDomain.CurrentDomain.GetAssemblies();
        }

        // Rank: the stand-in's own types, then the global namespace, then any other namespace.
        static int Rank(Type t)
        {
            if (t.Assembly == typeof(Object).Assembly) return 0;
            if (string.IsNullOrEmpty(t.Namespace)) return 1;
            return 2;
        }

        internal static Type Find(string name, Type baseType)
        {
            string key = baseType.FullName + "|" + name;
            Type found;
            if (cache.TryGetValue(key, out found)) return found;
            foreach (Assembly a in Assemblies())
            {
                Type t;
                try { t = a.GetType(name, false); }
                catch (Exception) { t = null; }
                if (t != null && baseType.IsAssignableFrom(t)) { found = t; break; }
            }
            if (found == null)
            {
                foreach (Assembly a in Assemblies())
                {
                    Type[] types;
                    try { types = a.GetTypes(); }
                    catch (ReflectionTypeLoadException e) { types = e.Types; }
                    foreach (Type t in types)
                    {
                        if (t == null || !baseType.IsAssignableFrom(t)) continue;
                        string full = t.FullName == null ? t.Name : t.FullName.Replace('+', '.');
                        if (t.Name != name && !full.EndsWith("." + name)) continue;
                        if (found == null || Rank(t) < Rank(found)) found = t;
                    }
                }
            }
            cache[key] = found;
            return found;
        }
    }
}
