// Stand-in for Unity's UnityEngine.Resources: reads the Resources folder of the checkout (StandIn.ResourcesRoot):
// ".view" prefab descriptors become cached templates, other files text assets, art a blank placeholder (see README).
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public class ResourceRequest : AsyncOperation
    {
        internal Object loaded;

        public Object asset { get { return loaded; } }
    }

    public static class Resources
    {
        static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>(StringComparer.Ordinal);

        internal static void ClearCache()
        {
            cache.Clear();
        }

        static string Normalize(string path)
        {
            return (path ?? "").Replace('\\', '/').Trim('/');
        }

        static bool IsArt(Type t)
        {
            return t == typeof(Sprite) || t == typeof(Texture) || t == typeof(Texture2D) || t == typeof(Material)
                || t == typeof(Font) || t == typeof(AudioClip) || t == typeof(Shader);
        }

        // The file standing in for the asset at a Resources path (any extension but .meta), or null.
        static string FileFor(string path, bool view)
        {
            string full = Path.Combine(StandIn.ResourcesRoot, path);
            string dir = Path.GetDirectoryName(full);
            string stem = Path.GetFileName(full);
            if (!Directory.Exists(dir)) return null;
            if (view) return File.Exists(full + ".view") ? full + ".view" : null;
            string[] files = Directory.GetFiles(dir, stem + ".*");
            Array.Sort(files, StringComparer.Ordinal);
            foreach (string f in files)
                if (Path.GetFileNameWithoutExtension(f) == stem && !f.EndsWith(".view") && !f.EndsWith(".meta")) return f;
            return File.Exists(full) ? full : null;
        }

        static GameObject Template(string path)
        {
            Object o;
            string key = "view:" + path;
            if (cache.TryGetValue(key, out o)) return (GameObject)o;
            string file = FileFor(path, true);
            GameObject go = file == null ? null : ViewLoader.Build(file);
            cache[key] = go;
            return go;
        }

        static TextAsset Text(string path)
        {
            Object o;
            string key = "text:" + path;
            if (cache.TryGetValue(key, out o)) return (TextAsset)o;
            string file = FileFor(path, false);
            TextAsset t = file == null ? null : new TextAsset(File.ReadAllBytes(file), Path.GetFileName(path));
            cache[key] = t;
            return t;
        }

        static Object Placeholder(string path, Type type)
        {
            Object o;
            string key = type.FullName + ":" + path;
            if (cache.TryGetValue(key, out o)) return o;
            o = Blank(type);
            if (o != null) o.name = Path.GetFileName(path);
            cache[key] = o;
            return o;
        }

        // A blank object of an art type: through its parameterless constructor, or a small texture.
        static Object Blank(Type type)
        {
            if (type == typeof(Texture)) type = typeof(Texture2D);
            if (type == typeof(Texture2D)) return new Texture2D(2, 2);
            if (type == typeof(Material)) return new Material((Shader)Blank(typeof(Shader)));
            if (type == typeof(Sprite)) return Sprite.Create(new Texture2D(2, 2), new Rect(0f, 0f, 2f, 2f), new Vector2(0.5f, 0.5f));
            return (Object)Activator.CreateInstance(type, true);
        }

        public static Object Load(string path)
        {
            return Load(path, typeof(Object));
        }

        public static T Load<T>(string path) where T : Object
        {
            return (T)Load(path, typeof(T));
        }

        public static Object Load(string path, Type systemTypeInstance)
        {
            path = Normalize(path);
            Type type = systemTypeInstance ?? typeof(Object);
            if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type) || type == typeof(Object))
            {
                GameObject go = Template(path);
                if (go != null)
                {
                    if (type == typeof(GameObject) || type == typeof(Object)) return go;
                    return go.GetComponent(type);
                }
                if (type != typeof(Object)) return null;
            }
            if (type == typeof(TextAsset) || type == typeof(Object)) return Text(path);
            if (IsArt(type)) return Placeholder(path, type);
            return null;
        }

        public static Object[] LoadAll(string path)
        {
            return LoadAll(path, typeof(Object));
        }

        public static T[] LoadAll<T>(string path) where T : Object
        {
            Object[] all = LoadAll(path, typeof(T));
            T[] result = new T[all.Length];
            for (int i = 0; i < all.Length; i++) result[i] = (T)all[i];
            return result;
        }

        // Every asset of the type in the folder and below, sorted by name.
        public static Object[] LoadAll(string path, Type systemTypeInstance)
        {
            path = Normalize(path);
            string dir = Path.Combine(StandIn.ResourcesRoot, path);
            List<Object> list = new List<Object>();
            if (!Directory.Exists(dir)) return list.ToArray();
            string root = Path.GetFullPath(StandIn.ResourcesRoot);
            foreach (string f in Directory.GetFiles(dir, "*", SearchOption.AllDirectories))
            {
                if (f.EndsWith(".meta")) continue;
                string rel = Path.GetFullPath(f).Substring(root.Length).Replace('\\', '/').Trim('/');
                string assetPath = rel.Substring(0, rel.Length - Path.GetExtension(rel).Length);
                Object o;
                if (f.EndsWith(".view")) o = Load(assetPath, systemTypeInstance == typeof(Object) ? typeof(GameObject) : systemTypeInstance);
                else if (systemTypeInstance == typeof(Object) || systemTypeInstance == typeof(TextAsset)) o = Text(assetPath);
                else o = null;
                if (o != null && systemTypeInstance.IsInstanceOfType(o)) list.Add(o);
            }
            list.Sort((a, b) => string.CompareOrdinal(a.name, b.name));
            return list.ToArray();
        }

        public static ResourceRequest LoadAsync(string path)
        {
            return LoadAsync(path, typeof(Object));
        }

        public static ResourceRequest LoadAsync<T>(string path) where T : Object
        {
            return LoadAsync(path, typeof(T));
        }

        public static ResourceRequest LoadAsync(string path, Type type)
        {
            ResourceRequest r = new ResourceRequest();
            StandIn.Post(() => { r.loaded = Load(path, type); r.SetDone(); });
            return r;
        }

        public static AsyncOperation UnloadUnusedAssets()
        {
            AsyncOperation op = new AsyncOperation();
            StandIn.Post(op.SetDone);
            return op;
        }

        public static void UnloadAsset(Object assetToUnload) { }
    }
}
