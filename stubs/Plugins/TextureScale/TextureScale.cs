// Stand-in for the community script TextureScale (in-place texture rescaling, see README).
using UnityEngine;

public class TextureScale
{
    /// <summary>Resizes the texture to the new size, each new pixel blended from its four nearest old ones.</summary>
    public static void Bilinear(Texture2D tex, int newWidth, int newHeight)
    {
        Color[] old = tex.GetPixels();
        int w = tex.width, h = tex.height;
        Color[] pixels = new Color[newWidth * newHeight];
        float ratioX = newWidth > 1 ? (w - 1f) / (newWidth - 1f) : 0f;
        float ratioY = newHeight > 1 ? (h - 1f) / (newHeight - 1f) : 0f;
        for (int y = 0; y < newHeight; y++)
        {
            float fy = y * ratioY;
            int y0 = Mathf.FloorToInt(fy), y1 = Mathf.Min(y0 + 1, h - 1);
            for (int x = 0; x < newWidth; x++)
            {
                float fx = x * ratioX;
                int x0 = Mathf.FloorToInt(fx), x1 = Mathf.Min(x0 + 1, w - 1);
                Color bottom = Color.LerpUnclamped(old[y0 * w + x0], old[y0 * w + x1], fx - x0);
                Color top = Color.LerpUnclamped(old[y1 * w + x0], old[y1 * w + x1], fx - x0);
                pixels[y * newWidth + x] = Color.LerpUnclamped(bottom, top, fy - y0);
            }
        }
        tex.Resize(newWidth, newHeight);
        tex.SetPixels(pixels);
        tex.Apply();
    }
}
