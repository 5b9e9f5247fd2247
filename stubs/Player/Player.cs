// Stand-in for the Unity player (see README): builds the start scene the app expects
// (`Managers` carrying `Main`, `SDKManager`, `Main Camera`), runs frames in real time, and maps the commands
// tap, type, select, wait, screen and quit to the phone's screen and touch.
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace FENVALIX.Player
{
    public class Player
    {
        private const float FrameSeconds = 1f / 30f;
        private readonly TextWriter output;
        private readonly Stopwatch clock = Stopwatch.StartNew();
        private double lastFrame;

        public bool Quit { get; private set; }

        public Player(TextWriter output)
        {
            this.output = output;
        }

        /// <summary>Loads the start scene and runs its first frame, as the Unity player does.</summary>
        public void Start()
        {
            var managers = new GameObject("Managers");
            managers.AddComponent<Main>();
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
                    case "wait": RunFrames(Math.Max(1, (int)(float.Parse(rest, System.Globalization.CultureInfo.InvariantCulture) / FrameSeconds))); return;
                    case "screen": output.Write(Screen()); return;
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

        /// <summary>The node under UIRoot named by the longest leading part of the text (names may
        /// hold spaces); what follows it is the command's argument.</summary>
        private static GameObject Node(string text, out string argument)
        {
            GameObject root = GameObject.Find("UIRoot");
            for (int end = text.Length; end > 0; end = text.LastIndexOf(' ', end - 1))
            {
                Transform node = root == null ? null : root.transform.Find(text.Substring(0, end));
                if (node == null) continue;
                if (!node.gameObject.activeInHierarchy) throw new ArgumentException("not shown: " + text.Substring(0, end));
                argument = text.Substring(end).Trim();
                return node.gameObject;
            }
            throw new ArgumentException("no node " + text);
        }

        // A finger reaches the app within the next frame, after the Start of what the last frame
        // showed (a page adds its listeners there), as Unity's event system delivers it from an Update.
        private static void Tap(GameObject target)
        {
            StandIn.Post(() => StandInPointer.Click(target));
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
