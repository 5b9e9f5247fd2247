// Stand-in for Unity's UnityEngine.Application, RuntimePlatform, SystemLanguage, NetworkReachability: a phone
// (Android) with real folders for its paths (see README).
using System;
using System.IO;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        OSXEditor = 0,
        OSXPlayer = 1,
        WindowsPlayer = 2,
        WindowsEditor = 7,
        IPhonePlayer = 8,
        Android = 11,
        LinuxPlayer = 13,
        LinuxEditor = 16,
        WebGLPlayer = 17
    }

    public enum SystemLanguage
    {
        Chinese = 6,
        English = 10,
        ChineseSimplified = 40,
        ChineseTraditional = 41,
        Unknown = 42
    }

    public enum NetworkReachability
    {
        NotReachable = 0,
        ReachableViaCarrierDataNetwork = 1,
        ReachableViaLocalAreaNetwork = 2
    }

    public static class Application
    {
        static string dataPath_;

        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        public static event LogCallback logMessageReceived;
        public static event LogCallback logMessageReceivedThreaded;
        public static event Action quitting;

        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
        public static bool isMobilePlatform { get { return true; } }
        public static bool isEditor { get { return false; } }
        public static bool isPlaying { get { return true; } }
        public static bool isFocused { get { return true; } }

        public static string version { get; set; } = "1.0.0";
        public static string identifier { get; set; } = "com.fenvalix.app";
        public static string productName { get; set; } = "FENVALIX";
        public static string companyName { get; set; } = "FENVALIX";
        public static string unityVersion { get { return "2018.4.0f1"; } }
        public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.ChineseSimplified;
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
        public static int targetFrameRate { get; set; } = -1;
        public static bool runInBackground { get; set; }

        // The 002_FENVALIX folder of the checkout, found by walking up from the program's folder.
        public static string dataPath
        {
            get
            {
                if (dataPath_ != null) return dataPath_;
                // The program's folder first; builds placed outside the checkout fall back to where this
                // source file was compiled from.
                foreach (string start in new[] { AppContext.BaseDirectory, SourceFolder() })
                    for (DirectoryInfo d = new DirectoryInfo(start); d != null; d = d.Parent)
                    {
                        string candidate = Path.Combine(d.FullName, "002_FENVALIX");
                        if (Directory.Exists(candidate)) return dataPath_ = candidate;
                    }
                return dataPath_ = AppContext.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar);
            }
        }

        static string SourceFolder([CallerFilePath] string file = "")
        {
            return Path.GetDirectoryName(file) ?? "/";
        }

        // FENVALIX_DATA, or a folder under the system temp folder; created on use.
        public static string persistentDataPath
        {
            get
            {
                string p = Environment.GetEnvironmentVariable("FENVALIX_DATA");
                if (string.IsNullOrEmpty(p)) p = Path.Combine(Path.GetTempPath(), "fenvalix-data");
                Directory.CreateDirectory(p);
                return p;
            }
        }

        public static string temporaryCachePath
        {
            get
            {
                string p = Path.Combine(persistentDataPath, "cache");
                Directory.CreateDirectory(p);
                return p;
            }
        }

        // As Android gives it: inside the package; the web stand-ins read it from StreamingAssets.
        public static string streamingAssetsPath
        {
            get { return "jar:file://" + dataPath + "!/assets"; }
        }

        public static void Quit()
        {
            if (StandIn.QuitRequested) return;
            StandIn.QuitRequested = true;
            if (quitting != null) quitting();
            Lifecycle.BroadcastAll("OnApplicationQuit");
        }

        public static void Quit(int exitCode) { Quit(); }

        public static void OpenURL(string url)
        {
            Debug.Log("Application.OpenURL: " + url);
            StandIn.OpenedUrls.Add(url);
        }

        // stackTrace null: taken here, only when someone listens.
        internal static void RaiseLog(string condition, string stackTrace, LogType type)
        {
            LogCallback threaded = logMessageReceivedThreaded;
            if (threaded == null && logMessageReceived == null) return;
            if (stackTrace == null) stackTrace = Environment.StackTrace;
            if (threaded != null) threaded(condition, stackTrace, type);
            LogCallback handler = logMessageReceived;
            if (handler == null) return;
            // Unity raises logMessageReceived on the main thread only.
            if (StandIn.OnMainThread) handler(condition, stackTrace, type);
            else StandIn.Post(() => handler(condition, stackTrace, type));
        }
    }
}
