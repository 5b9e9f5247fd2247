// Stand-in for the Unity player loop: the frame loop entry the Player and the tests call (see README).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class StandIn
    {
        static readonly ConcurrentQueue<Action> posted = new ConcurrentQueue<Action>();
        static string resourcesRoot;

        static int mainThreadId;

        public const float DefaultDeltaTime = 1f / 30f;

        // The player's runtime carries the legacy code pages (gb2312, which QiFriend spells names with).
        static StandIn()
        {
            System.Text.Encoding.RegisterProvider(System.Text.CodePagesEncodingProvider.Instance);
        }

        // The thread that runs the loop (the first to call Tick); before that, any thread counts.
        internal static bool OnMainThread
        {
            get { return mainThreadId == 0 || mainThreadId == Environment.CurrentManagedThreadId; }
        }

        // Folder that Resources reads (.view prefabs and text assets); default <dataPath>/Resources.
        public static string ResourcesRoot
        {
            get { return resourcesRoot ?? Path.Combine(Application.dataPath, "Resources"); }
            set { resourcesRoot = value; Resources.ClearCache(); }
        }

        // Every URL the app asked the phone to open (Application.OpenURL).
        public static readonly List<string> OpenedUrls = new List<string>();

        // True once Application.Quit was called; the Player stops its loop.
        public static bool QuitRequested { get; internal set; }

        // Queues an action for the main loop (thread-safe); it runs at the start of the next frame.
        public static void Post(Action action)
        {
            if (action != null) posted.Enqueue(action);
        }

        // Runs one frame: Start, posted actions (as plug-ins deliver them from an Update, after Start),
        // FixedUpdate, Update, Invoke timers, coroutines, LateUpdate, OnGUI, end-of-frame coroutines and deferred destroys.
        public static void Tick(float dt = DefaultDeltaTime)
        {
            if (mainThreadId == 0) mainThreadId = Environment.CurrentManagedThreadId;
            Time.Advance(dt);
            Lifecycle.RunStarts();
            RunPosted();
            Lifecycle.RunEach("FixedUpdate");
            Lifecycle.RunEach("Update");
            Invokes.RunFrame();
            Coroutines.RunFrame();
            Lifecycle.RunEach("LateUpdate");
            GUI.RunFrame();
            Coroutines.RunEndOfFrame();
            SceneGraph.FlushDestroys();
            Input.EndFrame();
        }

        static void RunPosted()
        {
            Action a;
            int n = posted.Count;
            while (n-- > 0 && posted.TryDequeue(out a))
            {
                try { a(); }
                catch (Exception e) { Debug.LogException(e); }
            }
        }

        public static void RunFor(float seconds)
        {
            float end = Time.unscaledTime + seconds;
            while (Time.unscaledTime < end - 1e-5f) Tick(Math.Min(DefaultDeltaTime, end - Time.unscaledTime));
        }

        // Ticks until the condition holds (checked before each frame); false if maxFrames ran out first.
        public static bool RunUntil(Func<bool> cond, int maxFrames = 3000)
        {
            for (int i = 0; i < maxFrames; i++)
            {
                if (cond()) return true;
                Tick();
            }
            return cond();
        }

        // ---- input (what the phone's screen and keys report; "down"/"up" last one frame) ----

        public static void SetKey(KeyCode key, bool pressed) { Input.SetKey(key, pressed); }

        public static void SetMouseButton(int button, bool pressed) { Input.SetKey(KeyCode.Mouse0 + button, pressed); }

        public static void SetMousePosition(Vector3 position) { Input.mousePosition = position; }

        public static void SetTouches(params Touch[] touches) { Input.SetTouches(touches); }

        // Clicks the OnGUI button with this text in the next frame's OnGUI; false if the last frame drew none.
        public static bool ClickGUI(string text)
        {
            if (!GUI.shown.Contains(text)) return false;
            GUI.click = text;
            return true;
        }

        // Destroys the whole scene and forgets loop state, Resources caches and PlayerPrefs in memory; Time is 0.
        public static void Reset()
        {
            SceneGraph.Reset();
            Action a;
            while (posted.TryDequeue(out a)) { }
            Lifecycle.Reset();
            Coroutines.Reset();
            Invokes.Reset();
            Resources.ClearCache();
            PlayerPrefs.Forget();
            Input.Reset();
            GUI.shown.Clear();
            GUI.click = null;
            Time.Reset();
            QuitRequested = false;
            mainThreadId = 0;
            OpenedUrls.Clear();
        }
    }
}
