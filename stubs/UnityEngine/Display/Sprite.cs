// Stand-in for Unity's UnityEngine.Sprite (see README): a texture, a rectangle on it and a pivot.
//
// For the Resources loader (ucore): a blank placeholder sprite named after an asset path is
//     Sprite.Placeholder(path)          (internal static Sprite Placeholder(string name))
// and likewise Texture2D.Placeholder(path), Material.Placeholder(path), Font.Placeholder(path),
// AudioClip.Placeholder(path).
namespace UnityEngine
{
    public sealed class Sprite : Object
    {
        private Texture2D m_Texture;
        private Rect m_Rect;
        private Vector2 m_Pivot;            // in pixels from the rect's bottom-left corner
        private float m_PixelsPerUnit;

        private Sprite()
        {
        }

        // pivot is given relative to the rect (0..1).
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            return Create(texture, rect, pivot, 100f);
        }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
        {
            if (texture == null) return null;
            if (rect.x < 0f || rect.y < 0f || rect.xMax > texture.width || rect.yMax > texture.height)
                throw new System.ArgumentException("Could not create sprite (" + rect.x + ", " + rect.y + ", " + rect.width + ", " + rect.height + ") from a "
                    + texture.width + "x" + texture.height + " texture.");
            Sprite s = new Sprite();
            s.m_Texture = texture;
            s.m_Rect = rect;
            s.m_Pivot = new Vector2(pivot.x * rect.width, pivot.y * rect.height);
            s.m_PixelsPerUnit = pixelsPerUnit;
            s.name = string.Empty;
            return s;
        }

        public Texture2D texture { get { return m_Texture; } }
    }
}
