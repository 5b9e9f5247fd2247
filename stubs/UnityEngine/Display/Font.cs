// Stand-in for Unity's UnityEngine.Font (see README): a named placeholder, no glyphs.
namespace UnityEngine
{
    public sealed class Font : Object
    {
        public Font()
        {
        }

        public Font(string name)
        {
            this.name = name;
        }

        // A blank font named after an asset path, for Resources loads of art.
        internal static Font Placeholder(string name) { return new Font(name); }

        public static Font CreateDynamicFontFromOSFont(string fontname, int size) { return new Font(fontname); }

        public bool dynamic { get { return true; } }
        public int fontSize { get { return 0; } }
        public Material material { get; set; }
        public string[] fontNames { get; set; } = new string[0];
    }
}
