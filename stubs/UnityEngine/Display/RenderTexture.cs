// Stand-in for Unity's UnityEngine.RenderTexture, RenderTextureFormat and Graphics (see README): a size only; nothing is drawn into it, so it reads as opaque black.
namespace UnityEngine
{
    public class RenderTexture : Texture
    {
        private int m_Width;
        private int m_Height;

        private RenderTexture()
        {
        }

        public RenderTexture(int width, int height, int depth)
        {
            m_Width = width;
            m_Height = height;
            this.depth = depth;
            name = string.Empty;
        }

        public static RenderTexture active { get; set; }

        public static RenderTexture GetTemporary(int width, int height, int depthBuffer, RenderTextureFormat format)
        {
            return new RenderTexture(width, height, depthBuffer);
        }

        public static void ReleaseTemporary(RenderTexture temp)
        {
        }

        public override int width { get { return m_Width; } set { m_Width = value; } }
        public override int height { get { return m_Height; } set { m_Height = value; } }
        public int depth { get; set; }

        // Nothing renders, so every pixel inside is opaque black and outside is clear.
        internal Color32 GetPixel32(int x, int y)
        {
            if (x < 0 || y < 0 || x >= m_Width || y >= m_Height) return new Color32(0, 0, 0, 0);
            return new Color32(0, 0, 0, 255);
        }
    }

    public enum RenderTextureFormat
    {
        ARGB32 = 0
    }

    // Stand-in for Unity's UnityEngine.Graphics: nothing is drawn, so a blit leaves the target blank.
    public static class Graphics
    {
        public static void Blit(Texture source, RenderTexture dest)
        {
        }
    }
}
