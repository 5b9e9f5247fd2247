// Stand-in for Unity's immediate-mode GUI: UnityEngine.GUI, GUILayout and GUILayoutOption
// (see README). Nothing is drawn. OnGUI runs once a frame; GUI.Button records its text and answers
// true once for a click the Player or a test asked for (StandIn.ClickGUI); fields give back what they were given.
using System.Collections.Generic;

namespace UnityEngine
{
    public class GUI
    {
        // The button texts of the last OnGUI pass, and the text of the click waiting for its button.
        internal static readonly List<string> shown = new List<string>();
        internal static readonly List<string> drawing = new List<string>();
        internal static string click;

        internal static void RunFrame()
        {
            drawing.Clear();
            Lifecycle.RunEach("OnGUI");
            shown.Clear();
            shown.AddRange(drawing);
            click = null;
        }

        public static bool Button(Rect position, string text)
        {
            drawing.Add(text);
            if (click == null || click != text) return false;
            click = null;
            return true;
        }
    }

    public class GUILayout
    {
        public static void Label(string text, params GUILayoutOption[] options) { }
    }

    public sealed class GUILayoutOption
    {
        internal readonly string type;
        internal readonly object value;
    }
}
