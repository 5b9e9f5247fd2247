// Stand-in for Unity's UnityEngine.Texture2D (see README): keeps a pixel array (row 0 at the bottom),
// reads PNG and JPEG sizes, decodes 8-bit PNG pixels and encodes PNG; draws nothing.
using System;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
    public sealed class Texture2D : Texture
    {
        private int m_Width;
        private int m_Height;
        private TextureFormat m_Format;
        private bool m_MipChain;
        private Color32[] m_Pixels;     // allocated on first use
        private byte[] m_Encoded;       // the file LoadImage was given, while the pixels still match it

        private Texture2D()
        {
        }

        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true)
        {
        }

        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
        {
            m_Width = width;
            m_Height = height;
            m_Format = textureFormat;
            m_MipChain = mipChain;
            name = string.Empty;
        }

        public override int width { get { return m_Width; } set { throw new UnityException("Can't set width of a Texture2D"); } }
        public override int height { get { return m_Height; } set { throw new UnityException("Can't set height of a Texture2D"); } }
        public override int mipmapCount { get { return m_MipChain ? 1 + (int)Math.Floor(Math.Log(Math.Max(1, Math.Max(m_Width, m_Height)), 2)) : 1; } }

        private Color32[] Pixels
        {
            get
            {
                if (m_Pixels == null || m_Pixels.Length != m_Width * m_Height) m_Pixels = new Color32[m_Width * m_Height];
                return m_Pixels;
            }
        }

        private void Changed() { m_Encoded = null; }

        public Color[] GetPixels()
        {
            Color32[] p = Pixels;
            Color[] result = new Color[p.Length];
            for (int i = 0; i < p.Length; i++) result[i] = p[i];
            return result;
        }

        public void SetPixels(Color[] colors)
        {
            if (colors == null || colors.Length != m_Width * m_Height)
                throw new ArgumentException("Array size must be at least width*height");
            Color32[] p = Pixels;
            for (int i = 0; i < p.Length; i++) p[i] = colors[i];
            Changed();
        }

        public Color32[] GetPixels32() { return (Color32[])Pixels.Clone(); }

        public void SetPixels32(Color32[] colors)
        {
            if (colors == null || colors.Length != m_Width * m_Height)
                throw new ArgumentException("Array size must be at least width*height");
            m_Pixels = (Color32[])colors.Clone();
            Changed();
        }

        /// <summary>
        /// Unity's Apply uploads the changed pixels to the GPU. This stub keeps no GPU copy, so
        /// Apply does nothing, and pixels already set are what GetPixels, GetRawTextureData and the
        /// encoders read.
        /// </summary>
        public void Apply()
        {
        }

        public bool Resize(int width, int height)
        {
            m_Width = width;
            m_Height = height;
            m_Pixels = null;
            Changed();
            return true;
        }

        // Copies a block from the active RenderTexture (blank: nothing is rendered) into this texture.
        public void ReadPixels(Rect source, int destX, int destY)
        {
            ReadPixels(source, destX, destY, true);
        }

        public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps)
        {
            RenderTexture rt = RenderTexture.active;
            int w = (int)source.width, h = (int)source.height;
            for (int y = 0; y < h; y++)
            {
                for (int x = 0; x < w; x++)
                {
                    // With no active RenderTexture, Unity reads from the screen. This stub has no
                    // screen, so each such pixel comes out opaque black. The recalculateMipMaps
                    // flag is ignored because only the top level is kept.
                    Color32 c = rt != null ? rt.GetPixel32((int)source.x + x, (int)source.y + y) : new Color32(0, 0, 0, 255);
                    int tx = destX + x, ty = destY + y;
                    if (tx >= 0 && ty >= 0 && tx < m_Width && ty < m_Height) Pixels[ty * m_Width + tx] = c;
                }
            }
            Changed();
        }

        // Pixel bytes in the texture's format, bottom row first.
        public byte[] GetRawTextureData()
        {
            // Only the top level is returned, whereas Unity's array also holds every lower mip
            // level when the texture has a mip chain. Formats with no case below, compressed ones
            // included, come out as four RGBA bytes per pixel rather than in Unity's layout for
            // that format.
            Color32[] p = Pixels;
            int bpp = BytesPerPixel(m_Format);
            byte[] data = new byte[p.Length * bpp];
            for (int i = 0; i < p.Length; i++)
            {
                Color32 c = p[i];
                int o = i * bpp;
                switch (m_Format)
                {
                    case TextureFormat.Alpha8: data[o] = c.a; break;
                    case TextureFormat.RGB24: data[o] = c.r; data[o + 1] = c.g; data[o + 2] = c.b; break;
                    case TextureFormat.ARGB32: data[o] = c.a; data[o + 1] = c.r; data[o + 2] = c.g; data[o + 3] = c.b; break;
                    case TextureFormat.BGRA32: data[o] = c.b; data[o + 1] = c.g; data[o + 2] = c.r; data[o + 3] = c.a; break;
                    default: data[o] = c.r; data[o + 1] = c.g; data[o + 2] = c.b; data[o + 3] = c.a; break;
                }
            }
            return data;
        }

        private static int BytesPerPixel(TextureFormat format)
        {
            switch (format)
            {
                case TextureFormat.Alpha8: return 1;
                case TextureFormat.RGB24: return 3;
                default: return 4;
            }
        }

        // ---- image files (used by ImageConversion) ----

        // Takes the size from a PNG or JPEG file and keeps the file; PNG pixels are decoded when the
        // file is 8-bit and not interlaced, other pixels stay blank. False for data that is neither.
        internal bool LoadImageData(byte[] data)
        {
            int w, h;
            if (data == null) return false;
            if (PngSize(data, out w, out h))
            {
                m_Width = w;
                m_Height = h;
                m_Format = TextureFormat.RGBA32;
                m_Pixels = DecodePng(data, w, h);
                m_Encoded = (byte[])data.Clone();
                return true;
            }
            if (JpegSize(data, out w, out h))
            {
                m_Width = w;
                m_Height = h;
                m_Format = TextureFormat.RGB24;
                // Unity decodes the JPEG pixels. Here they stay null, so the Pixels getter later
                // gives a transparent black array of the new size.
                m_Pixels = null;
                m_Encoded = (byte[])data.Clone();
                return true;
            }
            // On data it can't read, Unity's LoadImage also returns false but replaces the texture
            // with a small placeholder image. This stub leaves size, format and pixels as they
            // were.
            return false;
        }

        internal byte[] EncodePng()
        {
            // Unity's EncodeToPNG always encodes the current pixels. This stub returns the exact
            // PNG file LoadImage kept, as long as no setter has called Changed since.
            if (m_Encoded != null && PngSize(m_Encoded, out _, out _)) return (byte[])m_Encoded.Clone();
            return EncodePngPixels(Pixels, m_Width, m_Height, m_Format != TextureFormat.RGB24);
        }

        // Gives back the JPEG file LoadImage kept; there is no JPEG encoder here, so otherwise the pixels as PNG.
        internal byte[] EncodeJpg()
        {
            // Unity's EncodeToJPG always encodes the current pixels as JPEG. This stub returns the
            // kept JPEG file byte for byte while the pixels are unchanged.
            if (m_Encoded != null && JpegSize(m_Encoded, out _, out _)) return (byte[])m_Encoded.Clone();
            return EncodePngPixels(Pixels, m_Width, m_Height, false);
        }

        private static readonly byte[] PngSignature = { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A };

        private static int ReadBE32(byte[] d, int o) { return (d[o] << 24) | (d[o + 1] << 16) | (d[o + 2] << 8) | d[o + 3]; }

        internal static bool PngSize(byte[] d, out int width, out int height)
        {
            width = height = 0;
            if (d.Length < 24) return false;
            for (int i = 0; i < 8; i++) if (d[i] != PngSignature[i]) return false;
            if (d[12] != 'I' || d[13] != 'H' || d[14] != 'D' || d[15] != 'R') return false;
            width = ReadBE32(d, 16);
            height = ReadBE32(d, 20);
            return width > 0 && height > 0;
        }

        internal static bool JpegSize(byte[] d, out int width, out int height)
        {
            width = height = 0;
            if (d.Length < 4 || d[0] != 0xFF || d[1] != 0xD8) return false;
            int o = 2;
            while (o + 3 < d.Length)
            {
                if (d[o] != 0xFF) return false;
                byte marker = d[o + 1];
                if (marker == 0xFF) { o++; continue; }
                if (marker == 0x01 || (marker >= 0xD0 && marker <= 0xD9)) { o += 2; continue; }
                int length = (d[o + 2] << 8) | d[o + 3];
                bool startOfFrame = marker >= 0xC0 && marker <= 0xCF && marker != 0xC4 && marker != 0xC8 && marker != 0xCC;
                if (startOfFrame && o + 8 < d.Length)
                {
                    height = (d[o + 5] << 8) | d[o + 6];
                    width = (d[o + 7] << 8) | d[o + 8];
                    return width > 0 && height > 0;
                }
                o += 2 + length;
            }
            return false;
        }

        // 8-bit, non-interlaced PNG of colour type grey, RGB, palette, grey+alpha or RGBA; null otherwise.
        private static Color32[] DecodePng(byte[] d, int width, int height)
        {
            int bitDepth = d[24], colorType = d[25], interlace = d[28];
            // Unity also decodes 16-bit and interlaced PNG files. Here those give null, so the
            // texture keeps the file's size with blank pixels.
            if (bitDepth != 8 || interlace != 0) return null;
            int channels;
            switch (colorType)
            {
                case 0: channels = 1; break;
                case 2: channels = 3; break;
                case 3: channels = 1; break;
                case 4: channels = 2; break;
                case 6: channels = 4; break;
                default: return null;
            }
            byte[] palette = null, paletteAlpha = null;
            MemoryStream idat = new MemoryStream();
            int o = 8;
            while (o + 8 <= d.Length)
            {
                int length = ReadBE32(d, o);
                string type = new string(new[] { (char)d[o + 4], (char)d[o + 5], (char)d[o + 6], (char)d[o + 7] });
                if (length < 0 || o + 12 + length > d.Length) return null;
                if (type == "IDAT") idat.Write(d, o + 8, length);
                else if (type == "PLTE") { palette = new byte[length]; Array.Copy(d, o + 8, palette, 0, length); }
                else if (type == "tRNS") { paletteAlpha = new byte[length]; Array.Copy(d, o + 8, paletteAlpha, 0, length); }
                else if (type == "IEND") break;
                o += 12 + length;
            }
            int stride = width * channels;
            byte[] raw = new byte[(stride + 1) * height];
            try
            {
                idat.Position = 0;
                using (ZLibStream z = new ZLibStream(idat, CompressionMode.Decompress))
                {
                    int read = 0, n;
                    while (read < raw.Length && (n = z.Read(raw, read, raw.Length - read)) > 0) read += n;
                    if (read < raw.Length) return null;
                }
            }
            catch (InvalidDataException)
            {
                return null;
            }
            byte[] prev = new byte[stride];
            byte[] cur = new byte[stride];
            Color32[] pixels = new Color32[width * height];
            for (int row = 0; row < height; row++)
            {
                int rowStart = row * (stride + 1);
                int filter = raw[rowStart];
                for (int i = 0; i < stride; i++)
                {
                    int x = raw[rowStart + 1 + i];
                    int a = i >= channels ? cur[i - channels] : 0;
                    int b = prev[i];
                    int c = i >= channels ? prev[i - channels] : 0;
                    switch (filter)
                    {
                        case 1: x += a; break;
                        case 2: x += b; break;
                        case 3: x += (a + b) / 2; break;
                        case 4:
                            int p = a + b - c, pa = Math.Abs(p - a), pb = Math.Abs(p - b), pc = Math.Abs(p - c);
                            x += pa <= pb && pa <= pc ? a : (pb <= pc ? b : c);
                            break;
                    }
                    cur[i] = (byte)x;
                }
                int y = height - 1 - row;   // file rows run top down, texture rows bottom up
                for (int px = 0; px < width; px++)
                {
                    int s = px * channels;
                    Color32 col;
                    switch (colorType)
                    {
                        case 0: col = new Color32(cur[s], cur[s], cur[s], 255); break;
                        case 2: col = new Color32(cur[s], cur[s + 1], cur[s + 2], 255); break;
                        case 3:
                            int idx = cur[s];
                            if (palette == null || idx * 3 + 2 >= palette.Length) return null;
                            byte alpha = paletteAlpha != null && idx < paletteAlpha.Length ? paletteAlpha[idx] : (byte)255;
                            col = new Color32(palette[idx * 3], palette[idx * 3 + 1], palette[idx * 3 + 2], alpha);
                            break;
                        case 4: col = new Color32(cur[s], cur[s], cur[s], cur[s + 1]); break;
                        default: col = new Color32(cur[s], cur[s + 1], cur[s + 2], cur[s + 3]); break;
                    }
                    pixels[y * width + px] = col;
                }
                byte[] t = prev;
                prev = cur;
                cur = t;
            }
            return pixels;
        }

        private static uint[] s_CrcTable;

        private static uint Crc(byte[] data, int offset, int count)
        {
            if (s_CrcTable == null)
            {
                uint[] table = new uint[256];
                for (uint n = 0; n < 256; n++)
                {
                    uint c = n;
                    for (int k = 0; k < 8; k++) c = (c & 1) != 0 ? 0xEDB88320u ^ (c >> 1) : c >> 1;
                    table[n] = c;
                }
                s_CrcTable = table;
            }
            uint crc = 0xFFFFFFFFu;
            for (int i = offset; i < offset + count; i++) crc = s_CrcTable[(crc ^ data[i]) & 0xFF] ^ (crc >> 8);
            return crc ^ 0xFFFFFFFFu;
        }

        private static void WriteChunk(Stream s, string type, byte[] body)
        {
            byte[] chunk = new byte[body.Length + 4];
            for (int i = 0; i < 4; i++) chunk[i] = (byte)type[i];
            Array.Copy(body, 0, chunk, 4, body.Length);
            WriteBE32(s, body.Length);
            s.Write(chunk, 0, chunk.Length);
            WriteBE32(s, (int)Crc(chunk, 0, chunk.Length));
        }

        private static void WriteBE32(Stream s, int v)
        {
            s.WriteByte((byte)(v >> 24));
            s.WriteByte((byte)(v >> 16));
            s.WriteByte((byte)(v >> 8));
            s.WriteByte((byte)v);
        }

        // 8-bit RGBA (or RGB) PNG, rows unfiltered.
        private static byte[] EncodePngPixels(Color32[] pixels, int width, int height, bool alpha)
        {
            int channels = alpha ? 4 : 3;
            MemoryStream compressed = new MemoryStream();
            using (ZLibStream z = new ZLibStream(compressed, CompressionLevel.Optimal, true))
            {
                byte[] row = new byte[1 + width * channels];
                for (int y = height - 1; y >= 0; y--)
                {
                    row[0] = 0;
                    for (int x = 0; x < width; x++)
                    {
                        Color32 c = pixels[y * width + x];
                        int o = 1 + x * channels;
                        row[o] = c.r;
                        row[o + 1] = c.g;
                        row[o + 2] = c.b;
                        if (alpha) row[o + 3] = c.a;
                    }
                    z.Write(row, 0, row.Length);
                }
            }
            MemoryStream png = new MemoryStream();
            png.Write(PngSignature, 0, PngSignature.Length);
            MemoryStream ihdr = new MemoryStream();
            WriteBE32(ihdr, width);
            WriteBE32(ihdr, height);
            ihdr.WriteByte(8);
            ihdr.WriteByte((byte)(alpha ? 6 : 2));
            ihdr.WriteByte(0);
            ihdr.WriteByte(0);
            ihdr.WriteByte(0);
            WriteChunk(png, "IHDR", ihdr.ToArray());
            WriteChunk(png, "IDAT", compressed.ToArray());
            WriteChunk(png, "IEND", new byte[0]);
            return png.ToArray();
        }
    }
}
