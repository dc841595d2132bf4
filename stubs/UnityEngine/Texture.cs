// Stand-in for Unity's UnityEngine.Texture, Texture2D, RenderTexture, RenderBuffer and their enums: sizes and pixels are kept in memory; nothing reaches a GPU.
using System;
using System.IO;

namespace UnityEngine
{
    public enum FilterMode
    {
        Point = 0,
        Bilinear = 1,
        Trilinear = 2,
    }

    public enum TextureWrapMode
    {
        Repeat = 0,
        Clamp = 1,
        Mirror = 2,
        MirrorOnce = 3,
    }

    public enum TextureFormat
    {
        Alpha8 = 1,
        ARGB4444 = 2,
        RGB24 = 3,
        RGBA32 = 4,
        ARGB32 = 5,
        RGB565 = 7,
        BGRA32 = 14,
    }

    public enum RenderTextureFormat
    {
        ARGB32 = 0,
        Depth = 1,
        ARGBHalf = 2,
        Shadowmap = 3,
        RGB565 = 4,
        ARGB4444 = 5,
        ARGB1555 = 6,
        Default = 7,
        DefaultHDR = 9,
        RFloat = 14,
        RHalf = 15,
    }

    public class Texture : Object
    {
        static int s_NextPtr = 1;
        readonly IntPtr m_NativePtr = new IntPtr(System.Threading.Interlocked.Increment(ref s_NextPtr));

        public virtual int width { get; set; }
        public virtual int height { get; set; }
        public FilterMode filterMode { get; set; }
        public TextureWrapMode wrapMode { get; set; }
        public int anisoLevel { get; set; }

        /// <summary>
        /// A per-texture counter value with no GPU resource behind it, unlike Unity, which returns
        /// the native graphics handle.
        /// </summary>
        public IntPtr GetNativeTexturePtr() { return m_NativePtr; }
    }

    public sealed class Texture2D : Texture
    {
        int m_Width;
        int m_Height;
        Color[] m_Pixels;
        byte[] m_Encoded;
        static Texture2D s_White;
        static Texture2D s_Black;

        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }
        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
        {
            format = textureFormat;
            Resize(width, height);
            filterMode = FilterMode.Bilinear;
        }

        public TextureFormat format { get; private set; }
        public override int width { get { return m_Width; } set { } }
        public override int height { get { return m_Height; } set { } }

        public static Texture2D whiteTexture
        {
            get
            {
                if (s_White == null) { s_White = new Texture2D(4, 4); s_White.Fill(Color.white); }
                return s_White;
            }
        }
        public static Texture2D blackTexture
        {
            get
            {
                if (s_Black == null) { s_Black = new Texture2D(4, 4); s_Black.Fill(Color.black); }
                return s_Black;
            }
        }

        void Fill(Color c) { for (int i = 0; i < m_Pixels.Length; i++) m_Pixels[i] = c; }

        public bool Resize(int width, int height)
        {
            m_Width = Math.Max(0, width);
            m_Height = Math.Max(0, height);
            m_Pixels = new Color[m_Width * m_Height];
            return true;
        }

        public void SetPixel(int x, int y, Color color)
        {
            // Coordinates outside the texture are dropped, whereas Unity clamps or repeats them
            // according to wrapMode.
            if (x < 0 || y < 0 || x >= m_Width || y >= m_Height) return;
            m_Pixels[y * m_Width + x] = color;
        }
        public Color GetPixel(int x, int y)
        {
            if (m_Width == 0 || m_Height == 0) return Color.clear;
            // Clamps whatever wrapMode says, whereas Unity repeats out-of-range coordinates when
            // wrapMode is Repeat.
            x = Mathf.Clamp(x, 0, m_Width - 1);
            y = Mathf.Clamp(y, 0, m_Height - 1);
            return m_Pixels[y * m_Width + x];
        }
        public void SetPixels(Color[] colors)
        {
            Array.Copy(colors, m_Pixels, Math.Min(colors.Length, m_Pixels.Length));
        }
        public Color[] GetPixels() { return (Color[])m_Pixels.Clone(); }

        /// <summary>
        /// Does nothing because pixels never leave memory, whereas Unity uploads them to the GPU
        /// here.
        /// </summary>
        public void Apply() { }
        public void Apply(bool updateMipmaps) { }
        public void Apply(bool updateMipmaps, bool makeNoLongerReadable) { }

        // Copies from the screen or the active render texture; nothing is drawn, so the pixels stay clear.
        public void ReadPixels(Rect source, int destX, int destY) { }
        public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps) { }

        // Keeps the bytes; takes the size from a PNG or JPEG header when there is one, else 1x1 (as Unity's red "?" texture is small).
        public bool LoadImage(byte[] data)
        {
            if (data == null || data.Length == 0) return false;
            int w, h;
            if (!TryReadSize(data, out w, out h)) { w = 1; h = 1; }
            // The image is not decoded, so the pixels stay transparent black at the new size and
            // format is unchanged, whereas Unity fills the texture from the decoded image.
            Resize(w, h);
            m_Encoded = (byte[])data.Clone();
            return true;
        }

        public byte[] EncodeToPNG()
        {
            // Returns the loaded PNG bytes even if SetPixel, SetPixels or Resize changed the
            // pixels afterwards, whereas Unity always encodes the current pixels.
            if (m_Encoded != null && m_Encoded.Length > 8 && m_Encoded[0] == 0x89 && m_Encoded[1] == (byte)'P') return (byte[])m_Encoded.Clone();
            return PngWriter.Write(m_Width, m_Height, m_Pixels);
        }

        static bool TryReadSize(byte[] d, out int w, out int h)
        {
            w = h = 0;
            // PNG: signature, then the IHDR chunk with width and height big-endian.
            if (d.Length >= 24 && d[0] == 0x89 && d[1] == 0x50 && d[2] == 0x4E && d[3] == 0x47)
            {
                w = (d[16] << 24) | (d[17] << 16) | (d[18] << 8) | d[19];
                h = (d[20] << 24) | (d[21] << 16) | (d[22] << 8) | d[23];
                return w > 0 && h > 0;
            }
            // JPEG: walk the segments to a start-of-frame marker.
            if (d.Length >= 4 && d[0] == 0xFF && d[1] == 0xD8)
            {
                int i = 2;
                while (i + 9 < d.Length)
                {
                    if (d[i] != 0xFF) { i++; continue; }
                    byte marker = d[i + 1];
                    int len = (d[i + 2] << 8) | d[i + 3];
                    if (marker >= 0xC0 && marker <= 0xCF && marker != 0xC4 && marker != 0xC8 && marker != 0xCC)
                    {
                        h = (d[i + 5] << 8) | d[i + 6];
                        w = (d[i + 7] << 8) | d[i + 8];
                        return w > 0 && h > 0;
                    }
                    i += 2 + len;
                }
            }
            return false;
        }

        // A plain RGBA PNG encoder (zlib-compressed scanlines).
        static class PngWriter
        {
            public static byte[] Write(int width, int height, Color[] pixels)
            {
                width = Math.Max(1, width);
                height = Math.Max(1, height);
                byte[] raw = new byte[height * (width * 4 + 1)];
                int p = 0;
                for (int y = height - 1; y >= 0; y--)
                {
                    raw[p++] = 0;
                    for (int x = 0; x < width; x++)
                    {
                        int idx = y * width + x;
                        Color32 c = idx < pixels.Length ? (Color32)pixels[idx] : new Color32(0, 0, 0, 0);
                        raw[p++] = c.r; raw[p++] = c.g; raw[p++] = c.b; raw[p++] = c.a;
                    }
                }
                using (MemoryStream ms = new MemoryStream())
                {
                    ms.Write(new byte[] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A }, 0, 8);
                    byte[] ihdr = new byte[13];
                    PutInt(ihdr, 0, width);
                    PutInt(ihdr, 4, height);
                    ihdr[8] = 8; ihdr[9] = 6;
                    WriteChunk(ms, "IHDR", ihdr);
                    using (MemoryStream z = new MemoryStream())
                    {
                        using (System.IO.Compression.ZLibStream zs = new System.IO.Compression.ZLibStream(z, System.IO.Compression.CompressionLevel.Fastest, true))
                        {
                            zs.Write(raw, 0, raw.Length);
                        }
                        WriteChunk(ms, "IDAT", z.ToArray());
                    }
                    WriteChunk(ms, "IEND", new byte[0]);
                    return ms.ToArray();
                }
            }

            static void PutInt(byte[] b, int o, int v)
            {
                b[o] = (byte)(v >> 24); b[o + 1] = (byte)(v >> 16); b[o + 2] = (byte)(v >> 8); b[o + 3] = (byte)v;
            }

            static void WriteChunk(Stream s, string type, byte[] data)
            {
                byte[] len = new byte[4];
                PutInt(len, 0, data.Length);
                s.Write(len, 0, 4);
                byte[] t = System.Text.Encoding.ASCII.GetBytes(type);
                s.Write(t, 0, 4);
                s.Write(data, 0, data.Length);
                uint crc = Crc(t, 0xFFFFFFFFu);
                crc = Crc(data, crc) ^ 0xFFFFFFFFu;
                byte[] c = new byte[4];
                PutInt(c, 0, (int)crc);
                s.Write(c, 0, 4);
            }

            static uint Crc(byte[] data, uint crc)
            {
                foreach (byte b in data)
                {
                    crc ^= b;
                    for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320u ^ (crc >> 1) : crc >> 1;
                }
                return crc;
            }
        }
    }

    public struct RenderBuffer
    {
        internal int m_TextureId;
        internal bool m_Depth;
    }

    public class RenderTexture : Texture
    {
        public RenderTexture(int width, int height, int depth) : this(width, height, depth, RenderTextureFormat.Default) { }
        public RenderTexture(int width, int height, int depth, RenderTextureFormat format)
        {
            this.width = width;
            this.height = height;
            this.depth = depth;
            this.format = format;
        }

        public int depth { get; set; }
        public RenderTextureFormat format { get; set; }
        public bool IsCreated() { return created; }
        bool created;

        public static RenderTexture active { get; set; }

        public RenderBuffer colorBuffer { get { RenderBuffer b; b.m_TextureId = GetInstanceID(); b.m_Depth = false; return b; } }
        public RenderBuffer depthBuffer { get { RenderBuffer b; b.m_TextureId = GetInstanceID(); b.m_Depth = true; return b; } }

        public bool Create() { created = true; return true; }
        public void Release() { created = false; }

        /// <summary>
        /// Always builds a fresh texture, and ReleaseTemporary only marks it as not created,
        /// whereas Unity hands out pooled textures and takes them back into the pool.
        /// </summary>
        public static RenderTexture GetTemporary(int width, int height) { return new RenderTexture(width, height, 0); }
        public static RenderTexture GetTemporary(int width, int height, int depthBuffer) { return new RenderTexture(width, height, depthBuffer); }
        public static RenderTexture GetTemporary(int width, int height, int depthBuffer, RenderTextureFormat format) { return new RenderTexture(width, height, depthBuffer, format); }
        public static void ReleaseTemporary(RenderTexture temp) { if (temp != null) temp.Release(); }
    }

    // Draws nothing: blits and render targets are recorded only as far as callers read them back.
    public static class Graphics
    {
        public static RenderBuffer activeColorBuffer { get; private set; }
        public static RenderBuffer activeDepthBuffer { get; private set; }

        public static void Blit(Texture source, RenderTexture dest) { }
        public static void Blit(Texture source, RenderTexture dest, Material mat) { }
        public static void Blit(Texture source, RenderTexture dest, Material mat, int pass) { }
        public static void Blit(Texture source, Material mat) { }

        public static void SetRenderTarget(RenderTexture rt)
        {
            RenderTexture.active = rt;
            if (rt != null) { activeColorBuffer = rt.colorBuffer; activeDepthBuffer = rt.depthBuffer; }
            else { activeColorBuffer = default(RenderBuffer); activeDepthBuffer = default(RenderBuffer); }
        }
        public static void SetRenderTarget(RenderBuffer colorBuffer, RenderBuffer depthBuffer)
        {
            activeColorBuffer = colorBuffer;
            activeDepthBuffer = depthBuffer;
        }
    }
}
