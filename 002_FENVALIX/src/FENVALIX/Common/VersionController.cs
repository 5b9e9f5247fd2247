using System;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using UnityEngine;

namespace FENVALIX.Common
{
    /// <summary>
    /// Versions of the main asset bundles. A version file is JSON: the version number and the urls
    /// of the bundles of that version. The local file (under persistentDataPath) names the bundles
    /// on this device; the remote one names the latest. Bundles are fetched through QJDownloader,
    /// which keeps each url at its version, so loading the local version reads what an update
    /// fetched.
    /// </summary>
    public static class VersionController
    {
        public class AssetVersion
        {
            public uint version;
            public string[] bundles = new string[0];
        }

        public static string localAssetVersionFilePath;
        public static string remoteAssetVersionFilePath;

        public static Action onInitializedDone;
        public static Action onBundleLoaded;
        public static Action<float> onBundleDownloadProgress;

        public static AssetVersion localVersion { get; private set; }
        private static AssetVersion remoteVersion;

        public static AssetBundle[] bundles { get; private set; }

        private static string LocalFile
        {
            get { return Application.persistentDataPath + localAssetVersionFilePath; }
        }

        /// <summary>
        /// Reads the local version (version 0 with no bundles when there is none) and fetches the
        /// remote one; onInitializedDone follows, also when the remote one cannot be read.
        /// </summary>
        public static void Init()
        {
            localVersion = File.Exists(LocalFile)
                ? JsonConvert.DeserializeObject<AssetVersion>(File.ReadAllText(LocalFile))
                : new AssetVersion();
            remoteVersion = null;

            QJDownloader.LoadText(remoteAssetVersionFilePath, text =>
            {
                remoteVersion = JsonConvert.DeserializeObject<AssetVersion>(text);
                if (onInitializedDone != null) { onInitializedDone(); }
            }, error =>
            {
                Debug.LogWarning("VersionController: remote version not read: " + error);
                if (onInitializedDone != null) { onInitializedDone(); }
            });
        }

        public static bool HasNewVersion()
        {
            return remoteVersion != null && remoteVersion.version > localVersion.version;
        }

        /// <summary>
        /// Fetches every bundle of the remote version, then keeps it as the local version and loads
        /// it.
        /// </summary>
        public static void UpdateAssetVersion()
        {
            AssetVersion target = remoteVersion;
            LoadBundles(target, () =>
            {
                Directory.CreateDirectory(Path.GetDirectoryName(LocalFile));
                File.WriteAllText(LocalFile, JsonConvert.SerializeObject(target));
                localVersion = target;
                if (onBundleLoaded != null) { onBundleLoaded(); }
            });
        }

        public static void LoadLocalVersion()
        {
            LoadBundles(localVersion, () =>
            {
                if (onBundleLoaded != null) { onBundleLoaded(); }
            });
        }

        /// <summary>
        /// Loads the bundles one after another; progress is the share of bundles done. A bundle that
        /// fails is left out of bundles.
        /// </summary>
        private static void LoadBundles(AssetVersion version, Action onDone)
        {
            AssetBundle[] loaded = new AssetBundle[version.bundles.Length];
            Action<int> loadFrom = null;
            loadFrom = index =>
            {
                if (index == loaded.Length)
                {
                    bundles = loaded.Where(b => b != null).ToArray();
                    onDone();
                    return;
                }
                Action next = () =>
                {
                    if (onBundleDownloadProgress != null) { onBundleDownloadProgress((index + 1) / (float)loaded.Length); }
                    loadFrom(index + 1);
                };
                QJDownloader.LoadAssetBundle(version.bundles[index], version.version, bundle =>
                {
                    loaded[index] = bundle;
                    next();
                }, error =>
                {
                    Debug.LogWarning("VersionController: bundle not loaded: " + version.bundles[index] + " " + error);
                    next();
                });
            };
            loadFrom(0);
        }
    }
}
