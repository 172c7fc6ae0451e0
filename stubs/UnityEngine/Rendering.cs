// Stand-in for UnityEngine's rendering types: renderers, materials, textures (PNG encoding), lights, particles and Animator as plain state (nothing is drawn).
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
    public class Renderer : Component
    {
        private Material material_;
        [NonSerialized] private bool instanced;

        // Like Unity: the first read makes a private copy of the shared material.
        public Material material
        {
            get
            {
                if (!instanced)
                {
                    material_ = material_ != null ? new Material(material_) : new Material();
                    instanced = true;
                }
                return material_;
            }
            set
            {
                material_ = value;
                instanced = true;
            }
        }
    }

    public class MeshRenderer : Renderer
    {
    }

    public class SpriteRenderer : Renderer
    {
        public Color color { get; set; } = Color.white;
    }

    public class Material : Object
    {
        private readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();

        public Material()
        {
        }

        public Material(Material source)
        {
            if (source != null)
            {
                name = source.name;
                color = source.color;
                foreach (KeyValuePair<string, Texture> pair in source.textures)
                {
                    textures[pair.Key] = pair.Value;
                }
            }
        }

        public Color color { get; set; } = Color.white;

        public Texture mainTexture
        {
            get { return GetTexture("_MainTex"); }
            set { SetTexture("_MainTex", value); }
        }

        public void SetTexture(string name, Texture value)
        {
            textures[name] = value;
        }

        public Texture GetTexture(string name)
        {
            Texture t;
            return textures.TryGetValue(name, out t) ? t : null;
        }
    }

    public class Texture : Object
    {
    }

    public enum TextureFormat
    {
        RGB24 = 3,
        RGBA32 = 4
    }

    public class Texture2D : Texture
    {
        private readonly Color[] pixels;
        private readonly int w;
        private readonly int h;

        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true)
        {
        }

        /// <summary>
        /// mipChain is ignored and only one level of pixels exists, unlike Unity, which allocates a
        /// mip chain when it is true.
        /// </summary>
        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
        {
            w = width;
            h = height;
            format = textureFormat;
            pixels = new Color[width * height];
        }

        public TextureFormat format { get; }

        private bool HasAlpha => format != TextureFormat.RGB24;

        // Copies the screen into the texture; nothing is rendered here, so the screen is black.
        public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps = true)
        {
            int sx = Mathf.FloorToInt(source.x);
            int sy = Mathf.FloorToInt(source.y);
            int sw = Mathf.FloorToInt(source.width);
            int sh = Mathf.FloorToInt(source.height);
            for (int y = 0; y < sh; y++)
            {
                for (int x = 0; x < sw; x++)
                {
                    int tx = destX + x;
                    int ty = destY + y;
                    bool onScreen = sx + x >= 0 && sx + x < Screen.width && sy + y >= 0 && sy + y < Screen.height;
                    if (onScreen && tx >= 0 && tx < w && ty >= 0 && ty < h)
                    {
                        pixels[ty * w + tx] = Color.black;
                    }
                }
            }
        }

        /// <summary>
        /// Does nothing here; in Unity it uploads the pixel changes to the GPU.
        /// </summary>
        public void Apply(bool updateMipmaps = true, bool makeNoLongerReadable = false)
        {
        }

        // PNG, 8 bits per channel: RGB for RGB24, RGBA otherwise. Rows go top (y = height - 1) to bottom.
        public byte[] EncodeToPNG()
        {
            int channels = HasAlpha ? 4 : 3;
            byte[] raw = new byte[h * (1 + w * channels)];
            int i = 0;
            for (int y = h - 1; y >= 0; y--)
            {
                raw[i++] = 0;
                for (int x = 0; x < w; x++)
                {
                    Color c = pixels[y * w + x];
                    raw[i++] = ToByte(c.r);
                    raw[i++] = ToByte(c.g);
                    raw[i++] = ToByte(c.b);
                    if (HasAlpha)
                    {
                        raw[i++] = ToByte(c.a);
                    }
                }
            }

            byte[] compressed;
            using (MemoryStream zipped = new MemoryStream())
            {
                using (ZLibStream z = new ZLibStream(zipped, CompressionLevel.Optimal, true))
                {
                    z.Write(raw, 0, raw.Length);
                }
                compressed = zipped.ToArray();
            }

            using (MemoryStream png = new MemoryStream())
            {
                png.Write(new byte[] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A }, 0, 8);
                byte[] header = new byte[13];
                WriteBigEndian(header, 0, (uint)w);
                WriteBigEndian(header, 4, (uint)h);
                header[8] = 8;
                header[9] = (byte)(HasAlpha ? 6 : 2);
                WriteChunk(png, "IHDR", header);
                WriteChunk(png, "IDAT", compressed);
                WriteChunk(png, "IEND", new byte[0]);
                return png.ToArray();
            }
        }

        private static byte ToByte(float f) => (byte)Math.Round(Mathf.Clamp01(f) * 255f);

        private static void WriteBigEndian(byte[] buffer, int offset, uint value)
        {
            buffer[offset] = (byte)(value >> 24);
            buffer[offset + 1] = (byte)(value >> 16);
            buffer[offset + 2] = (byte)(value >> 8);
            buffer[offset + 3] = (byte)value;
        }

        private static void WriteChunk(Stream output, string type, byte[] data)
        {
            byte[] buffer = new byte[12 + data.Length];
            WriteBigEndian(buffer, 0, (uint)data.Length);
            for (int k = 0; k < 4; k++)
            {
                buffer[4 + k] = (byte)type[k];
            }
            Array.Copy(data, 0, buffer, 8, data.Length);
            WriteBigEndian(buffer, 8 + data.Length, Crc32(buffer, 4, 4 + data.Length));
            output.Write(buffer, 0, buffer.Length);
        }

        private static uint[] crcTable;

        private static uint Crc32(byte[] data, int offset, int count)
        {
            if (crcTable == null)
            {
                uint[] table = new uint[256];
                for (uint n = 0; n < 256; n++)
                {
                    uint c = n;
                    for (int k = 0; k < 8; k++)
                    {
                        c = (c & 1) != 0 ? 0xEDB88320u ^ (c >> 1) : c >> 1;
                    }
                    table[n] = c;
                }
                crcTable = table;
            }
            uint crc = 0xFFFFFFFFu;
            for (int k = offset; k < offset + count; k++)
            {
                crc = crcTable[(crc ^ data[k]) & 0xFF] ^ (crc >> 8);
            }
            return crc ^ 0xFFFFFFFFu;
        }
    }

    public class Light : Behaviour
    {
        public float range { get; set; } = 10f;
        public float intensity { get; set; } = 1f;
    }

    // Plays for `duration` seconds of game time after Play, then counts as stopped.
    public class ParticleSystem : Component
    {
        [NonSerialized] private bool playing;
        [NonSerialized] private float startTime;

        public float duration { get; set; } = 1f;

        public bool isPlaying => playing && Time.time - startTime < duration;
        public bool isStopped => !isPlaying;

        /// <summary>
        /// withChildren is ignored, so child systems are not started, unlike Unity, where true
        /// plays them too.
        /// </summary>
        public void Play(bool withChildren = true)
        {
            if (!isPlaying)
            {
                startTime = Time.time;
            }
            playing = true;
        }
    }

    // Remembers the last trigger; no animation is evaluated.
    public class Animator : Behaviour
    {
        public float speed { get; set; } = 1f;

        // Stand-in extras read by the host and tests.
        [field: NonSerialized] public string lastTrigger { get; private set; }

        public void SetTrigger(string name)
        {
            lastTrigger = name;
        }

        /// <summary>
        /// Does nothing here and does not set lastTrigger; in Unity it switches the layer to the
        /// named state.
        /// </summary>
        public void Play(string stateName, int layer = -1, float normalizedTime = float.NegativeInfinity)
        {
        }
    }
}
