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

        // A blank sprite named after an asset path, for Resources loads of art.
        internal static Sprite Placeholder(string name)
        {
            Texture2D texture = Texture2D.Placeholder(name);
            Sprite s = Create(texture, new Rect(0f, 0f, texture.width, texture.height), new Vector2(0.5f, 0.5f));
            s.name = name;
            return s;
        }

        public Texture2D texture { get { return m_Texture; } }
        public Rect rect { get { return m_Rect; } }
        public Rect textureRect { get { return m_Rect; } }
        public Vector2 textureRectOffset { get { return Vector2.zero; } }
        public Vector2 pivot { get { return m_Pivot; } }
        public float pixelsPerUnit { get { return m_PixelsPerUnit; } }
        public Vector4 border { get { return Vector4.zero; } }
        public bool packed { get { return false; } }

        // Local bounds in world units, centred according to the pivot.
        public Bounds bounds
        {
            get
            {
                Vector2 size = m_Rect.size / m_PixelsPerUnit;
                Vector2 center = (m_Rect.size * 0.5f - m_Pivot) / m_PixelsPerUnit;
                return new Bounds(center, new Vector3(size.x, size.y, 0f));
            }
        }
    }
}
