/*
 * Runs resource loading tests from Inspector toggles. Each Update checks twelve bool flags, clears
 * any that is set and calls the matching method. Each of those methods calls a static method on
 * QJResourceManager (imported as ES2) and keeps a loaded result in a public field, which its
 * unload method later passes by ref. Start hooks Unity's log event so every logged message also
 * appears in an on-screen Text, which keeps only the newest twenty entries. OnDestroy calls
 * ES2.Destroy and then removes that hook.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using ES2 = FENVALIX.Common.QJResourceManager;
using FENVALIX.Common;



namespace FENVALIX.Common.Demo
{
    public class QJResourceManagerDemo : MonoBehaviour
    {

        /// <summary>
        /// These two paths are the first two arguments that Init passes to ES2.Init.
        /// </summary>
        public static string localVersionPath = "/version/appversion.txt";
        public static string serverVersionPath = "http://203.0.113.10:53923/api/values/appversion";

        [Header("Info")]
        public bool checkCacheInfo = false;

        [Header("Clear Cache")]
        public bool clearMemoryCaches = false;
        public bool clearDiskCaches = false;

        [Header("Version Controller")]
        public bool init = false;
        public bool loadMainAsset = false;
        public bool unloadMainAsset = false;

        [Header("Asset Bundle")]
        public bool loadAssetBundle = false;
        public bool unloadAssetBundle = false;

        [Header("Texture")]
        public bool loadTexture = false;
        public bool unloadTexture = false;

        [Header("Text")]
        public bool loadText = false;
        public bool unloadText = false;

        [Header("Assets")]
        public UnityEngine.Object mainAsset;
        public AssetBundle bundle;
        public Texture2D texture;
        public ES2.StringContainer textAsset;

        [Header("UI")]
        [SerializeField]
        private Text consoleText;



        /// <summary>
        /// These fixed test locations are loaded with version 0 by the matching Load methods.
        /// </summary>
        private string testAssetBundleUrl = "https://bundles.demo-storage.example/assetbundles/android/parts/m2me090215a00031";
        private string testTextureUrl = "https://via.placeholder.com/600/92c952";
        private string testTextUrl = "https://jsonplaceholder.typicode.com/todos/1";

        /// <summary>
        /// Holds the messages shown in consoleText; OnlogMessageReceived trims it to maxLog
        /// entries.
        /// </summary>
        private List<string> logs = new List<string>();
        private int maxLog = 20;

        void Start()
        {
            // Application.logMessageReceived is a static event, so OnDestroy must remove this
            // handler to pair with this subscription.
            Application.logMessageReceived += OnlogMessageReceived;
        }

        void OnDestroy()
        {
            // ES2.Destroy runs while the log handler is still attached, so anything it logs still
            // reaches the on-screen console.
            ES2.Destroy();
            Application.logMessageReceived -= OnlogMessageReceived;
        }

        public void CheckCacheInfo()
        {

        }
        public void ClearMemoryCaches()
        {
            ES2.ClearMemoryCache();
        }

        public void ClearDiskCaches()
        {
            ES2.ClearDiskCache();
            Debug.LogWarning("Delete Cache Directory");
        }

        public void Init()
        {
            ES2.Init(localVersionPath, serverVersionPath, null, null);
            Debug.LogWarning("Start initialization");
        }



        public void LoadMainAsset()
        {
            // Requests the main asset named "sphere1". On success it is stored in mainAsset and
            // its name is logged; on failure the state and error are logged joined by "::".
            ES2.LoadMainAsset<GameObject>(this, "sphere1", asset =>
            {
                mainAsset = asset;
                Debug.LogFormat("Main Asset Loaded: {0}", mainAsset.name);
            }, (state, error) =>
            {
                Debug.Log(state + "::" + error);
            });
        }

        public void UnloadMainAsset()
        {
            // mainAsset must already hold a loaded asset. Its name is read before the ref call
            // because UnloadAsset gets the field by ref and may reassign it.
            Debug.LogFormat("Main Asset Unloaded: {0}", mainAsset.name);
            ES2.UnloadAsset(this, ref mainAsset);
        }



        public void LoadAssetBundle()
        {
            // Version 0 and a null error callback are passed. The last lambda logs each state and
            // progress value it receives.
            ES2.LoadAsset<AssetBundle>(this, testAssetBundleUrl, 0, asset => {
                bundle = asset;
                Debug.LogFormat("Asset Bundle Loaded: {0}", bundle.name);
            }, null, (state, progress) =>
            {
                Debug.LogFormat("Asset Bundle: State({0}), Progress({1})", state, progress);
            });
        }

        public void UnloadAssetBundle()
        {
            // bundle must hold a loaded bundle, and its name is read before the ref call can
            // change the field.
            Debug.LogFormat("Asset Bundle Unloaded: {0}", bundle.name);
            ES2.UnloadAsset(this, ref bundle);
        }



        public void LoadTexture()
        {
            ES2.LoadAsset<Texture2D>(this, testTextureUrl, 0, tex => {
                texture = tex;
                Debug.LogFormat("Texture Loaded: {0}", texture.width);
            }, null, (state, progress) =>
            {
                Debug.LogFormat("Texture: State({0}), Progress({1})", state, progress);
            });
        }

        public void UnloadTexture()
        {
            // Logs the width and not a name, then passes the field by ref for unloading.
            Debug.LogFormat("Texture Unloaded: {0}", texture.width);
            ES2.UnloadAsset(this, ref texture);
        }



        public void LoadText()
        {
            // StringContainer is the result type for plain text, and the loaded string is read
            // through its text member.
            ES2.LoadAsset<ES2.StringContainer>(this, testTextUrl, 0, text => {
                textAsset = text;
                Debug.LogFormat("Text Loaded: {0}", textAsset.text);
            }, null, (state, progress) =>
            {
                Debug.LogFormat("Text: State({0}), Progress({1})", state, progress);
            });
        }

        public void UnloadText()
        {
            Debug.LogFormat("Text Unloaded: {0}", textAsset.text);
            ES2.UnloadAsset(this, ref textAsset);
        }



        /// <summary>
        /// Checks the flags once per frame, in a fixed order. If two flags are set in the same
        /// frame, both methods run in the order listed.
        /// </summary>
        void Update()
        {
            Test(ref checkCacheInfo, () => { CheckCacheInfo(); });
            Test(ref clearMemoryCaches, () => { ClearMemoryCaches(); });
            Test(ref clearDiskCaches, () => { ClearDiskCaches(); });
            Test(ref init, () => { Init(); });
            Test(ref loadMainAsset, () => { LoadMainAsset(); });
            Test(ref unloadMainAsset, () => { UnloadMainAsset(); });
            Test(ref loadAssetBundle, () => { LoadAssetBundle(); });
            Test(ref unloadAssetBundle, () => { UnloadAssetBundle(); });
            Test(ref loadTexture, () => { LoadTexture(); });
            Test(ref unloadTexture, () => { UnloadTexture(); });
            Test(ref loadText, () => { LoadText(); });
            Test(ref unloadText, () => { UnloadText(); });
        }

        void Test(ref bool trigger, Action action)
        {
            if (trigger)
            {
                // The flag is cleared before the action runs. If the action throws, the flag stays
                // off, so the failing call does not repeat every frame.
                trigger = false;
                action();
            }
        }

        private void OnlogMessageReceived(string condition, string stackTrace, LogType type)
        {
            // When no Text is assigned, messages are not stored at all, not just left undisplayed.
            if (consoleText == null) return;
            logs.Add(condition);
            // The cap is maxLog = 20. The 21st message makes Count 21, which removes the oldest
            // entry and leaves 20.
            if (logs.Count > maxLog) logs.RemoveAt(0);
            // The whole console string is rebuilt from the list on every message, newest last.
            var sb = new StringBuilder("Console:\n");
            for (int i = 0; i < logs.Count; i++)
            {
                sb.AppendFormat("- {0}\n", logs[i]);
            }
            consoleText.text = sb.ToString();
        }
    }
}
