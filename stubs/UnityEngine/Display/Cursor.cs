// Stand-in for Unity's UnityEngine.Cursor (see README): keeps the settings, shows nothing.
namespace UnityEngine
{
    public class Cursor
    {
        internal static Texture2D texture { get; private set; }
        internal static Vector2 hotspot { get; private set; }

        public static void SetCursor(Texture2D texture, Vector2 hotspot, CursorMode cursorMode)
        {
            Cursor.texture = texture;
            Cursor.hotspot = hotspot;
        }
    }
}
