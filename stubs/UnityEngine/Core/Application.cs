// Stand-in for Unity's UnityEngine.Application and RuntimePlatform: a phone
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

    public static class Application
    {
        static string dataPath_;

        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        public static event LogCallback logMessageReceived;

        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
        public static bool isMobilePlatform { get { return true; } }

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

        // As Android gives it: inside the package; the web stand-ins read it from StreamingAssets.
        public static string streamingAssetsPath
        {
            get { return "jar:file://" + dataPath + "!/assets"; }
        }

        public static void OpenURL(string url)
        {
            Debug.Log("Application.OpenURL: " + url);
            StandIn.OpenedUrls.Add(url);
        }

        // stackTrace null: taken here, only when someone listens.
        internal static void RaiseLog(string condition, string stackTrace, LogType type)
        {
            LogCallback handler = logMessageReceived;
            if (handler == null) return;
            if (stackTrace == null) stackTrace = Environment.StackTrace;
            // Unity raises logMessageReceived on the main thread only.
            if (StandIn.OnMainThread) handler(condition, stackTrace, type);
            else StandIn.Post(() => handler(condition, stackTrace, type));
        }
    }
}
