using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 生成二维码：文字按 UTF-8 字节模式、纠错等级 L、掩码 0 编成 QR 码（版本 1 到 10），画进贴图并显示在 RawImage 上
/// </summary>
public class QRCodeCreat
{
    // Version 1..10, error correction level L: total codewords, EC codewords per block, block count.
    private static readonly int[] TotalCodewords = { 0, 26, 44, 70, 100, 134, 172, 196, 242, 292, 346 };
    private static readonly int[] EccPerBlock = { 0, 7, 10, 15, 20, 26, 18, 20, 24, 30, 18 };
    private static readonly int[] NumBlocks = { 0, 1, 1, 1, 1, 1, 2, 2, 2, 2, 4 };
    private static readonly int[][] AlignmentPositions =
    {
        new int[0], new int[0], new[] { 6, 18 }, new[] { 6, 22 }, new[] { 6, 26 }, new[] { 6, 30 }, new[] { 6, 34 },
        new[] { 6, 22, 38 }, new[] { 6, 24, 42 }, new[] { 6, 26, 46 }, new[] { 6, 28, 50 },
    };

    private int size;
    private bool[,] modules;
    private bool[,] isFunction;

    /// <summary>
    /// 把 text 的二维码画进 encoded（四周留 4 格白边）并设为 target 的贴图
    /// </summary>
    public void Btn_CreatQr(string text, Texture2D encoded, RawImage target)
    {
        bool[,] code = Encode(Encoding.UTF8.GetBytes(text ?? string.Empty));
        int n = code.GetLength(0);
        int scale = Math.Max(1, Math.Min(encoded.width, encoded.height) / (n + 8));
        int offsetX = (encoded.width - n * scale) / 2;
        int offsetY = (encoded.height - n * scale) / 2;
        Color[] pixels = new Color[encoded.width * encoded.height];
        for (int py = 0; py < encoded.height; py++)
        {
            for (int px = 0; px < encoded.width; px++)
            {
                int mx = (px - offsetX) / scale;
                // Texture rows go bottom-up, QR rows top-down.
                int my = (encoded.height - 1 - py - offsetY) / scale;
                bool dark = px >= offsetX && encoded.height - 1 - py >= offsetY && mx < n && my < n && code[my, mx];
                pixels[py * encoded.width + px] = dark ? Color.black : Color.white;
            }
        }
        encoded.SetPixels(pixels);
        encoded.Apply();
        target.texture = encoded;
    }

    /// <summary>
    /// 编码成模块矩阵 [行, 列]，true 为黑
    /// </summary>
    private bool[,] Encode(byte[] data)
    {
        int version = 1;
        while (version <= 10 && DataCapacityBits(version) < 4 + (version < 10 ? 8 : 16) + data.Length * 8)
        {
            version++;
        }
        if (version > 10)
        {
            throw new ArgumentException("QRCodeCreat: text too long");
        }

        List<bool> bits = new List<bool>();
        AppendBits(bits, 0x4, 4);
        AppendBits(bits, data.Length, version < 10 ? 8 : 16);
        foreach (byte b in data)
        {
            AppendBits(bits, b, 8);
        }
        int capacity = DataCapacityBits(version);
        AppendBits(bits, 0, Math.Min(4, capacity - bits.Count));
        AppendBits(bits, 0, (8 - bits.Count % 8) % 8);
        for (int pad = 0xEC; bits.Count < capacity; pad ^= 0xEC ^ 0x11)
        {
            AppendBits(bits, pad, 8);
        }
        byte[] dataCodewords = new byte[bits.Count / 8];
        for (int i = 0; i < bits.Count; i++)
        {
            if (bits[i])
            {
                dataCodewords[i >> 3] |= (byte)(1 << (7 - (i & 7)));
            }
        }

        size = version * 4 + 17;
        modules = new bool[size, size];
        isFunction = new bool[size, size];
        DrawFunctionPatterns(version);
        DrawCodewords(AddEccAndInterleave(dataCodewords, version));
        // Mask 0: invert where (row + column) is even.
        for (int y = 0; y < size; y++)
        {
            for (int x = 0; x < size; x++)
            {
                if (!isFunction[y, x] && (x + y) % 2 == 0)
                {
                    modules[y, x] = !modules[y, x];
                }
            }
        }
        DrawFormatBits(0);
        return modules;
    }

    private static int DataCapacityBits(int version)
    {
        return (TotalCodewords[version] - EccPerBlock[version] * NumBlocks[version]) * 8;
    }

    private static void AppendBits(List<bool> bits, int value, int length)
    {
        for (int i = length - 1; i >= 0; i--)
        {
            bits.Add(((value >> i) & 1) != 0);
        }
    }

    private void SetFunction(int x, int y, bool dark)
    {
        modules[y, x] = dark;
        isFunction[y, x] = true;
    }

    private void DrawFunctionPatterns(int version)
    {
        for (int i = 0; i < size; i++)
        {
            SetFunction(6, i, i % 2 == 0);
            SetFunction(i, 6, i % 2 == 0);
        }
        DrawFinder(3, 3);
        DrawFinder(size - 4, 3);
        DrawFinder(3, size - 4);
        int[] positions = AlignmentPositions[version];
        for (int i = 0; i < positions.Length; i++)
        {
            for (int j = 0; j < positions.Length; j++)
            {
                bool corner = (i == 0 && j == 0) || (i == 0 && j == positions.Length - 1) || (i == positions.Length - 1 && j == 0);
                if (!corner)
                {
                    for (int dy = -2; dy <= 2; dy++)
                    {
                        for (int dx = -2; dx <= 2; dx++)
                        {
                            SetFunction(positions[i] + dx, positions[j] + dy, Math.Max(Math.Abs(dx), Math.Abs(dy)) != 1);
                        }
                    }
                }
            }
        }
        // Reserves the format areas; the real bits are drawn after masking.
        DrawFormatBits(0);
        if (version >= 7)
        {
            int rem = version;
            for (int i = 0; i < 12; i++)
            {
                rem = (rem << 1) ^ ((rem >> 11) * 0x1F25);
            }
            int versionBits = version << 12 | rem;
            for (int i = 0; i < 18; i++)
            {
                bool bit = ((versionBits >> i) & 1) != 0;
                int a = size - 11 + i % 3;
                int b = i / 3;
                SetFunction(a, b, bit);
                SetFunction(b, a, bit);
            }
        }
    }

    private void DrawFinder(int cx, int cy)
    {
        for (int dy = -4; dy <= 4; dy++)
        {
            for (int dx = -4; dx <= 4; dx++)
            {
                int dist = Math.Max(Math.Abs(dx), Math.Abs(dy));
                int x = cx + dx;
                int y = cy + dy;
                if (x >= 0 && x < size && y >= 0 && y < size)
                {
                    SetFunction(x, y, dist != 2 && dist != 4);
                }
            }
        }
    }

    private void DrawFormatBits(int mask)
    {
        // Error correction level L has the format value 1.
        int data = 1 << 3 | mask;
        int rem = data;
        for (int i = 0; i < 10; i++)
        {
            rem = (rem << 1) ^ ((rem >> 9) * 0x537);
        }
        int bits = (data << 10 | rem) ^ 0x5412;
        for (int i = 0; i <= 5; i++)
        {
            SetFunction(8, i, Bit(bits, i));
        }
        SetFunction(8, 7, Bit(bits, 6));
        SetFunction(8, 8, Bit(bits, 7));
        SetFunction(7, 8, Bit(bits, 8));
        for (int i = 9; i < 15; i++)
        {
            SetFunction(14 - i, 8, Bit(bits, i));
        }
        for (int i = 0; i < 8; i++)
        {
            SetFunction(size - 1 - i, 8, Bit(bits, i));
        }
        for (int i = 8; i < 15; i++)
        {
            SetFunction(8, size - 15 + i, Bit(bits, i));
        }
        SetFunction(8, size - 8, true);
    }

    private static bool Bit(int value, int i)
    {
        return ((value >> i) & 1) != 0;
    }

    private static byte[] AddEccAndInterleave(byte[] data, int version)
    {
        int numBlocks = NumBlocks[version];
        int eccLen = EccPerBlock[version];
        int rawCodewords = TotalCodewords[version];
        int numShortBlocks = numBlocks - rawCodewords % numBlocks;
        int shortBlockLen = rawCodewords / numBlocks;
        byte[] divisor = ReedSolomonDivisor(eccLen);
        List<byte[]> blocks = new List<byte[]>();
        int k = 0;
        for (int i = 0; i < numBlocks; i++)
        {
            int datLen = shortBlockLen - eccLen + (i < numShortBlocks ? 0 : 1);
            byte[] dat = new byte[datLen];
            Array.Copy(data, k, dat, 0, datLen);
            k += datLen;
            byte[] ecc = ReedSolomonRemainder(dat, divisor);
            byte[] block = new byte[shortBlockLen + 1];
            Array.Copy(dat, block, datLen);
            Array.Copy(ecc, 0, block, shortBlockLen + 1 - eccLen, eccLen);
            blocks.Add(block);
        }
        List<byte> result = new List<byte>();
        for (int i = 0; i < shortBlockLen + 1; i++)
        {
            for (int j = 0; j < numBlocks; j++)
            {
                // Short blocks have no data byte at the padding position.
                if (i != shortBlockLen - eccLen || j >= numShortBlocks)
                {
                    result.Add(blocks[j][i]);
                }
            }
        }
        return result.ToArray();
    }

    private static byte[] ReedSolomonDivisor(int degree)
    {
        byte[] result = new byte[degree];
        result[degree - 1] = 1;
        int root = 1;
        for (int i = 0; i < degree; i++)
        {
            for (int j = 0; j < degree; j++)
            {
                result[j] = Multiply(result[j], root);
                if (j + 1 < degree)
                {
                    result[j] ^= result[j + 1];
                }
            }
            root = Multiply(root, 0x02);
        }
        return result;
    }

    private static byte[] ReedSolomonRemainder(byte[] data, byte[] divisor)
    {
        byte[] result = new byte[divisor.Length];
        foreach (byte b in data)
        {
            int factor = b ^ result[0];
            Array.Copy(result, 1, result, 0, result.Length - 1);
            result[result.Length - 1] = 0;
            for (int i = 0; i < result.Length; i++)
            {
                result[i] ^= Multiply(divisor[i], factor);
            }
        }
        return result;
    }

    private static byte Multiply(int x, int y)
    {
        int z = 0;
        for (int i = 7; i >= 0; i--)
        {
            z = (z << 1) ^ ((z >> 7) * 0x11D);
            z ^= ((y >> i) & 1) * x;
        }
        return (byte)z;
    }

    private void DrawCodewords(byte[] data)
    {
        int i = 0;
        for (int right = size - 1; right >= 1; right -= 2)
        {
            if (right == 6)
            {
                right = 5;
            }
            for (int vert = 0; vert < size; vert++)
            {
                for (int j = 0; j < 2; j++)
                {
                    int x = right - j;
                    bool upward = ((right + 1) & 2) == 0;
                    int y = upward ? size - 1 - vert : vert;
                    if (!isFunction[y, x] && i < data.Length * 8)
                    {
                        modules[y, x] = Bit(data[i >> 3], 7 - (i & 7));
                        i++;
                    }
                }
            }
        }
    }
}
