// Stand-in for Unity's immediate-mode GUI: UnityEngine.GUI, GUILayout, GUILayoutOption, GUIStyle and
// GUIContent (see README). Nothing is drawn. OnGUI runs once a frame; GUI.Button records its text and answers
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

        public static Color color { get; set; } = new Color(1f, 1f, 1f, 1f);
        public static int depth { get; set; }

        public static bool Button(Rect position, string text)
        {
            drawing.Add(text);
            if (click == null || click != text) return false;
            click = null;
            return true;
        }
        public static bool Button(Rect position, string text, GUIStyle style) { return false; }
        public static bool Button(Rect position, GUIContent content) { return false; }
        public static bool Button(Rect position, Texture image) { return false; }

        public static void Label(Rect position, string text) { }
        public static void Label(Rect position, string text, GUIStyle style) { }
        public static void Label(Rect position, GUIContent content) { }
        public static bool Toggle(Rect position, bool value, string text) { return value; }
    }

    public class GUILayout
    {
        public static void Label(string text, params GUILayoutOption[] options) { }
        public static void Label(string text, GUIStyle style, params GUILayoutOption[] options) { }
        public static void Label(Texture image, params GUILayoutOption[] options) { }

        public static bool Button(string text, params GUILayoutOption[] options) { return false; }
        public static bool Button(string text, GUIStyle style, params GUILayoutOption[] options) { return false; }
        public static bool Toggle(bool value, string text, params GUILayoutOption[] options) { return value; }

        public static GUILayoutOption Width(float width) { return new GUILayoutOption("Width", width); }
        public static GUILayoutOption Height(float height) { return new GUILayoutOption("Height", height); }
        public static GUILayoutOption MinWidth(float minWidth) { return new GUILayoutOption("MinWidth", minWidth); }
        public static GUILayoutOption MinHeight(float minHeight) { return new GUILayoutOption("MinHeight", minHeight); }
        public static GUILayoutOption ExpandWidth(bool expand) { return new GUILayoutOption("ExpandWidth", expand); }
        public static GUILayoutOption ExpandHeight(bool expand) { return new GUILayoutOption("ExpandHeight", expand); }
    }

    public sealed class GUILayoutOption
    {
        internal readonly string type;
        internal readonly object value;

        internal GUILayoutOption(string type, object value)
        {
            this.type = type;
            this.value = value;
        }
    }

    public sealed class GUIStyle
    {
        public GUIStyle()
        {
        }
    }

    public class GUIContent
    {
        public GUIContent()
        {
            text = string.Empty;
            tooltip = string.Empty;
        }

        public string text { get; set; }
        public Texture image { get; set; }
        public string tooltip { get; set; }
    }
}
