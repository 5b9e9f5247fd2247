// Stand-in for Unity's UnityEngine.ImageConversion (see README).
namespace UnityEngine
{
    public static class ImageConversion
    {
        // Sizes the texture to the PNG/JPEG in data and keeps it; false when data is neither.
        public static bool LoadImage(this Texture2D tex, byte[] data) { return tex.LoadImageData(data); }

        public static bool LoadImage(this Texture2D tex, byte[] data, bool markNonReadable) { return tex.LoadImageData(data); }

        public static byte[] EncodeToPNG(this Texture2D tex) { return tex.EncodePng(); }

        public static byte[] EncodeToJPG(this Texture2D tex) { return tex.EncodeJpg(); }
    }
}
