// Stand-in for the Unity player (see README): builds the start scene the app expects
// (`Managers` carrying `Main`, `SDKManager`, `Main Camera`), runs frames in real time, and maps the commands
// tap, type, select, drag, hold, touch, pinch, rotate, scan, wait, screen and quit to the phone's screen,
// touch and camera. FENVALIX_SCENE=LoadModel loads the house-loading dev scene instead, driven by click (an
// OnGUI button by its text) and key (a key press).
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using HedgehogTeam.EasyTouch;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace FENVALIX.Player
{
    public class Player
    {
        private const float FrameSeconds = 1f / 30f;
        // Frames a finger takes to move over a drag, rotate or pinch.
        private const int MoveFrames = 10;
        private readonly TextWriter output;
        private readonly Stopwatch clock = Stopwatch.StartNew();
        private double lastFrame;
        private Vector2[] fingers = new Vector2[0];

        public bool Quit { get; private set; }

        public Player(TextWriter output)
        {
            this.output = output;
        }

        /// <summary>Loads the start scene and runs its first frame, as the Unity player does.</summary>
        public void Start()
        {
            if (Environment.GetEnvironmentVariable("FENVALIX_SCENE") == "LoadModel")
            {
                var sceneCamera = new GameObject("Main Camera");
                sceneCamera.tag = "MainCamera";
                new GameObject("LoadModel").AddComponent<LoadModel>().cam = sceneCamera.AddComponent<Camera>();
                RunFrames(1);
                return;
            }
            var managers = new GameObject("Managers");
            // The scene's inspector value; FENVALIX_IS_TEST=true sets it (README, "Settings").
            managers.AddComponent<Main>().IsTest = string.Equals(Environment.GetEnvironmentVariable("FENVALIX_IS_TEST"), "true", StringComparison.OrdinalIgnoreCase);
            // The native side calls back to an object named SDKManager, which carries ShareSDK.
            var sdk = new GameObject("SDKManager");
            sdk.AddComponent<cn.sharesdk.unity3d.ShareSDK>();
            sdk.AddComponent<SDKManager>();
            var camera = new GameObject("Main Camera");
            camera.tag = "MainCamera";
            camera.AddComponent<Camera>();
            RunFrames(1);
        }

        /// <summary>Runs frames paced in real time, so network replies and timers can arrive.</summary>
        public void RunFrames(int count)
        {
            for (int i = 0; i < count; i++)
            {
                double wait = lastFrame + FrameSeconds - clock.Elapsed.TotalSeconds;
                if (wait > 0) Thread.Sleep(TimeSpan.FromSeconds(wait));
                double now = clock.Elapsed.TotalSeconds;
                StandIn.Tick((float)Math.Max(now - lastFrame, 0.001));
                lastFrame = now;
            }
        }

        /// <summary>Carries out one command line; answers go to the output.</summary>
        public void Execute(string line)
        {
            line = (line ?? string.Empty).Trim();
            int space = line.IndexOf(' ');
            string command = space < 0 ? line : line.Substring(0, space);
            string rest = space < 0 ? string.Empty : line.Substring(space + 1).Trim();
            try
            {
                string argument;
                switch (command)
                {
                    case "": return;
                    case "tap": Tap(Node(rest, out argument)); break;
                    case "type": Type(Node(rest, out argument), argument); break;
                    case "select": Select(Node(rest, out argument), int.Parse(argument)); break;
                    case "drag": Drag(Node(rest, out argument), Numbers(argument, 2)); break;
                    case "hold": Hold(Node(rest, out argument), Numbers(argument, 1)[0]); break;
                    case "touch": Touch(Numbers(rest, 2)); break;
                    case "pinch": Pinch(Numbers(rest, 1)[0]); break;
                    case "rotate": Rotate(Numbers(rest, 2)); break;
                    case "scan": StandInDevice.ScanText = rest; return;
                    case "wait": RunFrames(Math.Max(1, (int)(Numbers(rest, 1)[0] / FrameSeconds))); return;
                    case "screen": output.Write(Screen()); return;
                    case "click": if (!StandIn.ClickGUI(rest)) throw new ArgumentException("no button " + rest); break;
                    case "key": Key((KeyCode)Enum.Parse(typeof(KeyCode), rest, true)); return;
                    case "quit": Quit = true; return;
                    default: output.WriteLine("unknown command: " + command); return;
                }
                RunFrames(2);
            }
            catch (Exception e) when (e is ArgumentException || e is FormatException)
            {
                output.WriteLine(e.Message);
            }
        }

        private static float[] Numbers(string text, int count)
        {
            string[] parts = text.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length != count) throw new ArgumentException("expected " + count + " number(s): " + text);
            return parts.Select(p => float.Parse(p, CultureInfo.InvariantCulture)).ToArray();
        }

        /// <summary>The node under UIRoot named by the longest leading part of the text (names may
        /// hold spaces); what follows it is the command's argument. Each part of the path is a shown
        /// child of that name; `Name#k` is the k-th shown one (from 1).</summary>
        private static GameObject Node(string text, out string argument)
        {
            GameObject root = GameObject.Find("UIRoot");
            for (int end = text.Length; end > 0; end = text.LastIndexOf(' ', end - 1))
            {
                bool hidden = false;
                Transform node = root == null ? null : root.transform;
                string[] parts = text.Substring(0, end).Split('/');
                int found = 0;
                while (node != null && found < parts.Length) node = Shown(node, parts[found++], out hidden);
                if (node == null && hidden) throw new ArgumentException("not shown: " + string.Join("/", parts, 0, found));
                if (node == null) continue;
                argument = text.Substring(end).Trim();
                return node.gameObject;
            }
            throw new ArgumentException("no node " + text);
        }

        /// <summary>A key pressed for one frame and released in the next.</summary>
        private void Key(KeyCode key)
        {
            StandIn.SetKey(key, true);
            RunFrames(1);
            StandIn.SetKey(key, false);
            RunFrames(2);
        }

        /// <summary>The shown child named by the path part; hidden tells whether a hidden one of that
        /// name is there when none is found.</summary>
        private static Transform Shown(Transform parent, string part, out bool hidden)
        {
            int hash = part.LastIndexOf('#');
            int k;
            if (hash < 0 || !int.TryParse(part.Substring(hash + 1), out k) || k < 1)
            {
                hash = part.Length;
                k = 1;
            }
            string name = part.Substring(0, hash);
            hidden = false;
            foreach (Transform child in parent)
            {
                if (child.name != name) continue;
                if (!child.gameObject.activeInHierarchy) hidden = true;
                else if (--k == 0) return child;
            }
            return null;
        }

        // A finger reaches the app within the next frame, after the Start of what the last frame
        // showed (a page adds its listeners there), as Unity's event system delivers it from an Update.
        private static void Tap(GameObject target)
        {
            StandIn.Post(() => StandInPointer.Click(target));
        }

        /// <summary>A swipe on a UI node: the finger goes down on it, moves by (dx, dy) pixels over
        /// some frames and is lifted.</summary>
        private void Drag(GameObject target, float[] by)
        {
            Vector2 start = target.transform.position;
            Vector2 step = new Vector2(by[0], by[1]) / MoveFrames;
            PointerEventData data = null;
            Fingers(TouchPhase.Began, () => data = StandInPointer.Press(target, start), start);
            for (int i = 1; i <= MoveFrames; i++) Fingers(TouchPhase.Moved, () => StandInPointer.Move(data, step), start + step * i);
            Fingers(TouchPhase.Ended, () => StandInPointer.Release(data), start + step * MoveFrames);
        }

        /// <summary>A finger kept still on a UI node for some seconds, then lifted.</summary>
        private void Hold(GameObject target, float seconds)
        {
            Vector2 at = target.transform.position;
            PointerEventData data = null;
            Fingers(TouchPhase.Began, () => data = StandInPointer.Press(target, at), at);
            for (int i = (int)(seconds / FrameSeconds); i > 0; i--) Fingers(TouchPhase.Stationary, null, at);
            Fingers(TouchPhase.Ended, () => StandInPointer.Release(data), at);
        }

        /// <summary>A tap on the screen outside the UI (the 3D view) at (x, y) pixels from the bottom left.</summary>
        private void Touch(float[] at)
        {
            Fingers(TouchPhase.Began, null, new Vector2(at[0], at[1]));
            Fingers(TouchPhase.Ended, null, new Vector2(at[0], at[1]));
        }

        /// <summary>One finger swiped across the middle of the 3D view by (dx, dy) pixels.</summary>
        private void Rotate(float[] by)
        {
            Vector2 start = new Vector2(UnityEngine.Screen.width / 2f, UnityEngine.Screen.height / 2f);
            Vector2 step = new Vector2(by[0], by[1]) / MoveFrames;
            Fingers(TouchPhase.Began, null, start);
            for (int i = 1; i <= MoveFrames; i++) Fingers(TouchPhase.Moved, null, start + step * i);
            Fingers(TouchPhase.Ended, null, start + step * MoveFrames);
        }

        /// <summary>Two fingers on the 3D view whose distance grows by delta pixels (less than 0:
        /// they close), with the EasyTouch gestures the plug-in recognises in them.</summary>
        private void Pinch(float delta)
        {
            Vector2 middle = new Vector2(UnityEngine.Screen.width / 2f, UnityEngine.Screen.height / 2f);
            float spread = Math.Max(400f, 100f - delta);
            var gesture = new Gesture { deltaPinch = Math.Abs(delta) / MoveFrames };
            Fingers(TouchPhase.Began, () => EasyTouch.RaiseTouchStart2Fingers(gesture), middle - new Vector2(spread / 2, 0), middle + new Vector2(spread / 2, 0));
            for (int i = 1; i <= MoveFrames; i++)
            {
                Vector2 half = new Vector2((spread + delta * i / MoveFrames) / 2, 0);
                Fingers(TouchPhase.Moved, () =>
                {
                    if (delta < 0) EasyTouch.RaisePinchIn(gesture);
                    else EasyTouch.RaisePinchOut(gesture);
                }, middle - half, middle + half);
            }
            Fingers(TouchPhase.Ended, () => EasyTouch.RaisePinchEnd(gesture), fingers);
        }

        /// <summary>Runs one frame with the fingers at these screen positions, as the phone reports
        /// them: the touches, and the mouse that Unity makes of the first; the input module's or
        /// gesture plug-in's events (send) go out in that frame. Lifted fingers are gone after it.</summary>
        private void Fingers(TouchPhase phase, Action send, params Vector2[] positions)
        {
            var touches = new UnityEngine.Touch[positions.Length];
            for (int i = 0; i < positions.Length; i++)
            {
                Vector2 delta = phase == TouchPhase.Began || i >= fingers.Length ? Vector2.zero : positions[i] - fingers[i];
                touches[i] = new UnityEngine.Touch { fingerId = i, position = positions[i], deltaPosition = delta, phase = phase };
            }
            fingers = positions;
            StandIn.SetTouches(touches);
            StandIn.SetMousePosition(positions[0]);
            StandIn.SetMouseButton(0, phase != TouchPhase.Ended);
            if (send != null) send();
            RunFrames(1);
            if (phase == TouchPhase.Ended) StandIn.SetTouches();
        }

        private static void Type(GameObject target, string text)
        {
            var input = target.GetComponent<InputField>();
            if (input == null) throw new ArgumentException(target.name + " is no InputField");
            StandIn.Post(() => StandInKeyboard.Type(input, text));
        }

        private static void Select(GameObject target, int index)
        {
            var dropdown = target.GetComponent<Dropdown>();
            if (dropdown == null) throw new ArgumentException(target.name + " is no Dropdown");
            StandIn.Post(() => dropdown.value = index);
        }

        /// <summary>Every active view under UIRoot, with the texts of its active Text and InputField nodes.</summary>
        public string Screen()
        {
            var text = new StringBuilder();
            GameObject root = GameObject.Find("UIRoot");
            if (root == null) return "(no UIRoot)\n";
            foreach (Transform layer in root.transform)
            {
                foreach (Transform view in layer)
                {
                    if (!view.gameObject.activeInHierarchy) continue;
                    text.Append(layer.name).Append('/').Append(view.name).Append('\n');
                    Texts(view, view.name, text);
                }
            }
            return text.ToString();
        }

        private static void Texts(Transform node, string path, StringBuilder text)
        {
            foreach (Transform child in node)
            {
                if (!child.gameObject.activeInHierarchy) continue;
                string childPath = path + "/" + child.name;
                var input = child.GetComponent<InputField>();
                var label = child.GetComponent<Text>();
                if (input != null) text.Append("  ").Append(childPath).Append(" [").Append(input.text).Append("]\n");
                else if (label != null && !string.IsNullOrEmpty(label.text)) text.Append("  ").Append(childPath).Append(": ").Append(label.text).Append('\n');
                Texts(child, childPath, text);
            }
        }
    }
}
