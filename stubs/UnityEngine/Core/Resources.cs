// Stand-in for Unity's UnityEngine.Resources: reads the Resources folder of the checkout (StandIn.ResourcesRoot):
// ".view" prefab descriptors become cached templates, other files text assets, art a blank placeholder (see README).
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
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

        // The file standing in for the asset at a Resources path (any extension but .meta), or null. Unity's
        // lookup ignores case, so each folder and the file name are matched without case when not exact.
        static string FileFor(string path, bool view)
        {
            string dir = StandIn.ResourcesRoot;
            string[] parts = path.Split('/');
            for (int i = 0; i < parts.Length - 1; i++)
            {
                dir = Entry(dir, parts[i], true);
                if (dir == null) return null;
            }
            string stem = parts[parts.Length - 1];
            if (!Directory.Exists(dir)) return null;
            if (view) return Entry(dir, stem + ".view", false);
            string[] files = Directory.GetFiles(dir);
            Array.Sort(files, StringComparer.Ordinal);
            foreach (StringComparison cmp in new[] { StringComparison.Ordinal, StringComparison.OrdinalIgnoreCase })
                foreach (string f in files)
                    if (string.Equals(Path.GetFileNameWithoutExtension(f), stem, cmp) && !f.EndsWith(".view") && !f.EndsWith(".meta")) return f;
            return null;
        }

        static string Entry(string dir, string name, bool folder)
        {
            string exact = Path.Combine(dir, name);
            if (folder ? Directory.Exists(exact) : File.Exists(exact)) return exact;
            if (!Directory.Exists(dir)) return null;
            foreach (string e in folder ? Directory.GetDirectories(dir) : Directory.GetFiles(dir))
                if (string.Equals(Path.GetFileName(e), name, StringComparison.OrdinalIgnoreCase)) return e;
            return null;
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

        // A ScriptableObject asset: '<path>.asset' with 'field <member> = asset:<path>' lines (repeated lines fill an
        // array field).
        static Object Asset(string path, Type type)
        {
            string file = Path.Combine(StandIn.ResourcesRoot, path) + ".asset";
            if (!File.Exists(file)) return null;
            string[] lines = File.ReadAllLines(file);
            foreach (string raw in lines)
                if (raw.Trim().StartsWith("asset ")) type = TypeResolver.Find(raw.Trim().Substring(6).Trim(), typeof(ScriptableObject)) ?? type;
            if (!typeof(ScriptableObject).IsAssignableFrom(type)) return null;
            // Each load builds a new ScriptableObject and nothing is cached, so two loads of one
            // path give two objects; Unity returns the same asset for repeated loads.
            ScriptableObject so = ScriptableObject.CreateInstance(type);
            so.name = Path.GetFileName(path);
            var flags = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic;
            var values = new Dictionary<string, List<Object>>();
            foreach (string raw in lines)
            {
                string line = raw.Trim();
                if (line.StartsWith("field ") && line.Contains("= value:"))
                {
                    int at = line.IndexOf('=');
                    var lf = type.GetField(line.Substring(6, at - 6).Trim(), flags);
                    if (lf != null) lf.SetValue(so, ViewLoader.JsonValue(System.Text.Json.JsonDocument.Parse(line.Substring(line.IndexOf("value:") + 6)).RootElement, lf.FieldType));
                    continue;
                }
                if (!line.StartsWith("field ")) continue;
                int eq = line.IndexOf('=');
                string member = line.Substring(6, eq - 6).Trim();
                string value = line.Substring(eq + 1).Trim();
                var fi = type.GetField(member, flags);
                if (fi == null) { Debug.LogWarning(file + ": no field " + member); continue; }
                Type et = fi.FieldType.IsArray ? fi.FieldType.GetElementType() : fi.FieldType;
                if (!values.ContainsKey(member)) values[member] = new List<Object>();
                values[member].Add(Load(value.Substring(value.IndexOf(':') + 1).Trim(), et));
            }
            foreach (var kv in values)
            {
                var fi = type.GetField(kv.Key, flags);
                if (fi.FieldType.IsArray)
                {
                    Array a = Array.CreateInstance(fi.FieldType.GetElementType(), kv.Value.Count);
                    for (int i = 0; i < kv.Value.Count; i++) a.SetValue(kv.Value[i], i);
                    fi.SetValue(so, a);
                }
                else fi.SetValue(so, kv.Value[0]);
            }
            return so;
        }

        // A mesh asset: '<path>.json' holding its uv2 (the lightmap layout the house walls copy).
        static Object MeshAsset(string path)
        {
            string file = Path.Combine(StandIn.ResourcesRoot, path) + ".json";
            if (!File.Exists(file)) return null;
            var e = System.Text.Json.JsonDocument.Parse(File.ReadAllText(file)).RootElement;
            // Meshes are not cached either, unlike Unity.
            Mesh m = new Mesh();
            m.name = Path.GetFileName(path);
            m.uv2 = (Vector2[])ViewLoader.JsonValue(e.GetProperty("uv2"), typeof(Vector2[]));
            return m;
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
            if (typeof(ScriptableObject).IsAssignableFrom(type) || (type == typeof(Object) && File.Exists(Path.Combine(StandIn.ResourcesRoot, path) + ".asset"))) return Asset(path, type);
            if (type == typeof(Mesh)) return MeshAsset(path);
            // Without a .view or .asset file, a load as Object returns any other file, image or
            // sound included, as a TextAsset of its bytes; Unity returns the imported asset, such
            // as a Texture2D for an image.
            if (type == typeof(TextAsset) || type == typeof(Object)) return Text(path);
            // Art never reads a file: any path, even one with no file behind it, gives a blank
            // object named after it (a 2 by 2 texture for textures and sprites), where Unity
            // returns the imported asset or null.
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
                // Only .view prefabs, and for Object or TextAsset other files as TextAssets, are
                // found; files for art, ScriptableObject and Mesh types are skipped, while Unity
                // returns every asset of the type under the folder.
                if (f.EndsWith(".view")) o = Load(assetPath, systemTypeInstance == typeof(Object) ? typeof(GameObject) : systemTypeInstance);
                else if (systemTypeInstance == typeof(Object) || systemTypeInstance == typeof(TextAsset)) o = Text(assetPath);
                else o = null;
                if (o != null && systemTypeInstance.IsInstanceOfType(o)) list.Add(o);
            }
            list.Sort((a, b) => string.CompareOrdinal(a.name, b.name));
            return list.ToArray();
        }

        public static AsyncOperation UnloadUnusedAssets()
        {
            // Nothing is freed and the cache stays; the operation is only marked done through
            // StandIn.Post, whereas Unity unloads assets that nothing references.
            AsyncOperation op = new AsyncOperation();
            StandIn.Post(op.SetDone);
            return op;
        }
    }
}
