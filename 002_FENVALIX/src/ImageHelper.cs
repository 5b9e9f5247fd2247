/*
 * Turns raw image bytes or a Texture2D into a Sprite with a centred pivot, optionally rescaling
 * the texture first.
 */
using System.IO;
using RALNOZA.Core.Manager;
using UnityEngine;

/// <summary>
/// 图片处理工具类
/// </summary>
public class ImageHelper
{
    public ImageHelper()
    {
    }
    
    public static Sprite GetSprite(byte[] data,int width = 100,int height = 100)
    {
        if (data == null)
        {
            DebugConsole.LogWarning("ImageHelper -> GetSprite：byte[]为空！");
            return null;
        }

        // The size only seeds the texture before LoadImage resizes it to the decoded image. The
        // same numbers are then passed on, so the defaults rescale the result to 100x100.
        Texture2D texture = new Texture2D(width,height);
        texture.LoadImage(data);
        Sprite temp;
        temp = GetSprite(texture,width, height);
        return temp;
    }

    /// <summary>
    /// 生成Sprite
    /// </summary>
    /// <param name="texture2D">Texture.</param>
    public static Sprite GetSprite(Texture2D texture2D, int width = 0, int height = 0)
    {
        if (texture2D == null)
        {
            Debug.LogError("texture2d is null");
            return null;
        }

        // A zero width or height skips scaling; otherwise the texture goes through
        // TextureScale.Bilinear before the sprite is cut.
        if (width != 0 && height != 0)
        {
            TextureScale.Bilinear(texture2D, width, height);
            Debug.Log(texture2D.width + " " + texture2D.height);
        }

        // The sprite covers the texture's current full size, with its pivot at the centre.
        Sprite sprite = Sprite.Create(texture2D, new Rect(0, 0, texture2D.width, texture2D.height), new Vector2(0.5f, 0.5f));
        return sprite;
    }
}
