// Stand-in for Unity's UnityEngine.Font (see README): a named placeholder, no glyphs.
namespace UnityEngine
{
    public sealed class Font : Object
    {
        public Font()
        {
        }
    }
}
