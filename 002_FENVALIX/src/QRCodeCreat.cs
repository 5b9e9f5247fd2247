using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using ZXing;
using ZXing.QrCode;

/// <summary>
/// 生成二维码：用 ZXing 把文字编成 QR 码，画进贴图并显示在 RawImage 上
/// </summary>
public class QRCodeCreat
{
    /// <summary>
    /// 把 text 的二维码画进 encoded（大小同贴图）并设为 target 的贴图
    /// </summary>
    public void Btn_CreatQr(string text, Texture2D encoded, RawImage target)
    {
        var hints = new Dictionary<EncodeHintType, object> { { EncodeHintType.CHARACTER_SET, "UTF-8" } };
        var matrix = new QRCodeWriter().encode(text ?? string.Empty, BarcodeFormat.QR_CODE, encoded.width, encoded.height, hints);
        Color[] pixels = new Color[encoded.width * encoded.height];
        for (int py = 0; py < encoded.height; py++)
        {
            for (int px = 0; px < encoded.width; px++)
            {
                // Texture rows go bottom-up, QR rows top-down.
                pixels[py * encoded.width + px] = matrix[px, encoded.height - 1 - py] ? Color.black : Color.white;
            }
        }
        encoded.SetPixels(pixels);
        encoded.Apply();
        target.texture = encoded;
    }
}
