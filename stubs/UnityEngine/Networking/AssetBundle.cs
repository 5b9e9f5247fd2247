// Stand-in for Unity's UnityEngine.AssetBundle and AssetBundleRequest (see README).
using System;
using System.IO;

namespace UnityEngine
{
    // There are no real bundles here. A bundle is a placeholder named after its file or URL. One opened
    // from a folder holds its files as text assets. A downloaded one is a text listing the art it holds,
    // one "<asset name> <Material|Mesh|GameObject>" a line, and gives a blank placeholder for each (names
    // without case, as in Unity); a line "<prefab>.prefab/<node> <GameObject|component type>" gives the
    // prefab listed above it a child node, empty or with that blank component (e.g. MeshRenderer). Any
    // other asset is the Resources asset of the same name (tried under a folder named after the bundle first).
    public class AssetBundle : Object
    {
        string folder;
        string files;
        readonly System.Collections.Generic.Dictionary<string, Object> art = new System.Collections.Generic.Dictionary<string, Object>(StringComparer.OrdinalIgnoreCase);
        bool unloaded;

        internal static AssetBundle Open(string source, byte[] data)
        {
            string file = source;
            int q = file.IndexOfAny(new[] { '?', '#' });
            if (q >= 0) file = file.Substring(0, q);
            var bundle = new AssetBundle();
            bundle.folder = Path.GetFileNameWithoutExtension(file.TrimEnd('/', '\\'));
            bundle.name = bundle.folder;
            if (Directory.Exists(file)) bundle.files = file;
            if (data != null)
                foreach (string line in System.Text.Encoding.UTF8.GetString(data).Split('\n'))
                {
                    string[] entry = line.Trim().Split(' ');
                    if (entry.Length != 2) continue;
                    int node = entry[0].IndexOf(".prefab/", StringComparison.OrdinalIgnoreCase);
                    if (node > 0) { AddNode(bundle, entry[0].Substring(0, node + 7), entry[0].Substring(node + 8), entry[1]); continue; }
                    Object blank = Blank(entry[1], entry[0]);
                    if (blank != null) bundle.art[entry[0]] = blank;
                }
            return bundle;
        }

        // A child node of a listed prefab: empty ("GameObject") or with one blank component.
        static void AddNode(AssetBundle bundle, string prefab, string node, string kind)
        {
            Object asset;
            Type component = kind == "GameObject" ? null : TypeResolver.Find(kind, typeof(Component));
            if (!bundle.art.TryGetValue(prefab, out asset) || !(asset is GameObject) || (component == null && kind != "GameObject")) return;
            bool saved = SceneGraph.BuildingAsset;
            SceneGraph.BuildingAsset = true;
            try
            {
                GameObject child = new GameObject(node);
                child.transform.SetParent(((GameObject)asset).transform, false);
                if (component != null) child.AddComponent(component);
            }
            finally { SceneGraph.BuildingAsset = saved; }
        }

        // A blank asset of the kind a downloaded bundle lists; a prefab stays out of the scene.
        static Object Blank(string kind, string name)
        {
            Object blank;
            if (kind == "Material") blank = new Material(Shader.Find("Standard"));
            else if (kind == "Mesh") blank = new Mesh();
            else if (kind == "GameObject")
            {
                bool saved = SceneGraph.BuildingAsset;
                SceneGraph.BuildingAsset = true;
                try { blank = new GameObject(AssetName(name)); }
                finally { SceneGraph.BuildingAsset = saved; }
            }
            else return null;
            blank.name = AssetName(name);
            return blank;
        }

        // null, as in Unity, when there is nothing to open.
        public static AssetBundle LoadFromFile(string path)
        {
            // streamingAssetsPath is the APK form; its files are the checkout's StreamingAssets.
            string jar = "jar:file://" + Application.dataPath + "!/assets";
            if (path != null && path.StartsWith(jar)) path = Application.dataPath + "/StreamingAssets" + path.Substring(jar.Length);
            if (string.IsNullOrEmpty(path) || !(File.Exists(path) || Directory.Exists(path)))
            {
                Debug.LogError("Unable to open archive file: " + path);
                return null;
            }
            return Open(path, null);
        }

        public static AssetBundle LoadFromMemory(byte[] binary)
        {
            if (binary == null || binary.Length == 0) return null;
            var bundle = new AssetBundle();
            bundle.name = "memory";
            return bundle;
        }

        static string AssetName(string name)
        {
            string n = name.Replace('\\', '/');
            string ext = Path.GetExtension(n);
            return ext.Length > 0 ? n.Substring(0, n.Length - ext.Length) : n;
        }

        public Object LoadAsset(string name, Type type)
        {
            if (unloaded || string.IsNullOrEmpty(name)) return null;
            string n = AssetName(name);
            Object asset = null;
            if (art.TryGetValue(name, out asset))
            {
                if (!type.IsInstanceOfType(asset)) return null;
                asset.name = n;
                return asset;
            }
            if (files != null && (type == typeof(Object) || type == typeof(TextAsset)))
                foreach (string f in Directory.GetFiles(files))
                    if (string.Equals(Path.GetFileNameWithoutExtension(f), n, StringComparison.OrdinalIgnoreCase)) return new TextAsset(File.ReadAllBytes(f), n);
            if (!string.IsNullOrEmpty(folder)) asset = Resources.Load(folder + "/" + n, type);
            if (asset == null) asset = Resources.Load(n, type);
            return asset;
        }

        public Object LoadAsset(string name)
        {
            return LoadAsset(name, typeof(Object));
        }

        public T LoadAsset<T>(string name) where T : Object
        {
            return (T)LoadAsset(name, typeof(T));
        }

        public bool Contains(string name)
        {
            return LoadAsset(name) != null;
        }

        public T[] LoadAllAssets<T>() where T : Object
        {
            if (unloaded || string.IsNullOrEmpty(folder)) return new T[0];
            return Resources.LoadAll<T>(folder);
        }

        // Finished on the next frame of the main loop.
        public AssetBundleRequest LoadAssetAsync(string name, Type type)
        {
            var request = new AssetBundleRequest(LoadAsset(name, type));
            StandIn.Post(request.Complete);
            return request;
        }

        public AssetBundleRequest LoadAssetAsync(string name)
        {
            return LoadAssetAsync(name, typeof(Object));
        }

        public AssetBundleRequest LoadAssetAsync<T>(string name)
        {
            return LoadAssetAsync(name, typeof(T));
        }

        public void Unload(bool unloadAllLoadedObjects)
        {
            unloaded = true;
        }
    }

    public class AssetBundleRequest : AsyncOperation
    {
        readonly Object loaded;

        internal AssetBundleRequest(Object asset)
        {
            loaded = asset;
        }

        public Object asset { get { return isDone ? loaded : null; } }

        internal void Complete()
        {
            SetDone();
        }
    }
}
