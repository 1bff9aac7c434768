// Stand-in for the Unity engine (UnityEngine): Texture2D holding real pixels (GetPixel/SetPixel, EncodeToPNG writes a
// real PNG; LoadImage reads the size of a PNG or JPEG and keeps blank pixels, no image decoder is included).
using System;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
    public enum TextureFormat
    {
        Alpha8 = 1,
        ARGB4444 = 2,
        RGB24 = 3,
        RGBA32 = 4,
        ARGB32 = 5,
        RGB565 = 7,
        DXT1 = 10,
        DXT5 = 12,
        PVRTC_RGB4 = 32,
        PVRTC_RGBA4 = 33,
        ETC_RGB4 = 34
    }

    public sealed class Texture2D : Texture
    {
        private Color[] m_Pixels;

        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }

        /// <summary>
        /// The format is only recorded: pixels stay full Color values whatever it is, and mipmap is
        /// ignored, so there is one level only; Unity stores the pixels in that format and builds a
        /// mip chain when mipmap is true.
        /// </summary>
        public Texture2D(int width, int height, TextureFormat format, bool mipmap)
        {
            m_Width = Math.Max(0, width);
            m_Height = Math.Max(0, height);
            this.format = format;
            m_Pixels = new Color[m_Width * m_Height];
            name = "";
        }

        public TextureFormat format { get; private set; }

        public Color GetPixel(int x, int y)
        {
            if (m_Width == 0 || m_Height == 0) return Color.clear;
            x = Mathf.Clamp(x, 0, m_Width - 1);
            y = Mathf.Clamp(y, 0, m_Height - 1);
            return m_Pixels[y * m_Width + x];
        }

        public void SetPixel(int x, int y, Color color)
        {
            if (x < 0 || y < 0 || x >= m_Width || y >= m_Height) return;
            m_Pixels[y * m_Width + x] = color;
        }

        public Color[] GetPixels() { return (Color[])m_Pixels.Clone(); }

        /// <summary>
        /// The mip level is ignored in this stub and the full-size pixels come back; Unity returns
        /// that level's smaller array.
        /// </summary>
        public Color[] GetPixels(int miplevel) { return GetPixels(); }

        public Color[] GetPixels(int x, int y, int blockWidth, int blockHeight)
        {
            Color[] r = new Color[blockWidth * blockHeight];
            for (int j = 0; j < blockHeight; j++)
                for (int i = 0; i < blockWidth; i++)
                    r[j * blockWidth + i] = GetPixel(x + i, y + j);
            return r;
        }

        public void SetPixels(Color[] colors)
        {
            Array.Copy(colors, m_Pixels, Math.Min(colors.Length, m_Pixels.Length));
        }

        public void SetPixels(Color[] colors, int miplevel) { SetPixels(colors); }

        public void SetPixels(int x, int y, int blockWidth, int blockHeight, Color[] colors)
        {
            for (int j = 0; j < blockHeight; j++)
                for (int i = 0; i < blockWidth; i++)
                    if (j * blockWidth + i < colors.Length) SetPixel(x + i, y + j, colors[j * blockWidth + i]);
        }

        /// <summary>
        /// All Apply overloads do nothing here, and the pixels stay readable; in Unity, Apply
        /// uploads changed pixels to the GPU, and makeNoLongerReadable set to true frees the CPU
        /// copy.
        /// </summary>
        public void Apply() { }
        public void Apply(bool updateMipmaps) { }
        public void Apply(bool updateMipmaps, bool makeNoLongerReadable) { }

        public bool Resize(int width, int height)
        {
            m_Width = width;
            m_Height = height;
            m_Pixels = new Color[width * height];
            return true;
        }

        public bool Resize(int width, int height, TextureFormat format, bool hasMipMap)
        {
            this.format = format;
            return Resize(width, height);
        }

        /// <summary>Copies pixels from the screen; nothing is drawn here, so the area becomes black.</summary>
        public void ReadPixels(Rect source, int destX, int destY) { ReadPixels(source, destX, destY, true); }

        public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps)
        {
            for (int j = 0; j < (int)source.height; j++)
                for (int i = 0; i < (int)source.width; i++)
                    SetPixel(destX + i, destY + j, Color.black);
        }

        /// <summary>Takes the size from a PNG or JPEG header; the pixels stay blank (white).</summary>
        public bool LoadImage(byte[] data)
        {
            int w, h;
            if (data == null || !ReadImageSize(data, out w, out h)) return false;
            Resize(w, h);
            for (int i = 0; i < m_Pixels.Length; i++) m_Pixels[i] = Color.white;
            return true;
        }

        private static bool ReadImageSize(byte[] d, out int w, out int h)
        {
            w = h = 0;
            if (d.Length >= 24 && d[0] == 0x89 && d[1] == 'P' && d[2] == 'N' && d[3] == 'G')
            {
                w = (d[16] << 24) | (d[17] << 16) | (d[18] << 8) | d[19];
                h = (d[20] << 24) | (d[21] << 16) | (d[22] << 8) | d[23];
                return true;
            }
            if (d.Length >= 4 && d[0] == 0xFF && d[1] == 0xD8)
            {
                int i = 2;
                while (i + 9 < d.Length)
                {
                    if (d[i] != 0xFF) { i++; continue; }
                    byte marker = d[i + 1];
                    int len = (d[i + 2] << 8) | d[i + 3];
                    if (marker >= 0xC0 && marker <= 0xC3)
                    {
                        h = (d[i + 5] << 8) | d[i + 6];
                        w = (d[i + 7] << 8) | d[i + 8];
                        return true;
                    }
                    i += 2 + len;
                }
            }
            return false;
        }

        /// <summary>A real PNG (8-bit RGBA) of the pixels, bottom row last as Unity stores rows bottom-up.</summary>
        public byte[] EncodeToPNG()
        {
            MemoryStream raw = new MemoryStream();
            for (int y = m_Height - 1; y >= 0; y--)
            {
                raw.WriteByte(0);
                for (int x = 0; x < m_Width; x++)
                {
                    Color32 c = m_Pixels[y * m_Width + x];
                    raw.WriteByte(c.r); raw.WriteByte(c.g); raw.WriteByte(c.b); raw.WriteByte(c.a);
                }
            }
            MemoryStream z = new MemoryStream();
            using (ZLibStream zs = new ZLibStream(z, CompressionLevel.Optimal, true)) raw.WriteTo(zs);

            MemoryStream png = new MemoryStream();
            png.Write(new byte[] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A }, 0, 8);
            byte[] ihdr = new byte[13];
            WriteBE(ihdr, 0, m_Width);
            WriteBE(ihdr, 4, m_Height);
            ihdr[8] = 8; ihdr[9] = 6;
            WriteChunk(png, "IHDR", ihdr);
            WriteChunk(png, "IDAT", z.ToArray());
            WriteChunk(png, "IEND", new byte[0]);
            return png.ToArray();
        }

        private static void WriteBE(byte[] b, int o, int v)
        {
            b[o] = (byte)(v >> 24); b[o + 1] = (byte)(v >> 16); b[o + 2] = (byte)(v >> 8); b[o + 3] = (byte)v;
        }

        private static void WriteChunk(Stream s, string type, byte[] data)
        {
            byte[] len = new byte[4];
            WriteBE(len, 0, data.Length);
            s.Write(len, 0, 4);
            byte[] td = new byte[4 + data.Length];
            for (int i = 0; i < 4; i++) td[i] = (byte)type[i];
            Array.Copy(data, 0, td, 4, data.Length);
            s.Write(td, 0, td.Length);
            uint crc = 0xFFFFFFFFu;
            foreach (byte b in td)
            {
                crc ^= b;
                for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320u : crc >> 1;
            }
            byte[] c = new byte[4];
            WriteBE(c, 0, (int)~crc);
            s.Write(c, 0, 4);
        }

        /// <summary>Places the textures side by side in rows (no real packing); returns each one's rect in 0..1.</summary>
        public Rect[] PackTextures(Texture2D[] textures, int padding, int maximumAtlasSize)
        {
            int x = 0, y = 0, rowH = 0, w = 0;
            Rect[] px = new Rect[textures.Length];
            for (int i = 0; i < textures.Length; i++)
            {
                Texture2D t = textures[i];
                // maximumAtlasSize only starts a new row here; the height is not limited and
                // nothing is scaled down, unlike Unity, which shrinks textures that do not fit.
                if (x + t.width > maximumAtlasSize && x > 0) { x = 0; y += rowH + padding; rowH = 0; }
                px[i] = new Rect(x, y, t.width, t.height);
                x += t.width + padding;
                rowH = Math.Max(rowH, t.height);
                w = Math.Max(w, x);
            }
            int h = y + rowH;
            Resize(Math.Max(1, w), Math.Max(1, h));
            Rect[] r = new Rect[textures.Length];
            for (int i = 0; i < textures.Length; i++)
            {
                SetPixels((int)px[i].x, (int)px[i].y, textures[i].width, textures[i].height, textures[i].GetPixels());
                r[i] = new Rect(px[i].x / m_Width, px[i].y / m_Height, px[i].width / m_Width, px[i].height / m_Height);
            }
            return r;
        }

        public Rect[] PackTextures(Texture2D[] textures, int padding) { return PackTextures(textures, padding, 2048); }

        /// <summary>
        /// A new 4x4 texture is made on every read here, where Unity hands back one shared built-in
        /// texture.
        /// </summary>
        public static Texture2D whiteTexture
        {
            get
            {
                Texture2D t = new Texture2D(4, 4);
                for (int i = 0; i < t.m_Pixels.Length; i++) t.m_Pixels[i] = Color.white;
                return t;
            }
        }

        public static Texture2D blackTexture
        {
            get
            {
                Texture2D t = new Texture2D(4, 4);
                for (int i = 0; i < t.m_Pixels.Length; i++) t.m_Pixels[i] = Color.black;
                return t;
            }
        }
    }
}
